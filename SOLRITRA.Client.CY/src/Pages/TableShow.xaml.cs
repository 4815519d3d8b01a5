/*
 * Shows the store's dining tables as tiles on a WPF page, lets the user filter them by status, by
 * table kind or by the merge and transfer flags, and passes the chosen table to the dish-ordering
 * page. Filter state lives in the fields selectStatus, selectType, isMerge and isTransfer. Each
 * button or combo handler updates that state and reloads through LoadTable, which asks
 * TableService for tables, fills the count labels and rebuilds the Container panel through
 * SetTable. Loads start with a delegate's BeginInvoke and are then posted to the page's
 * dispatcher, so the service call and all control updates run on the UI thread. ParentWindows and
 * CartDishPage must be assigned before a tile or the return button is clicked.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Tools;


namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// TableShow.xaml 的交互逻辑
    /// </summary>
    public partial class TableShow : Page
    {
        /// <summary>
        /// Two separate parent references; the navigation handlers here (RetBtn_Click, TableClick)
        /// read only _parentWins, set through ParentWindows.
        /// </summary>
        private MainWindows _parentWin;
        private MainWindows _parentWins;

        /// <summary>
        /// 父窗口对象
        /// </summary>
        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }
        /// <summary>
        /// Must be set before RetBtn_Click or TableClick run, since both change its frame widths
        /// and search prompt.
        /// </summary>
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        /// <summary>
        /// Must be set before a tile is clicked; TableClick calls TableChang on it after updating
        /// the session.
        /// </summary>
        private MainCartDish _cartDishPage;

        /// <summary>
        /// 点菜页面对象
        /// </summary>
        public MainCartDish CartDishPage
        {
            get { return _cartDishPage; }
            set { _cartDishPage = value; }
        }

        IdWorker idWorker = new IdWorker();

        MenuService menuService = new MenuService();

        /// <summary>
        /// 选择的桌台状态
        /// </summary>
        private HouseTableStatus? selectStatus = null;
        /// <summary>
        /// 选择的桌台类型
        /// </summary>
        private string selectType = "999";
        /// <summary>
        /// 搜索内容
        /// </summary>
        private string searchText = "";
        /// <summary>
        /// 是否可以并台
        /// </summary>
        private bool isMerge = false;
        /// <summary>
        /// 是否可以转台
        /// </summary>
        private bool isTransfer = false;

        /// <summary>
        /// The controls must exist before Action runs, because Action restyles the status buttons
        /// and queues the first loads.
        /// </summary>
        public TableShow()
        {
            InitializeComponent();
            Action();
        }

        private void LoadWarp(object sender, RoutedEventArgs e)
        {
            BindData();
        }

        /// <summary>
        /// Builds the same table request that LoadTable sends, with an optional keyword, kinds code
        /// and status.
        /// </summary>
        private void BindData(string key = "", string codes = "", HouseTableStatus? status = null)
        {
            var dto = new StoreHouseTablesRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                TableStatus = status,
                Keyword = key,
                KindsCode = codes
            };

            var result = new TableService().GetHouseTables(dto);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 线程-加载桌台类型
        /// </summary>
        private delegate void ThreadTableType();
        /// <summary>
        /// 加载桌台类型
        /// </summary>
        private void LoadTableType()
        {
            // Posts the work to the page's dispatcher, so the service call and the combo update
            // both run on the UI thread.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                 (System.Threading.ThreadStart)(() =>
                 {
                     #region 获取桌台数据

                     StoreHouseKindsRequestDto dto = new StoreHouseKindsRequestDto
                     {
                         StoreId = Session.StoreId,
                         Token = Session.Token
                     };

                     var result = new TableService().GetHouseKinds(dto);

                     #endregion

                     if (result.Status)
                     {
                         // Puts a synthetic "all" entry first, using "999" for every code field so
                         // that it matches the selectType sentinel. If the request fails, the
                         // combo is left untouched.
                         var AllData = new List<StoreHouseKindsResponseSingleDto>();
                         AllData.Add(new StoreHouseKindsResponseSingleDto()
                         {
                             Id = "999",
                             KindsName = "所有",
                             HouseDepCode = "999",
                             KindsCode = "999",
                             StoreId = null
                         });
                         AllData.AddRange(result.Data);

                         TableTypeCombo.ItemsSource = AllData;
                         // Selecting "999" raises SelectionChanged, but the handler returns early
                         // because selectType is already "999", so this does not trigger a second
                         // table load.
                         TableTypeCombo.SelectedValue = "999";
                     }
                 }));
        }

        /// <summary>
        /// 线程-加载桌台数据
        /// </summary>
        private delegate void ThreadTable(string key = "", string codes = "", HouseTableStatus? status = null, bool isMerge = false, bool Transfer = false);
        /// <summary>
        /// 加载桌台数据
        /// </summary>
        private void LoadTable(string key = "", string codes = "", HouseTableStatus? status = null, bool isMerge = false, bool Transfer = false)
        {
            // Runs on the dispatcher like LoadTableType. An empty codes string means all kinds and
            // a null status means all statuses.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                 (System.Threading.ThreadStart)(() =>
                 {
                     #region 获取桌台数据

                     StoreHouseTablesRequestDto dto = new StoreHouseTablesRequestDto
                     {
                         StoreId = Session.StoreId,
                         Token = Session.Token,
                         TableStatus = status,
                         Keyword = key,
                         KindsCode = codes
                     };

                     var result = new TableService().GetHouseTables(dto);

                     #endregion

                     // The panel is cleared before the result is checked, so a failed request
                     // leaves no stale tiles.
                     Container.Children.Clear();
                     if (result.Status)
                     {
                         // The in-use and empty counts are taken before the merge and transfer
                         // filters, so they cover everything the request returned.
                         UseCount.Text = result.Data.Count(a => a.Status == HouseTableStatus.InUse).ToString();
                         KongCount.Text = result.Data.Count(a => a.Status == HouseTableStatus.Empty).ToString();

                         // The merge and transfer filters run on the client after the request.
                         // Status_Click never sets both flags together.
                         if (isMerge)
                             result.Data = result.Data.Where(a => a.IsMergeTable == DefaultBoolean.True).ToList();

                         if (Transfer)
                             result.Data = result.Data.Where(a => a.IsTransferTable == DefaultBoolean.True).ToList();

                         if (result.Data.Count == 0)
                         {
                             noDateTip.Visibility = Visibility.Visible;
                         }

                         else
                         {
                             noDateTip.Visibility = Visibility.Hidden;

                             // The second OrderByDescending becomes the primary key and, because
                             // LINQ ordering is stable, ties keep TableCode descending. Example:
                             // SortNumber 2 with codes 5 and 7, and SortNumber 1 with code 9,
                             // gives 7, 5, 9.
                             var Data = result.Data.OrderByDescending(x => x.TableCode).OrderByDescending(x => x.SortNumber).ToList();

                             foreach (var item in Data)
                             {
                                 SetTable(item);
                             }
                         }
                     }
                     else if (result.Data.Count == 0)
                     {
                         noDateTip.Visibility = Visibility.Visible;
                     }


                 }));
        }

        /// <summary>
        /// Builds one TableItem tile for a table and adds it to Container unless the table's status
        /// is Hidden.
        /// </summary>
        private void SetTable(StoreHouseTableResponseSingleDto item)
        {
            TableItem tableTile = new TableItem();
            tableTile.tableCode.Text = item.TableCode.ToString();
            tableTile.tableName.Text = item.TableName.ToString();
            tableTile.txtTotalFee.Text = item.TotalFee.ToString() + "元";
            // The merge badge wins over the transfer badge. The status panel is hidden only when
            // neither flag is True.
            if (item.IsMergeTable == DefaultBoolean.True)
            {
                tableTile.isBing.Visibility = Visibility.Visible;
            }
            else if (item.IsTransferTable == DefaultBoolean.True)
            {
                tableTile.isZhuan.Visibility = Visibility.Visible;
            }
            else
            {
                tableTile.statusPanel.Visibility = Visibility.Hidden;
            }

            switch (item.Status)
            {
                case HouseTableStatus.Empty:
                    // Empty uses a fixed grey, and the other statuses read a colour string from
                    // page resources. Those resource keys must exist and hold parsable colour
                    // strings.
                    tableTile.StatusBg.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString("#b9b9b9")); break;
                case HouseTableStatus.InUse:
                    tableTile.StatusBg.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(this.FindResource("ColorZaiYong").ToString())); break;
                case HouseTableStatus.Renew:
                    tableTile.StatusBg.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(this.FindResource("ColorXuDan").ToString())); break;
                case HouseTableStatus.Checkout:
                    tableTile.StatusBg.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(this.FindResource("ColorJieZhang").ToString())); break;
                case HouseTableStatus.Disable:
                    tableTile.StatusBg.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(this.FindResource("ColorJinYong").ToString())); break;
                case HouseTableStatus.FixInAdvance:
                    tableTile.StatusBg.Background = new SolidColorBrush((Color)System.Windows.Media.ColorConverter.ConvertFromString(this.FindResource("ColorYuDing").ToString())); break;
                case HouseTableStatus.Hidden:
                    break;
            }
            // TableClick reads the table code back from this DataContext.
            tableTile.Table.DataContext = item.TableCode;
            tableTile.UserControlBtnClicked += TableClick;

            // Hidden tables are never added to the panel, although they still count toward the
            // result and get a click handler. Disabled (locked) tables show in their own colour.
            if (item.Status != HouseTableStatus.Hidden)
                Container.Children.Add(tableTile);
        }

        private void Status_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // The button's DataContext holds the filter code; a null DataContext converts to 0 and
            // selects Empty.
            int status = Convert.ToInt32(btn.DataContext);

            ThreadTable table = new ThreadTable(LoadTable);

            #region 样式赋值

            // Every child of the status panel is cast to Button and reset before the clicked one
            // gets the selected style.
            foreach (var item in this.status.Children)
            {
                var b = item as Button;
                b.Style = this.TryFindResource("itemYuan") as Style;
            }
            btn.Style = this.TryFindResource("itemYuanSelect") as Style;

            #endregion

            #region 选择状态
            // Codes 0 to 5 pick a status and clear both flags. Code -1 means any status with only
            // mergeable tables, and -2 any status with only transferable tables. Any other code
            // keeps the previous filter. Example: -1 gives LoadTable a null status and isMerge
            // true.
            switch (status)
            {
                case 0:
                    selectStatus = HouseTableStatus.Empty;
                    isMerge = false;
                    isTransfer = false;
                    break;
                case 1:
                    selectStatus = HouseTableStatus.InUse;
                    isMerge = false;
                    isTransfer = false;
                    break;
                case 2:
                    selectStatus = HouseTableStatus.Renew;
                    isMerge = false;
                    isTransfer = false;
                    break;
                case 3:
                    selectStatus = HouseTableStatus.Checkout;
                    isMerge = false;
                    isTransfer = false;
                    break;
                case 4:
                    selectStatus = HouseTableStatus.Disable;
                    isMerge = false;
                    isTransfer = false;
                    break;
                case 5:
                    selectStatus = HouseTableStatus.FixInAdvance;
                    isMerge = false;
                    isTransfer = false;
                    break;
                case -1:
                    selectStatus = null;
                    isMerge = true;
                    isTransfer = false;
                    break;
                case -2:
                    selectStatus = null;
                    isMerge = false;
                    isTransfer = true;
                    break;
            }
            #endregion

            // The keyword is reset to empty, and the "999" kind sentinel is sent as an empty code.
            // The last two nulls are the delegate's callback and state.
            table.BeginInvoke("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer, null, null);

        }

        /// <summary>
        /// 动作
        /// </summary>
        public void Action(string keyWord = "")
        {
            #region 动作一

            // Resets every status button to the unselected style; selectStatus, isMerge and
            // isTransfer keep their values for later refreshes.
            foreach (var item in status.Children)
            {
                var btn = item as Button;
                btn.Style = this.TryFindResource("itemYuan") as Style;
            }

            // Resets the kind to "999" before LoadTableType selects the "all" entry, so that
            // selection does not trigger another load.
            selectType = "999";
            ThreadTable table = new ThreadTable(LoadTable);
            // This load uses only the keyword, with no kind, status, merge or transfer filter.
            table.BeginInvoke(keyWord, "", null, false, false, null, null);

            // Table kinds are loaded after the tables are queued; both run on the dispatcher at
            // Normal priority.
            ThreadTableType tablePT = new ThreadTableType(LoadTableType);
            tablePT.BeginInvoke(null, null);

            #endregion
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Reloads with the current kind, status and flags but an empty keyword.
            ThreadTable table = new ThreadTable(LoadTable);
            table.BeginInvoke("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer, null, null);
        }

        /// <summary>
        /// 返回点菜页面
        /// </summary>
        private void RetBtn_Click(object sender, RoutedEventArgs e)
        {
            // Hides the table frame by setting its width to 0, gives the dish page its width back,
            // and restores the dish-search prompt.
            _parentWins.FrameTableShow.Width = 0;
            _parentWins.FrameMainCartDish.Width = 1418;
            _parentWins.seach.TitleMessage = "请输入菜品名称/编码";
        }

        /// <summary>
        /// 桌台点击
        /// </summary>
        private void TableClick(object sender, EventArgs e)
        {
            // The sender is the tile's button; the name lookup and the DataContext rely on the
            // tileName element and on the TableCode set in SetTable.
            var btn = sender as Button;
            var tableName = btn.FindName("tableName") as TextBlock;
            var tableCode = btn.DataContext;

            #region 获取门店基本信息
            var o = new UserTempMenuOption();
            var result = new StoreManagerService().GetStoreBasicInfo(new StoreBasicInfoRequestDto()
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
            });
            #endregion

            // The session is written before the dish page is told, so any read of
            // Session.TableInfo from TableChang sees the chosen table.
            Session.TableInfo.DefaultTableCode = tableCode.ToString();
            Session.TableInfo.DefaultTableName = tableName.Text;

            _cartDishPage.TableChang();

            // Then switches back to the dish page, as RetBtn_Click does.
            _parentWins.FrameTableShow.Width = 0;
            _parentWins.FrameMainCartDish.Width = 1418;
            _parentWins.seach.TitleMessage = "请输入菜品名称/编码";
        }

        private void TableTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null while the combo has no selection, for example before
            // LoadTableType fills it.
            if (TableTypeCombo.SelectedValue == null)
                return;
            string tableTypeCode = TableTypeCombo.SelectedValue.ToString();
            // Skips a reload when the same kind is selected again, including the initial "999"
            // selection.
            if (tableTypeCode == selectType)
                return;

            // Both branches store the selected code, so selectType always ends up equal to
            // tableTypeCode.
            if (tableTypeCode.Equals("999"))
            {
                selectType = "999";
            }
            else
            {
                selectType = tableTypeCode;
            }

            ThreadTable table = new ThreadTable(LoadTable);
            // Keeps the current status, merge and transfer filters, while clearing the keyword.
            table.BeginInvoke("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer, null, null);
        }
    }
}
