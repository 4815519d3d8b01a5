/*
 * Shows member recharge totals, with one layout and request variant chosen by HasRevoke. On load,
 * the window first shows or hides the GiveTotalFee row according to that flag, then calls
 * GetStatsData. GetStatsData calls MemberService behind the loading dialog, passing the session
 * store id and token, the filters in ViewModel, the flag and an empty store value. A failed status
 * throws with the response serialized to JSON. On success the UI thread fills the two total text
 * blocks and adds one styled line per entry in Data to panel_PayPrice.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service.Members;
using Tools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// RechargeTotalWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RechargeTotalWindow : Window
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


        public MemberListViewModel ViewModel = new MemberListViewModel();

        /// <summary>
        /// Must be set before the window is shown, because Window_Loaded reads it twice: once to
        /// lay out the GiveTotalFee row and once for the request.
        /// </summary>
        public bool HasRevoke = false;

        public RechargeTotalWindow()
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
                // The request runs on the loading helper's thread; the control updates are queued onto
                // this window's dispatcher, so the text blocks and panel are only touched on the UI thread.

                    MemberRechangeStatsResponseDto ResultDto = service.GetMemberRechangeStats(new MemberStatsRequestDto
                    {
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token,
                        KeyWord = this.ViewModel.KeyWord,
                        StatrTime = ViewModel.StartTime,
                        EndTime = ViewModel.EndTime,
                        SearchType = this.ViewModel.SearchType,
                        HasRevoke = this.HasRevoke,
                        store = ""
                    });

                    if (!ResultDto.Status)
                        if (!ResultDto.Status)
                            throw new Exception("获取会员充值记录统计结果失败! Request:" + JsonHelper.ToJson(ResultDto));

                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                {

                    txt_TotalFee.Text = ResultDto.TotalFee.ToString();
                    txt_GiveTotalFee.Text = ResultDto.GiveTotalFee.ToString();

                    // Each entry becomes one line of the form Desc: TotalFee, so Desc "A" with
                    // TotalFee 100 gives "A: 100". Lines are appended without clearing
                    // panel_PayPrice, and GetStatsData runs once, from Window_Loaded.
                    if (ResultDto.Data!=null)
                    {
                        foreach (var item in ResultDto.Data)
                        {
                          TextBlock txt=new TextBlock();
                          txt.Text = item.Desc+": "+item.TotalFee;
                          // FindResource throws if no resource named txtPayPrice can be found, and
                          // the as-cast does not guard against that.
                          txt.Style = this.FindResource("txtPayPrice") as Style;
                          this.panel_PayPrice.Children.Add(txt);
                        }
                    }
                                                     
                }));
            }, "请稍后...", true);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When HasRevoke is true, the row collapses to zero height and both of its borders are
            // hidden. Otherwise the row gets a fixed height of 50 and is shown. Either way the
            // layout is set before the data request starts.
            if (this.HasRevoke)
            {
                row_GiveTotalFee.Height = new GridLength(0);
                border_GiveTotalFeetxt.Visibility = Visibility.Collapsed;
                border_GiveTotalFeevalue.Visibility = Visibility.Collapsed;
            }
            else
            {
                row_GiveTotalFee.Height = new GridLength(50);
                border_GiveTotalFeetxt.Visibility = Visibility.Visible;
                border_GiveTotalFeevalue.Visibility = Visibility.Visible;
            }
            this.GetStatsData();
        }
    }
}
