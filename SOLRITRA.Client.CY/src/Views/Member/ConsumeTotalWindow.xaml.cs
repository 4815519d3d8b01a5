/*
 * Shows a read-only summary of member consumption statistics. When the window loads, GetStatsData
 * sends the filters already held in ViewModel to MemberService inside the loading dialog, together
 * with the session store id and token. These filters are the keyword, start and end time, and
 * search type. A failed status becomes an exception that carries the response as JSON. On success
 * the result is stored in ViewModel and set on the UI thread as the data context of br_Total, so
 * the caller must fill ViewModel before the window is shown.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service.Members;
using Tools;
using System;
using System.Windows;
using System.Windows.Threading;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// ConsumeTotalWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConsumeTotalWindow : Window
    {
        private MemberManageWindow _parentWins = null;
        public MemberManageWindow ParentWindows
        {
            get
            {
                return _parentWins;
            }

            set
            {
                _parentWins = value;
            }
        }

        /// <summary>
        /// Supplies the filter values read by the request and receives the returned statistics;
        /// br_Total is bound to the returned object itself, so replacing ViewModel after load does
        /// not change what is displayed.
        /// </summary>
        public MemberListViewModel ViewModel = new MemberListViewModel();


        public ConsumeTotalWindow()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void GetStatsData()
        {
            var service = new MemberService();

            DialogUtil.Loading(this, () =>
            {
                // The request runs on the loading helper's thread; setting the data context is queued
                // on the window's dispatcher so it runs on the UI thread.

                    MemberExpRecordStatsResponseDto ResultDto = service.GetMemberExpRecordStats(new MemberStatsRequestDto
                    {
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token,
                        KeyWord = this.ViewModel.KeyWord,
                        StatrTime = ViewModel.StartTime,
                        EndTime = ViewModel.EndTime,
                        SearchType = this.ViewModel.SearchType,
                    });

                    if (!ResultDto.Status)
                        if (!ResultDto.Status)
                            throw new Exception("获取会员消费记录统计结果失败! Request:" + JsonHelper.ToJson(ResultDto));

                // Data is assigned even when it is null; the bindings inside br_Total then read
                // from whatever object is set here.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                {

                    this.ViewModel.MemberExpRecordSingle = ResultDto.Data;
                    br_Total.DataContext = this.ViewModel.MemberExpRecordSingle;



                }));
            }, "请稍后...", true);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.GetStatsData();
        }
    }
}
