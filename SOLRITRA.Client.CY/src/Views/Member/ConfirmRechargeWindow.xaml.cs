/*
 * Shows a member recharge for confirmation. The opener sets CardNo, RechargeAmounts and
 * GiftAmounts, plus MemberId, PayCode and ParentWindows. Window_Loaded then copies the card number
 * and both amounts into the text boxes, and the cancel button closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// ConfirmRechargeWindow.xaml 的交互逻辑
    /// 会员充值
    /// </summary>
    public partial class ConfirmRechargeWindow : Window
    {
        MemberManageWindow _parentWins = null;

        /// <summary>
        /// Member-management window that opened this one; the opener assigns it before showing the
        /// window.
        /// </summary>
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { set; get; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { set; get; }

        /// <summary>
        /// 消费方式
        /// </summary>
        public string PayCode { set; get; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeAmounts { set; get; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiftAmounts { set; get; }

        public ConfirmRechargeWindow()
        {
            InitializeComponent();
        }

        #region 确认充值
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The properties must be assigned before the window is shown so they are set when Loaded
        /// fires; decimal.ToString follows the current culture, so 100.50m displays as 100.50.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                txt_CardNo.Text = CardNo;
                txt_RechargeAmounts.Text = RechargeAmounts.ToString();
                txt_GiftAmounts.Text = GiftAmounts.ToString();
            }
        }
    }
}
