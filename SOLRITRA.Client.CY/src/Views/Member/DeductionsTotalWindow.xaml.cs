/*
 * Shows a deduction total that the caller assigns to the public TotalFee field before the window
 * loads; Window_Loaded writes it into the text box, so a value set after loading is not shown. The
 * button closes the window, and ParentWindows only stores a reference to the member management
 * window.
 */
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using System.Windows;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// DeductionsTotalWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DeductionsTotalWindow : Window
    {
        private MemberManageWindow _parentWins;
        /// <summary>
        /// 父窗体
        /// </summary>
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        //总金额
        public decimal TotalFee = 0;
        public DeductionsTotalWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txt_DeductionsTotal.Text = TotalFee.ToString();
        }
    }
}
