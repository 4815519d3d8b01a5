/*
 * Code-behind for the point-of-sale main window. The constructor fills a header view model from
 * the session and system parameters, fetches the server clock in the background, and starts a
 * one-second timer that advances that clock. It then reads the store's ManagementModel and chooses
 * the initial page: a table floor in the dinner model, or a dish cart otherwise. The command
 * handlers send each command to whichever page is currently shown. They decide which page that is
 * from the two frame widths, which act as shared state that CommandBinding_OrderDish_Executed
 * later swaps. SetImageUrl caches dish images on disk, and closing the window asks for
 * confirmation before ending the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.Views.DinnerBusiness;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Tools;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// MainWindows.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindows : Window
    {
        /// <summary>
        /// Public sizing value in device-independent units; nothing in this class reads it.
        /// </summary>
        public const int VirtualKeyboardHeight = 250;
        /// <summary>
        /// Assigned only in the non-dinner branch of the constructor, so it stays null when the
        /// window starts in the dinner model.
        /// </summary>
        public MainCartDish MainCartDish { get; set; }
        /// <summary>
        /// Bound to dpHeader in the constructor. It is also updated from the timer thread and from
        /// background tasks, not only from the UI thread.
        /// </summary>
        public MainHeaderViewModel MainHeaderViewModel { get; set; }
        /// <summary>
        /// Keeps the System.Threading.Timer referenced for the window's lifetime. A timer with no
        /// reference can be garbage-collected and stop firing.
        /// </summary>
        public Timer ServerDateTimer = null;

        private DishOption helperDish = new DishOption();
        private MenuService menuService = new MenuService();
        private IdWorker idWorker = new IdWorker();
        public static event EventHandler<MenuChangeEventArgs> MainMenuChange;
        public bool HasVirtualKeyboard = false;
        /// <summary>
        /// Used only by GetStoreBasicInfo to send the store id and token.
        /// </summary>
        private StoreManagerService storeManagerService = new StoreManagerService();

        /// <summary>
        /// Construct
        /// </summary>
        public MainWindows()
        {
            // InitializeComponent must run first because the rest of the constructor sets
            // properties on named elements such as dpHeader, seach and the two frames.
            InitializeComponent();
            // The header starts from the cached Session.ServerDateTime and the current network
            // state, so it shows a value immediately. The more exact server time arrives later
            // from the background task.
            MainHeaderViewModel headerViewModel = new MainHeaderViewModel { IsConnectedInternet = NetworkHelper.IsConnectedInternet(), CurrentDateTime = Session.ServerDateTime, StaffCode = Session.StaffCode, StaffName = Session.StaffName, StoreName = Session.StoreName };
            //load server datetime
            var task = new Task(() =>
            {
                // Runs on a thread-pool task so the network call does not block window creation.
                // If the response's Status is false, the header keeps the session time. This first
                // fetch updates only the header and does not write Session.ServerDateTime.
                SysDateTimeResponseDto datetimeR = new InitService().GetDateTime();
                if (datetimeR.Status)
                    headerViewModel.CurrentDateTime = datetimeR.ToDateTime();
            });
            task.Start();
            //get system Param:BusinessDate/DaySettleTime
            SysParamService paramService = new SysParamService();
            // The store's system parameters are read synchronously. A null result leaves
            // BusinessDate and DaySettleTime unset on the header.
            List<SysParam> syslist = paramService.Query(Session.StoreId);
            if (syslist != null)
            {
                // Any is checked before First, so First never throws. When the same KeyCode
                // appears more than once, the first matching entry wins.
                if (syslist.Any(x => x.KeyCode == "BusinessDate"))
                    headerViewModel.BusinessDate = syslist.Where(x => x.KeyCode == "BusinessDate").First().KeyValue;

                if (syslist.Any(x => x.KeyCode == "DaySettleTime"))
                    headerViewModel.DaySettleTime = syslist.Where(x => x.KeyCode == "DaySettleTime").First().KeyValue;
            }

            this.MainHeaderViewModel = headerViewModel;
            // The view model is assigned before it is bound, so the header binds to the instance
            // that the timer and tasks below update.
            this.dpHeader.DataContext = this.MainHeaderViewModel;
            // The timer closure captures this tick counter. Each tick increments it, and it resets
            // to 0 every 300 ticks.
            int count = 0;
            // The due time is 0 and the period is 1000 ms, so the first tick fires right away. The
            // header clock is then kept by adding one second per tick instead of reading the local
            // clock. Callbacks run on the thread pool, not the UI thread.
            ServerDateTimer = new Timer(o =>
            {
                if (headerViewModel != null)
                {
                    headerViewModel.CurrentDateTime = headerViewModel.CurrentDateTime.AddSeconds(1);
                    count++;
                    //every 5 seconds check internet Connect
                    if (count % 5 == 0)
                    {
                         // Runs when count is 5, 10, 15 and so on. At 300 this check also runs, on
                         // the same tick as the server resync below.
                         headerViewModel.IsConnectedInternet = NetworkHelper.IsConnectedInternet();
                    }
                    //every 300 seconds load server datetime
                    if (count == 300)
                    {
                        // Every 300 ticks (about five minutes) the server time is fetched again in
                        // the background. This corrects drift from counting seconds, and this
                        // fetch also refreshes Session.ServerDateTime. count is reset right after
                        // the task starts, not after it finishes.
                        var task1 = new Task(() =>
                        {
                            SysDateTimeResponseDto datetimeResult = new InitService().GetDateTime();
                            if (datetimeResult.Status)
                            {
                                headerViewModel.CurrentDateTime = datetimeResult.ToDateTime();
                                Session.ServerDateTime = datetimeResult.ToDateTime();
                            }
                        });
                        task1.Start();
                        count = 0;
                    }
                }
            }, null, 0, 1000);

            // The ManagementModel parameter is read once here to choose the layout. Most command
            // handlers below read it again instead of keeping this value.
            BusinessModel value = paramService.GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (value == BusinessModel.Dinner)//管理模式为餐饮开台模式
            {
                // Frame widths double as the mode flag. A width of 0 hides a frame, and the
                // handlers test Width > 0 to find which page is active. In the dinner model only
                // the floor frame gets the full 1418 width, and FrameMainCartDish has no content
                // until a table is first opened for ordering.
                this.FrameMainCartDish.Width = 0;
                this.FrameTableShow.Width = 1418;
                TableShowDinner tableShowDinner = new TableShowDinner();
                tableShowDinner.ParentWindows = this;
                // The search control is given the floor page so that its input is used to look up
                // tables, as its title text prompts.
                this.seach.ParentWindows = this;
                this.seach.TableShowDinner = tableShowDinner;
                this.seach.BusinessModel = value;
                this.FrameTableShow.Content = tableShowDinner;
                this.seach.TitleMessage = "请输入房台名称/编码";
            }
            else
            {
                // In every model other than dinner, the cart page takes the full width and the
                // search control is wired to it for dish lookup.
                this.FrameMainCartDish.Width = 1418;
                this.FrameTableShow.Width = 0;
                MainCartDish = new MainCartDish();
                MainCartDish.ParentWindow = this;
                this.seach.MainCartDish = MainCartDish;
                this.seach.ParentWindows = this;
                this.seach.BusinessModel = value;
                this.FrameMainCartDish.Content = MainCartDish;
                this.seach.TitleMessage = "请输入菜品名称/编码";
            }
        }        

        #region window style method
        /// <summary>
        /// 最小化系统
        /// </summary>
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            // If the dinner floor is visible, its table-info popup is closed before the window is
            // minimized, so the popup is not left open over other windows.
            if (IsFloorShowing)
                ClosePopup();
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// 关闭系统
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// True while the dinner floor (TableShowDinner) shows. In the counter mode the counter's
        /// table page (TableShow) shows in FrameTableShow too; the floor's steps skip it.
        /// </summary>
        private bool IsFloorShowing
        {
            get { return this.FrameTableShow.Width > 0 && this.FrameTableShow.Content is TableShowDinner; }
        }
        private void ClosePopup()
        {
            // The as-cast result is used without a null check. Both callers in this class check
            // IsFloorShowing before calling.
            TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
        }
        /// <summary>
        /// 系统菜单
        /// </summary>
        private void btnSysHelp_Click(object sender, RoutedEventArgs e)
        {
            this.PopupSysHelp.PlacementTarget = this.btnSysHelp;
            // Setting IsOpen to false and then true reopens the popup at its placement target even
            // if it was already open. Setting true on an open popup alone would not do this.
            this.PopupSysHelp.IsOpen = false;
            this.PopupSysHelp.IsOpen = true;
        }
        /// <summary>
        /// 关闭系统菜单
        /// </summary>
        private void btnCloseMenu_Click(object sender, RoutedEventArgs e)
        {
            this.PopupSysHelp.IsOpen = false;
        }
        /// <summary>
        /// Builds the request only from the session's store id and token and returns the service
        /// response unchanged.
        /// </summary>
        private StoreBasicInfoResponseDto GetStoreBasicInfo()
        {
            StoreBasicInfoRequestDto req = new StoreBasicInfoRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token
            };
            return storeManagerService.GetStoreBasicInfo(req);
        }
        /// <summary>
        /// 员工设置
        /// </summary>
        private void btnStaffSetUp_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same close-then-open sequence as the system menu, so the staff popup
            // reopens anchored to its button.
            this.PopupStaffSetUp.PlacementTarget = this.btnStaffSetUp;
            this.PopupStaffSetUp.IsOpen = false;
            this.PopupStaffSetUp.IsOpen = true;
        }
        private void btnChangePwd_Click(object sender, RoutedEventArgs e)
        {
            StaffChangePsdWindow window = new StaffChangePsdWindow();
            window.ParentWindows = this;
            // ShowDialog is called with this as the owner, and its nullable result is read with
            // .Value.
            if (window.ShowDialog(this).Value)
            {

            }
        }
        private void btnReturnLogin_Click(object sender, RoutedEventArgs e)
        {
            // SwitchStaff opens modally with this window as its parent. Its result is ignored.
            SwitchStaff window = new SwitchStaff();
            window.ParentWindows = this;
            window.ShowDialog(this);
        }
        #endregion

        #region window header method
        /// <summary>
        /// 设置
        /// </summary>
        private void btnSetup_Click(object sender, RoutedEventArgs e)
        {
            // The floor popup is closed and the search box regains focus before the modal setup
            // window opens.
            if (IsFloorShowing)
                ClosePopup();
            seach.TbxInput.Focus();
            SetupWindow window = new SetupWindow();
            if (window.ShowDialog(this).Value)
            {
                // After a confirmed setup, ManagementModel is read again rather than taken from
                // the constructor. Only the fast-food model with a visible cart gets SetTableInfo
                // on the MainCartDish property.
                BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
                if (value == BusinessModel.FastFood && this.FrameMainCartDish.Width > 0)
                {
                    MainCartDish.SetTableInfo();
                }
                // Activate brings the main window back to the front after the modal dialog closes.
                this.Activate();
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// 下单
        /// </summary>
        private void CommandBinding_OrderSubmit_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Order submission is allowed only while the cart frame is visible, whichever model is
            // active.
            if (this.FrameMainCartDish.Width > 0)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }

        private void CommandBinding_OrderSubmit_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Which cart type sits in the frame depends on the model. In the dinner model it is
            // the MainCartDishDinner created by CommandBinding_OrderDish_Executed; otherwise it is
            // the MainCartDish set in the constructor. Otherwise Collection is called instead of
            // OrderSubmit.
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (value == BusinessModel.Dinner)
            {
                MainCartDishDinner cartDishDinner = this.FrameMainCartDish.Content as MainCartDishDinner;
                cartDishDinner.OrderSubmit();
            }
            else
            {
                MainCartDish cartDish = this.FrameMainCartDish.Content as MainCartDish;
                cartDish.Collection();
            }
        }
        /// <summary>
        /// 清空购物车
        /// </summary>
        private void CommandBinding_CartClear_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Uses the same rule as order submission: the cart frame must be visible.
            if (this.FrameMainCartDish.Width > 0)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }

        private void CommandBinding_CartClear_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The active model decides which cart type the frame content is cast to before
            // ClearCart is called.
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (value == BusinessModel.Dinner)
            {
                MainCartDishDinner cartDishDinner = this.FrameMainCartDish.Content as MainCartDishDinner;
                cartDishDinner.ClearCart();
            }
            else
            {
                MainCartDish cartDish = this.FrameMainCartDish.Content as MainCartDish;
                cartDish.ClearCart();
            }
        }

        /// <summary>
        /// 清台
        /// </summary>
        private void CommandBinding_ClearTableAll_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // IsFloorShowing guarantees that FrameTableShow holds a TableShowDinner, so the cast
            // in the Executed handler cannot yield null when the command runs through its binding.
            if (IsFloorShowing)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        private void CommandBinding_ClearTableAll_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
            // The whole table-clearing operation is handled by the floor page.
            tableShowDinner.ClearTableAll();
        }

        /// <summary>
        /// 编辑台号信息
        /// </summary>
        private void CommandBinding_EditTableInfo_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Table editing is enabled only while the dinner floor is visible, for the same reason
            // as ClearTableAll.
            if (IsFloorShowing)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        private void CommandBinding_EditTableInfo_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
            tableShowDinner.EditTableInfo();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void CommandBinding_Refresh_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Refresh is always enabled. The Executed handler works out what to refresh.
            e.CanExecute = true;
        }
        private void CommandBinding_Refresh_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                // The floor is reloaded with empty strings and null passed to LoadTable.
                tableShowDinner.LoadTable("", "", null);
            }
            else
            {
                BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
                if (value == BusinessModel.Dinner)
                {
                    MainCartDishDinner cartDish = this.FrameMainCartDish.Content as MainCartDishDinner;
                    // The dinner cart page reloads its dish list with the same DishPageQuery
                    // arguments as the non-dinner cart below.
                    cartDish.DishPageQuery(null, true, true);
                }
                else
                {
                    MainCartDish cartDish = this.FrameMainCartDish.Content as MainCartDish;
                    //刷新默认焦点
                    this.seach.TbxInput.Focus();
                    cartDish.DishPageQuery(null, true, true);
                }
            }
        }

        /// <summary>
        /// 锁定消费账单
        /// </summary>
        private void CommandBinding_LockLogs_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Enabled only when the table frame is visible and the model is dinner, re-read on
            // every CanExecute query.
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (this.FrameTableShow.Width > 0 && value == BusinessModel.Dinner)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        private void CommandBinding_LockLogs_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (this.FrameTableShow.Width > 0)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                // Locking runs only while the table-info popup is open. Otherwise the command does
                // nothing.
                if (tableShowDinner.PopupTableInfo.IsOpen)
                    tableShowDinner.LockLogs();
            }
        }

        /// <summary>
        /// 结算
        /// </summary>
        private void CommandBinding_Account_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Settlement is enabled only while the dinner floor is visible.
            if (IsFloorShowing)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        private void CommandBinding_Account_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                // The floor page settles the table it currently has selected.
                tableShowDinner.Account();
            }
            else
            {
                MainCartDish cartDish = this.FrameMainCartDish.Content as MainCartDish;
                cartDish.Collection();
            }
        }
        /// <summary>
        /// 锁屏
        /// </summary>
        private void CommandBinding_LockScreen_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Locking the screen is always allowed in either mode.
            e.CanExecute = true;
        }
        private void CommandBinding_LockScreen_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                // The floor popup is closed before the modal lock window opens, so it is not left
                // open behind the lock window.
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }

            // ShowDialog blocks until the lock window closes.
            LockScreenWindow window = new LockScreenWindow();
            window.ShowDialog(this);
        }

        /// <summary>
        /// 会员管理
        /// </summary>
        private void CommandBinding_Member_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CommandBinding_Member_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The floor popup is closed before the permission check, so it closes even when access
            // is then refused.
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }

            // Without the member-management permission, a toast is shown and no window opens.
            if (!Session.ValidPermissions(StoreStaffPerValues.MemberManage))
            {
                DialogUtil.Toast(this, "您暂无会员管理权限");
                return;
            }

            // The member window receives this window as its ParentWindow before it opens modally.
            Member.MemberManageWindow window = new Member.MemberManageWindow();
            window.ParentWindow = this;
            window.ShowDialog(this);
        }

        /// <summary>
        /// 营业汇总
        /// </summary>
        private void CommandBinding_BusinessSummary_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CommandBinding_BusinessSummary_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }

            // Requires the business-summary query permission. A refused user gets a toast only.
            if (!Session.ValidPermissions(StoreStaffPerValues.QueryBusinessCollect))
            {
                DialogUtil.Toast(this, "您暂无查看营业汇总权限");
                return;
            }

            BusinessSummaryWindow window = new BusinessSummaryWindow();
            // The summary window receives this window as its parent before it opens modally.
            window.ParentWindows = this;
            // The summary window is opened with the store's own ManagementModel.
            window.BusinessModel = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            window.ShowDialog(this);
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void CommandBinding_Query_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CommandBinding_Query_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The window is created before the permission check. It receives the floor page only
            // when the floor is showing in the dinner model, and otherwise opens without one.
            OrderQueryWindow window = new OrderQueryWindow();
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
                if (value == BusinessModel.Dinner)
                    window.TableShowDinner = tableShowDinner;
            }

            // The permission check comes after the popup has already closed, so a refused query
            // still closes the floor popup.
            if (!Session.ValidPermissions(StoreStaffPerValues.OrderQuery))
            {
                DialogUtil.Toast(this, "您暂无订单查询权限");
                return;
            }
            window.ShowDialog(this);
        }

        /// <summary>
        /// 员工统计
        /// </summary>
        private void CommandBinding_StaffBusinessSummary_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Staff statistics are always enabled and need no permission check here.
            e.CanExecute = true;
        }
        private void CommandBinding_StaffBusinessSummary_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }

            // The statistics window opens modally with this window as its parent.
            StaffBusinessSummaryWindow window = new StaffBusinessSummaryWindow();
            window.ParentWindows = this;
            window.ShowDialog(this);
        }

        /// <summary>
        /// 估清
        /// </summary>
        private void CommandBinding_SellOutQuery_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // The sell-out query command is always enabled.
            e.CanExecute = true;
        }
        private void CommandBinding_SellOutQuery_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }

            // Opened modally with this window as its parent, after the floor popup is closed.
            SellOutQuery window = new SellOutQuery();
            window.ParentWindows = this;
            window.ShowDialog(this);
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        private void CommandBinding_Shortcuts_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Always enabled. The Executed handler shows nothing unless the floor or the
            // non-dinner cart is visible.
            e.CanExecute = true;
        }
        private void CommandBinding_Shortcuts_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                // The popup is anchored to the floor page's own shortcut button and reopened with
                // the same false-then-true sequence.
                tableShowDinner.PopupShortcuts.PlacementTarget = tableShowDinner.btnShortcuts;
                tableShowDinner.PopupShortcuts.IsOpen = false;
                tableShowDinner.PopupShortcuts.IsOpen = true;
            }
            // The dinner cart (MainCartDishDinner) has no shortcut list.
            else if (this.FrameMainCartDish.Content is MainCartDish)
            {
                MainCartDish mainCartDish = this.FrameMainCartDish.Content as MainCartDish;
                // Applies to the non-dinner cart only, anchored to its shortcut button.
                mainCartDish.PopupShortcuts.PlacementTarget = mainCartDish.btnShortcuts;
                mainCartDish.PopupShortcuts.IsOpen = false;
                mainCartDish.PopupShortcuts.IsOpen = true;
            }
        }

        /// <summary>
        /// 关闭台号信息面板
        /// </summary>
        private void CommandBinding_CloseTableInfo_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Closing table info is enabled only while the dinner floor is visible.
            if (IsFloorShowing)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        private void CommandBinding_CloseTableInfo_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }
        }

        /// <summary>
        /// OrderDish
        /// </summary>
        private void CommandBinding_OrderDish_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Ordering dishes for a table starts from the dinner floor only.
            if (IsFloorShowing)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        private void CommandBinding_OrderDish_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (IsFloorShowing)
            {
                // The server is asked whether the table selected on the floor can be ordered for,
                // using its TableCode with the session's store id and token.
                TableService tableService = new TableService();
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                StoreTableCheckResponseDto response = tableService.TableCheck(new StoreTableCheckRequestDto
                {
                    StoreId = Session.StoreId,
                    TableCode = tableShowDinner.TableHouseInfo.TableCode,
                    Token = Session.Token
                });
                // A failed check shows the server's Message as a toast, and the floor stays in
                // place.
                if (response.Status)
                {
                    // A new TableHouseInfo is built for the cart. It gets only code and name here,
                    // plus DateStart and ManNumber when the table is already open.
                    TableHouseInfo tableHouseInfo = new TableHouseInfo
                    {
                        TableCode = tableShowDinner.TableHouseInfo.TableCode,
                        TableName = tableShowDinner.TableHouseInfo.TableName
                    };
                    // When the server says the table must be opened first, MainNumberWindow is
                    // shown with the floor page and the table info. The cart is not shown in that
                    // case.
                    if (response.MustOpenTable)
                    {
                        MainNumberWindow window = new MainNumberWindow();
                        window.ParentWindows = this;
                        window.TableShow = tableShowDinner;
                        window.TableHouseInfo = tableHouseInfo;
                        window.ShowDialog(this);
                    }
                    else
                    {
                        // The table is already open, so its start time and ManNumber carry over
                        // from the floor's data.
                        tableHouseInfo.DateStart = tableShowDinner.TableHouseInfo.DateStart;
                        tableHouseInfo.ManNumber = tableShowDinner.TableHouseInfo.ManNumber;
                        tableShowDinner.PopupTableInfo.IsOpen = false;
                        // Swapping the widths hands every later command to the cart branch.
                        // Handlers that test FrameMainCartDish.Width > 0 or IsFloorShowing now
                        // take the cart path.
                        this.FrameMainCartDish.Width = 1418;
                        this.FrameTableShow.Width = 0;
                        // The dinner cart is created only on the first order. Later orders reuse
                        // it, so the search control is wired to it only once.
                        if (this.FrameMainCartDish.Content == null)
                        {
                            MainCartDishDinner mainCartDish = new MainCartDishDinner();
                            mainCartDish.ParentWindows = this;
                            mainCartDish.TableHouseInfo = tableHouseInfo;
                            this.seach.MainCartDishDinner = mainCartDish;
                            this.FrameMainCartDish.Content = mainCartDish;
                        }
                        else
                        {
                            MainCartDishDinner mainCartDish = this.FrameMainCartDish.Content as MainCartDishDinner;
                            mainCartDish.TableHouseInfo = tableHouseInfo;
                            // In quick-order mode the dish-code box gets focus before the page
                            // refreshes for the new table.
                            if (mainCartDish.ViewModel.IsQuickOrder)
                            {
                                mainCartDish.DishCode.Focus();
                            }
                            mainCartDish.RefreshPageAction();
                        }
                        // The search box now looks up dishes, as after the floor's order button.
                        this.seach.TitleMessage = "请输入菜品名称/编码";
                    }
                }
                else
                {
                    DialogUtil.Toast(this, response.Message);
                }
            }
        }


        /// <summary>
        /// 菜品点菜列表向上翻页
        /// </summary>
        private void CommandBinding_ToUpMove_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Paging up is always enabled. Which list moves depends on the visible frame and the
            // model.
            e.CanExecute = true;
        }
        private void CommandBinding_ToUpMove_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // When the table frame is visible, only the dinner floor with its popup open is paged.
            // In every other case on that side nothing moves, but the window is still activated at
            // the end.
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (this.FrameTableShow.Width > 0)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                if (value == BusinessModel.Dinner)
                {
                    if (tableShowDinner.PopupTableInfo.IsOpen)
                    {
                        // PageIndex is kept as the label's display content and parsed on every
                        // use. Bill details show 13 per page, as on the popup's own buttons, so
                        // moving back to page 2 skips 13 rows and takes rows 14 to 26.
                        if (Convert.ToInt32(tableShowDinner.PageIndex.Content) != 1)
                        {
                            tableShowDinner.PageIndex.Content = Convert.ToInt32(tableShowDinner.PageIndex.Content) - 1;
                            tableShowDinner.dgBillDetail.ItemsSource = tableShowDinner.TableHouseInfo.BillDetails
                               .Skip((Convert.ToInt32(tableShowDinner.PageIndex.Content) - 1) * 13).Take(13);
                        }
                        else
                        {
                            DialogUtil.Toast(this, "没有上一页了!");
                        }
                    }
                }
            }
            else
            {
                if (value == BusinessModel.Dinner)
                {
                    MainCartDishDinner mainCartDishDinner = this.FrameMainCartDish.Content as MainCartDishDinner;
                    // The cart's PageIndex label holds the page number and is parsed again on
                    // every use. Page 1 is the lower bound, and trying to go below it only shows a
                    // toast.
                    if (Convert.ToInt32(mainCartDishDinner.PageIndex.Content) != 1)
                    {
                        mainCartDishDinner.PageIndex.Content = Convert.ToInt32(mainCartDishDinner.PageIndex.Content) - 1;
                        // The cart shown is the entry in Carts whose Id equals ViewModel.MenuId.
                        // Its UserTempMenus are sorted newest first by CreateOn before paging.
                        var listCarts = mainCartDishDinner.ViewModel.Carts.Where(x => x.Id == mainCartDishDinner.ViewModel.MenuId).FirstOrDefault().UserTempMenus
                            .OrderByDescending(x => x.CreateOn);
                        // The dinner cart's page size comes from PageSizeCart, so the skip count
                        // is (PageIndex - 1) * PageSizeCart.
                        var data = listCarts.Skip((Convert.ToInt32(mainCartDishDinner.PageIndex.Content) - 1) * mainCartDishDinner.PageSizeCart)
                              .Take(mainCartDishDinner.PageSizeCart);
                        mainCartDishDinner.lBox_CartDish.ItemsSource = data;
                    }
                    else
                    {
                        DialogUtil.Toast(this, "没有上一页了!");
                    }
                }
                else
                {
                    MainCartDish mainCartDish = this.FrameMainCartDish.Content as MainCartDish;
                    if (Convert.ToInt32(mainCartDish.PageIndex.Content) != 1)
                    {
                        mainCartDish.PageIndex.Content = Convert.ToInt32(mainCartDish.PageIndex.Content) - 1;
                        var listCarts = mainCartDish.ViewModel.Carts.Where(x => x.Id == mainCartDish.ViewModel.MenuId).FirstOrDefault().UserTempMenus
                            .OrderByDescending(x => x.CreateOn);
                        // The non-dinner cart uses a fixed six rows per page. Moving from page 3
                        // to page 2 skips (2 - 1) * 6 = 6 items and shows the 7th to 12th newest.
                        var data = listCarts.Skip((Convert.ToInt32(mainCartDish.PageIndex.Content) - 1) * 6)
                              .Take(6);
                        mainCartDish.lBox_CartDish.ItemsSource = data;
                    }
                    else
                    {
                        DialogUtil.Toast(this, "没有上一页了!");
                    }
                }
            }
            // Activate returns the window to the front after paging, including after a toast.
            this.Activate();
        }

        /// <summary>
        /// 菜品点菜列表向下翻页
        /// </summary>
        private void CommandBinding_ToDownMove_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        private void CommandBinding_ToDownMove_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // ManagementModel is read again here, as in the page-up handler, to choose the list to
            // page.
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            if (this.FrameTableShow.Width > 0)
            {
                if (value == BusinessModel.Dinner)
                {
                    TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                    if (tableShowDinner.PopupTableInfo.IsOpen)
                    {
                        // The Count label holds the total page count. Moving forward needs
                        // PageIndex to differ from Count and Count to be non-zero. An empty list
                        // therefore shows the toast instead of moving to page 2.
                        if (Convert.ToInt32(tableShowDinner.PageIndex.Content) != Convert.ToInt32(tableShowDinner.Count.Content)
                            && Convert.ToInt32(tableShowDinner.Count.Content) != 0)
                        {
                            // Uses the 13-row bill-detail page size from the page-up handler. From
                            // page 1 it moves to page 2, skips 13 rows and shows rows 14 to 26.
                            tableShowDinner.PageIndex.Content = Convert.ToInt32(tableShowDinner.PageIndex.Content) + 1;
                            tableShowDinner.dgBillDetail.ItemsSource = tableShowDinner.TableHouseInfo.BillDetails
                                .Skip((Convert.ToInt32(tableShowDinner.PageIndex.Content) - 1) * 13).Take(13);
                        }
                        else
                        {
                            DialogUtil.Toast(this, "没有下一页了!");
                        }
                    }
                }
            }
            else
            {
                if (value == BusinessModel.Dinner)
                {
                    MainCartDishDinner mainCartDishDinner = this.FrameMainCartDish.Content as MainCartDishDinner;
                    // Uses the same guard as the floor: the last page, or a Count of 0, shows a
                    // toast instead of advancing.
                    if (Convert.ToInt32(mainCartDishDinner.PageIndex.Content) != Convert.ToInt32(mainCartDishDinner.Count.Content)
                        && Convert.ToInt32(mainCartDishDinner.Count.Content) != 0)
                    {
                        mainCartDishDinner.PageIndex.Content = Convert.ToInt32(mainCartDishDinner.PageIndex.Content) + 1;
                        var listCarts = mainCartDishDinner.ViewModel.Carts.Where(x => x.Id == mainCartDishDinner.ViewModel.MenuId).FirstOrDefault().UserTempMenus
                            .OrderByDescending(x => x.CreateOn);
                        var data = listCarts.Skip((Convert.ToInt32(mainCartDishDinner.PageIndex.Content) - 1) * mainCartDishDinner.PageSizeCart)
                               .Take(mainCartDishDinner.PageSizeCart);
                        mainCartDishDinner.lBox_CartDish.ItemsSource = data;
                    }
                    else
                    {
                        DialogUtil.Toast(this, "没有下一页了!");
                    }
                }
                else
                {
                    MainCartDish mainCartDish = this.FrameMainCartDish.Content as MainCartDish;
                    // The non-dinner cart moves forward in steps of six. With Count 4 and
                    // PageIndex 2, it moves to page 3, skips 12 items and shows the 13th to 18th
                    // newest.
                    if (Convert.ToInt32(mainCartDish.PageIndex.Content) != Convert.ToInt32(mainCartDish.Count.Content)
                        && Convert.ToInt32(mainCartDish.Count.Content) != 0)
                    {
                        mainCartDish.PageIndex.Content = Convert.ToInt32(mainCartDish.PageIndex.Content) + 1;
                        var listCarts = mainCartDish.ViewModel.Carts.Where(x => x.Id == mainCartDish.ViewModel.MenuId).FirstOrDefault().UserTempMenus
                            .OrderByDescending(x => x.CreateOn);
                        var data = listCarts.Skip((Convert.ToInt32(mainCartDish.PageIndex.Content) - 1) * 6)
                               .Take(6);
                        mainCartDish.lBox_CartDish.ItemsSource = data;
                    }
                    else
                    {
                        DialogUtil.Toast(this, "没有下一页了!");
                    }
                }
            }
            this.Activate();
        }

        /// <summary>
        /// 退台
        /// </summary>
        private void CommandBinding_ReturnTable_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Always enabled. Outside the dinner model the Executed handler does nothing.
            e.CanExecute = true;
        }
        private void CommandBinding_ReturnTable_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            BusinessModel value = new SysParamService().GetValue<BusinessModel>(Session.StoreId, "ManagementModel");
            // With the dinner cart visible, the cart page carries out the return of the table.
            if (value == BusinessModel.Dinner && this.FrameMainCartDish.Width > 0)
            {
                MainCartDishDinner mainCartDish = this.FrameMainCartDish.Content as MainCartDishDinner;
                mainCartDish.ReturnTableHouse();
            }
            else if (value == BusinessModel.Dinner && this.FrameTableShow.Width > 0)
            {
                TableShowDinner tableShowDinner = this.FrameTableShow.Content as TableShowDinner;
                // With the floor visible, the command only closes the table-info popup.
                tableShowDinner.PopupTableInfo.IsOpen = false;
            }
        }
        #endregion
        
        /// <summary>
        /// Pack URI of an image resource built into the application. One static Uri is shared by
        /// every window instance.
        /// </summary>
        private static Uri noPicUri = new Uri("pack://application:,,,/Images/NoPic.jpg", UriKind.Absolute);
        /// <summary>
        /// A single placeholder bitmap per window, returned for an empty path and for any failure
        /// while fetching or loading.
        /// </summary>
        BitmapImage notPic = new BitmapImage(noPicUri);
        /// <summary>
        /// Returns a dish image, serving it from the local disk cache after the first download.
        /// </summary>
        private BitmapImage SetImageUrl(string path)
        {
            // A null or empty path returns the placeholder without any network or file access.
            if (path == null || path == "")
            {
                return notPic;
            }
            // The relative path is appended directly to Session.SaaSUrl to form the download
            // address.
            string url = Session.SaaSUrl + path;
            try
            {
                string fileName = Path.GetFileName(url);
                // The entry assembly's location is cut at its last directory separator to get the
                // folder. For example, C:\App\Client.exe gives C:\App. Path.Combine with that
                // single argument returns it unchanged.
                string appDir = Path.Combine(Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar)));
                // The cache folder is created on first use under the application folder.
                string imgCacheDir = Path.Combine(appDir, "Cache/Images/Dishs");
                if (!Directory.Exists(imgCacheDir))
                    Directory.CreateDirectory(imgCacheDir);
                // The cached file is named after the last URL segment passed through
                // HttpHelper.UrlDecode. Two paths that end in the same file name therefore share
                // one cache file.
                string filePath = imgCacheDir + "/" + HttpHelper.UrlDecode(fileName);
                // The image is downloaded only when no cached file exists. An existing file is
                // never refreshed here.
                if (!File.Exists(filePath))
                {
                    WebClient wc = new WebClient();
                    wc.DownloadFile(url, filePath);
                    wc.Dispose();
                }
                BitmapImage result = new BitmapImage();
                // The stream is closed when the using block ends, so the image must be fully
                // decoded before then.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
                {
                    result.BeginInit();
                    // OnLoad decodes all pixels during EndInit, so the bitmap stays valid after
                    // the file stream is closed and the cached file is not held open.
                    result.CacheOption = BitmapCacheOption.OnLoad;
                    result.StreamSource = fileStream;
                    result.EndInit();
                    // Freezing makes the bitmap read-only, which lets threads other than the one
                    // that created it use it.
                    result.Freeze();
                }
                return result;
            }
            catch (Exception)
            {
                // Any failure while creating the folder, downloading, opening or decoding returns
                // the placeholder instead of an exception.
                return notPic;
            }
        }
        /// <summary>
        /// 主界面关闭事件
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the user does not confirm the exit prompt, closing is cancelled and the window
            // stays open.
            if (!DialogUtil.Confirm(this, "确定要退出系统吗？", "确认"))
            {
                e.Cancel = true;
                return;
            }

            // The customer display is cleared before the process ends.
            CustomerDisplayService.ClearDisplay();
            // Environment.Exit ends the whole process with code 0. This also stops the timer and
            // any background tasks that are still running.
            Environment.Exit(0);
        }

        
    }
}
