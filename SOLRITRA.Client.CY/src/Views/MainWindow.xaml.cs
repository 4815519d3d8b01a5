/*
 * Builds the main ordering window: a header view model filled from Session, stored system
 * parameters and a background server-time fetch. A one-second DispatcherTimer then advances the
 * shown clock locally, rechecks the network every 5 ticks and fetches server time again every 600
 * ticks. The dish page and temporary-menu page are placed in two frames and linked to each other
 * and to this window, as is the search control. Closing asks for confirmation, then stops the
 * timer, clears the customer display and ends the process.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Static, so handlers attach without a window instance.
        /// </summary>
        public static event EventHandler<MenuChangeEventArgs> MainMenuChange;

        /// <summary>
        /// Kept as a field so Window_Closing can stop it.
        /// </summary>
        public DispatcherTimer ServerDateTimer = null;

        StoreManagerService storeManagerService = new StoreManagerService();

        /// <summary>
        /// 主窗口
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            //头信息绑定
            var headerViewModel = new MainHeaderViewModel
            {
                IsConnectedInternet = Tools.NetworkHelper.IsConnectedInternet(),
                CurrentDateTime = Session.ServerDateTime,
                StaffCode = Session.StaffCode,
                StaffName = Session.StaffName,
                StoreName = Session.StoreName
            };

            // Server time is fetched on a worker task so the constructor is not blocked; until it
            // returns, the header shows Session.ServerDateTime, and a failed response leaves that
            // value.
            var tt = new System.Threading.Tasks.Task(() =>
            {
                SysDateTimeResponseDto response = new InitService().GetDateTime();
                if (response.Status)
                    headerViewModel.CurrentDateTime = response.ToDateTime();
            });
            tt.Start();

            var dataService = new SysParamService();
            // Parameters are read for the current store; for each key the first matching entry is
            // used, and a missing key leaves the header field unset.
            var sysParam = dataService.Query(Session.StoreId);
            if (sysParam != null)
            {
                if (sysParam.Any(x => x.KeyCode == "BusinessDate"))
                    headerViewModel.BusinessDate = sysParam.Where(x => x.KeyCode == "BusinessDate").First().KeyValue;
                if (sysParam.Any(x => x.KeyCode == "DaySettleTime"))
                    headerViewModel.DaySettleTime = sysParam.Where(x => x.KeyCode == "DaySettleTime").First().KeyValue;
            }
            // The DataContext is set after the fields are filled, so the first binding already
            // sees them.
            this.dpHeader.DataContext = headerViewModel;

            // Shared by the tick handler through its closure and counts ticks since the last
            // server sync.
            int count = 0;
            ServerDateTimer = new DispatcherTimer();
            ServerDateTimer.Interval = new TimeSpan(0, 0, 1);
            ServerDateTimer.Tick += delegate (object s, EventArgs e)
            {
                if (headerViewModel == null)
                {
                    return;
                }
                //时间自增一秒
                headerViewModel.CurrentDateTime = headerViewModel.CurrentDateTime.AddSeconds(1);
                count++;
                // With a one-second interval this rechecks connectivity every 5 seconds.
                if (count % 5 == 0)
                {
                    headerViewModel.IsConnectedInternet = Tools.NetworkHelper.IsConnectedInternet();
                }
                // 60 * 10 = 600 ticks, about ten minutes; the counter then resets to 0 so the
                // cycle repeats.
                if (count == 60 * 10)
                {
                    System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
                    {
                        SysDateTimeResponseDto response = new InitService().GetDateTime();
                        if (response.Status)
                            headerViewModel.CurrentDateTime = response.ToDateTime();
                        Session.ServerDateTime = response.ToDateTime();
                    });
                    t.Start();
                    count = 0;
                }
            };
            ServerDateTimer.Start();

            //初始化点菜主体界面
            var dishPage = new DishShow();
            this.frameDishShow.Content = dishPage;
            // The dish page and temporary-menu page hold references to each other and to this
            // window, so all three links are set before the window is used.
            dishPage.ParentWindow = this;
            //初始化临时菜界面
            var tempMenuPage = new TempMenu();
            dishPage.TempMenuPage = tempMenuPage;
            this.frameTempMenu.Content = tempMenuPage;
            tempMenuPage.ParentWindow = this;
            tempMenuPage.DishPage = dishPage;
            //搜索控件初始化
            this.seach.ParentWindow = this;
            this.seach.TitleMessage = "请输入菜品名称/编码";

        }

        /// <summary>
        /// 最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 系统帮助菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSysHelp_Click(object sender, RoutedEventArgs e)
        {
            this.PopupSysHelp.PlacementTarget = this.btnSysHelp;
            // Closing first makes a click on an already open popup reopen it at the button.
            this.PopupSysHelp.IsOpen = false;
            this.PopupSysHelp.IsOpen = true;
        }

        /// <summary>
        /// 关闭系统帮助菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseMenu_Click(object sender, RoutedEventArgs e)
        {
            this.PopupSysHelp.IsOpen = false;
        }

        /// <summary>
        /// 根据门店ID获取门店基本信息
        /// </summary>
        /// <returns></returns>
        private StoreBasicInfoResponseDto GetStoreBasicInfo()
        {
            // This empty object is replaced by the service result below.
            StoreBasicInfoResponseDto responseDto = new StoreBasicInfoResponseDto();
            var request = new StoreBasicInfoRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token
            };

            responseDto = storeManagerService.GetStoreBasicInfo(request);

            return responseDto;
        }

        /// <summary>
        /// 员工设置菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStaffSetUp_Click(object sender, RoutedEventArgs e)
        {
            // Anchors the staff popup to its button and reopens it the same way as the help popup.
            this.PopupStaffSetUp.PlacementTarget = this.btnStaffSetUp;
            this.PopupStaffSetUp.IsOpen = false;
            this.PopupStaffSetUp.IsOpen = true;
        }

        #region 员工设置菜单实现
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangePwd_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Confirm returns true when the user agrees to quit.
            if (Modules.DialogUtil.Confirm(this, "确定要退出系统吗？"))
            {
                if (this.ServerDateTimer != null)
                    ServerDateTimer.Stop();
                // Cleared before Environment.Exit, which ends the process without returning here.
                CustomerDisplayService.ClearDisplay();
                Environment.Exit(0);
            }
            else {
                // Cancelling keeps the main window open.
                e.Cancel = true;//取消关闭指令,取消即时指令
            }
        }
    }
}
