/*
 * Fetches member archive totals (points, balance and edit count) for the filters held in ViewModel
 * and shows them in three text boxes. When the window loads, GetStatsData builds a stats request
 * from the session's store and token plus the ViewModel's keyword, time range and search type. The
 * request runs inside a queued dispatcher action under a waiting dialog.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Tools;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// ArchivesTotalWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ArchivesTotalWindow : Window
    {

        #region  Props
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        /// <summary>
        /// Starts as an empty instance. Callers fill or replace it before the window loads, because
        /// GetStatsData reads its KeyWord, StartTime, EndTime and SearchType.
        /// </summary>
        public MemberListViewModel ViewModel = new MemberListViewModel();
        #endregion Props

        #region  Fields
        private MemberManageWindow _parentWins;

        #endregion Fields

        #region  Construtors

        public ArchivesTotalWindow()
        {
            this.InitializeComponent();
        }

        #endregion Construtors

        #region  Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void GetStatsData()
        {
            MemberService service = new MemberService();
            DialogUtil.Loading(this, () =>
            {
                // Both the request and the text box writes are queued on this window's Dispatcher,
                // so the controls are set on the thread that owns them.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
                {
                    var response = service.GetMemberArchivesStats(new MemberStatsRequestDto
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        KeyWord = this.ViewModel.KeyWord,
                        StatrTime = this.ViewModel.StartTime,
                        EndTime = this.ViewModel.EndTime,
                        SearchType = this.ViewModel.SearchType,
                    });
                    // A failed status throws with the serialized response before any text box is
                    // written, so the boxes keep their previous values.
                    if (!response.Status) // 加载请求状态
                        if (!response.Status)
                            throw new Exception("获取会员档案统计结果失败! Request:" + JsonHelper.ToJson(response));
                    // The three totals are shown using their default ToString formatting.
                    this.txt_Integral.Text = response.Integral.ToString();
                    this.txt_Balance.Text = response.Balance.ToString();
                    this.txt_EditCount.Text = response.EditCount.ToString();
                }));

            }, "请稍后...");
        }

        #endregion Methods

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Stats are fetched once per load; nothing else in this window refreshes them.
            GetStatsData();
        }
    }
}
