/*
 * Loads and shows member point statistics when the window opens: Window_Loaded calls GetStatsData,
 * which builds a request from Session and the filters in ViewModel and runs it under the loading
 * dialog. The caller should set ViewModel's keyword, time range and search type before showing the
 * window. Only a response with a true Status fills the added and consumed totals; otherwise both
 * fields keep their XAML content.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using System.Windows;
using System.Windows.Threading;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// IntegralTotalWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IntegralTotalWindow : Window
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

        /// <summary>
        /// Public so the opener can set the filter values that GetStatsData sends.
        /// </summary>
        public MemberListViewModel ViewModel = new MemberListViewModel();

        public IntegralTotalWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 加载统计数据
        /// </summary>
        private void GetStatsData()
        {
            MemberService service = new MemberService();

            //查询数据集
            Modules.DialogUtil.Loading(this,
                () =>
                {
                    // Only the text updates are posted back to the dispatcher because they write the
                    // text boxes directly. The request itself runs on the loading helper's thread.
                        var request = new MemberStatsRequestDto
                        {
                            StoreId = Session.StoreId,
                            Token = Session.Token,
                            KeyWord = ViewModel.KeyWord,
                            StatrTime = ViewModel.StartTime,
                            EndTime = ViewModel.EndTime,
                            SearchType = ViewModel.SearchType
                        };

                        MemberIntegralStatsResponseDto response = service.GetMemberIntegralStats(request);
                    // Invoke waits until the text boxes are updated before the worker finishes.
                    Dispatcher.Invoke(DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                    {
                        if (response.Status)
                        {
                            this.txt_IntegralAdd.Text = response.IncreaseTotalFee.ToString();
                            this.txt_IntegralConsum.Text = response.ReduceTotalFee.ToString();
                        }

                    }));
                }, "请稍后...");
        }

        /// <summary>
        /// Statistics are requested each time the window loads, using the filters set at that
        /// point.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GetStatsData();
        }
    }
}
