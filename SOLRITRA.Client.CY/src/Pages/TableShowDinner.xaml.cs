using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Utils;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Utils.Enums;
using Tools;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.DtoModel.Response.Model;
using System.IO;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Views.DinnerBusiness;
using SOLRITRA.Client.CY.Modules.Util;
using System.Threading;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// TableShow.xaml 的交互逻辑
    /// </summary>
    public partial class TableShowDinner : Page
    {
        /// <summary>
        /// Owner window for the dialogs and toasts on this page, and the source of the search box,
        /// the business-date text and the two frames that switch between the table grid and the
        /// dish cart. Most handlers dereference it, so it has to be assigned through ParentWindows
        /// before the user can click anything.
        /// </summary>
        private SOLRITRA.Client.CY.Views.MainWindows _parentWins;

        public SOLRITRA.Client.CY.Views.MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        /// <summary>
        /// Exposed only through CartDishPage; the handlers here reach the cart page through the
        /// main window's FrameMainCartDish instead.
        /// </summary>
        private MainCartDishDinner _cartDishPage;

        public MainCartDishDinner CartDishPage
        {
            get { return _cartDishPage; }
            set { _cartDishPage = value; }
        }
        IdWorker idWorker = new IdWorker();


        MenuService menuService = new MenuService();
        /// <summary>
        /// Finds child controls by name or type. RefreshTable and SetTableHouseTotalFee use it to
        /// locate a tile by its "Item" plus table code name inside Container.
        /// </summary>
        ControlsHelper helper = new SOLRITRA.Client.CY.Helper.ControlsHelper();
        /// <summary>
        /// Shared instance for the detail, check, clear, continue and clear-all calls; LoadTable
        /// and RefreshTable create their own TableService for each request.
        /// </summary>
        TableService tableService = new TableService();
        /// <summary>
        /// 房台状态
        /// </summary>
        HouseTableStatus? selectStatus = null;
        /// <summary>
        /// 餐台类型
        /// </summary>
        string selectType = "999";
        /// <summary>
        /// 搜索关键字
        /// </summary>
        string searchText = "";
        /// <summary>
        /// 是否并台
        /// </summary>
        bool isMerge = false;

        /// <summary>
        /// Set only by the status button with code -2; when true, LoadTable keeps only rows whose
        /// IsTransferTable flag is True. Any other status button clears it, so Status_Click never
        /// leaves it true together with isMerge.
        /// </summary>
        bool isTransfer = false;
        /// <summary>
        /// 全部房台信息
        /// </summary>
        List<StoreHouseTableResponseSingleDto> LstTableHouse = new List<StoreHouseTableResponseSingleDto>();

        #region 房台信息用到变量
        /// <summary>
        /// 房台详情--数据对象
        /// </summary>
        public SOLRITRA.Client.CY.ViewModel.TableHouseInfo TableHouseInfo = new SOLRITRA.Client.CY.ViewModel.TableHouseInfo();
        #endregion
        /// <summary>
        /// Builds the visual tree and starts the first load at once with no keyword, so the grid
        /// and the kind list are filled without waiting for the Loaded event.
        /// </summary>
        public TableShowDinner()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Action walks the status button panel and
            // LoadTable writes into Container and the counters.
            Action("");
        }

        private void LoadWarp(object sender, RoutedEventArgs e)
        {
            BindData();
        }
        /// <summary>
        /// 获取房台信息列表
        /// </summary>
        private void BindData(string key = "", string codes = "", HouseTableStatus? status = null)
        {
            StoreHouseTablesRequestDto dto = new StoreHouseTablesRequestDto()
            {
                TableStatus = status,
                Keyword = key,
                KindsCode = codes
            };
            dto.StoreId = Session.StoreId;
            dto.Token = Session.Token;
            StoreHouseTablesResponseDto resDto = new TableService().GetHouseTables(dto);
        }

        /// <summary>
        /// 加载房台类型信息
        /// </summary>
        private void LoadTableType()
        {
            // Runs on a thread-pool thread through the delegate started in Action, so the whole
            // body, including the service call, is queued onto the UI dispatcher, where
            // TableTypeCombo may be touched.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(() =>
            {
                StoreHouseKindsRequestDto dto = new StoreHouseKindsRequestDto();
                dto.StoreId = Session.StoreId;
                dto.Token = Session.Token;
                StoreHouseKindsResponseDto resDto = new TableService().GetHouseKinds(dto);
                // On a failed response the combo keeps whatever list it had, and no error is
                // shown.
                if (resDto.Status)
                {
                    List<StoreHouseKindsResponseSingleDto> lstKind = new List<StoreHouseKindsResponseSingleDto>();
                    // Puts an "all kinds" entry first whose codes are 999, the same sentinel held
                    // in selectType; every reload turns 999 into an empty kind filter.
                    lstKind.Add(new StoreHouseKindsResponseSingleDto()
                    {
                        HouseDepCode = "999",
                        KindsCode = "999",
                        Id = "999",
                        KindsName = "所有",
                        StoreId = null
                    });
                    lstKind.AddRange(resDto.Data);
                    TableTypeCombo.ItemsSource = lstKind;
                    // Selecting 999 raises TableTypeCombo_SelectionChanged, which returns early
                    // because selectType already equals 999.
                    TableTypeCombo.SelectedValue = "999";
                }

            }));
        }

        public void LoadTable(string key = "", string codes = "", HouseTableStatus? status = null, bool isMerge = false, bool Transfer = false)
        {
            // WaitingBox.Loading shows the busy indicator while the callback runs. The callback
            // goes back through Dispatcher.Invoke because it replaces children of Container and
            // updates text blocks.
            WaitingBox.Loading(_parentWins, () =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    StoreHouseTablesRequestDto dto = new StoreHouseTablesRequestDto()
                    {
                        TableStatus = status,
                        Keyword = key,
                        KindsCode = codes
                    };
                    dto.StoreId = Session.StoreId;
                    dto.Token = Session.Token;
                    StoreHouseTablesResponseDto resDto = new TableService().GetHouseTables(dto);
                    // Tiles are removed before the response is checked, so a failed request leaves
                    // the grid empty instead of showing old tiles.
                    Container.Children.Clear();
                    if (resDto.Status)
                    {
                        // The in-use and empty counters are taken before the merge or transfer
                        // filter below, so they count every row the server returned. For example,
                        // with 20 rows of which 6 are in use, pressing the merge button still
                        // shows 6 even if only 2 rows remain after filtering.
                        UseCount.Text = resDto.Data.Count(a => a.Status == HouseTableStatus.InUse).ToString();
                        KongCount.Text = resDto.Data.Count(a => a.Status == HouseTableStatus.Empty).ToString();
                        // The two flags come from separate status buttons; if both were true, the
                        // filters would apply one after the other and leave only rows flagged as
                        // both.
                        if (isMerge) resDto.Data = resDto.Data.Where(a => a.IsMergeTable == DefaultBoolean.True).ToList();
                        if (Transfer) resDto.Data = resDto.Data.Where(a => a.IsTransferTable == DefaultBoolean.True).ToList();
                        // On an empty result LstTableHouse and the page buttons are emptied; the
                        // SMS balance keeps its previous value.
                        if (resDto.Data.Count.Equals(0))
                        {
                            noDateTip.Visibility = Visibility.Visible;
                            LstTableHouse = resDto.Data;
                            SetTable();
                        }
                        else
                        {
                            noDateTip.Visibility = Visibility.Hidden;
                            LstTableHouse = resDto.Data;
                            //动态加载数据
                            SetTable();
                            //短信余额
                            SmsStock.Content = "短信:" + resDto.SmsStock.ToString();
                        }
                    }
                    else if (resDto.Data.Count.Equals(0))
                    {
                        // A failed response with an empty list only shows the tip. LstTableHouse,
                        // the page buttons and both counters keep their earlier values, while the
                        // tiles were already cleared above.
                        noDateTip.Visibility = Visibility.Visible;
                    }
                }));
            }, "正在加载房台数据...");
        }
        /// <summary>
        /// Number of table tiles drawn per page by SetTable, and the divisor for the page count in
        /// SetPageCode.
        /// </summary>
        private int PageSize_Table = 72;
        /// <summary>
        /// Number of bill detail rows shown at once in dgBillDetail, used by GettableHouseInfo and
        /// by the up and down row paging buttons.
        /// </summary>
        private int PageSize_Dish = 13;
        /// <summary>
        /// 动态设置房台
        /// </summary>
        private void SetTable(int pageIndex = 0)
        {

            // pageIndex is zero-based. With 150 tables, page 0 takes rows 1-72, page 1 rows 73-144
            // and page 2 the last 6 rows; an index past the end gives an empty list and an empty
            // grid.
            List<StoreHouseTableResponseSingleDto> lstData = LstTableHouse.Skip(pageIndex * PageSize_Table).Take(PageSize_Table).ToList();

            Container.Children.Clear();
            for (int i = 0; i < lstData.Count; i++)
            {
                var single = lstData[i];
                TableItem item = new TableItem();
                // The name lets RefreshTable and SetTableHouseTotalFee find this tile later, so
                // table codes have to form names that WPF accepts as element names.
                item.Name = "Item" + single.TableCode.ToString();
                item.FocusVisualStyle = null;
                item.tableCode.Text = single.TableCode.ToString();
                item.tableName.Text = single.TableName.ToString();
                item.txtTotalFee.Text = single.TotalFee.ToString() + "元";
                if (single.IsMergeTable == DefaultBoolean.True)
                {
                    item.isBing.Visibility = Visibility.Visible;
                }
                if (single.IsTransferTable == DefaultBoolean.True)
                {
                    item.isZhuan.Visibility = Visibility.Visible;
                }
                // Empty uses a fixed grey. The other visible states take their colour from page
                // resources whose string form must parse as a colour. Hidden, or any other state,
                // keeps the tile's default background.
                switch (single.Status)
                {
                    case SOLRITRA.Utils.Enums.HouseTableStatus.Empty:
                        item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#b9b9b9"));
                        break;
                    case SOLRITRA.Utils.Enums.HouseTableStatus.InUse:
                        item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorZaiYong").ToString()));
                        break;
                    case SOLRITRA.Utils.Enums.HouseTableStatus.Renew:
                        item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorXuDan").ToString()));
                        break;
                    case SOLRITRA.Utils.Enums.HouseTableStatus.Checkout:
                        item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorJieZhang").ToString()));
                        break;
                    case SOLRITRA.Utils.Enums.HouseTableStatus.Disable:
                        item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorJinYong").ToString()));
                        break;
                    case SOLRITRA.Utils.Enums.HouseTableStatus.FixInAdvance:
                        item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorYuDing").ToString()));
                        break;
                    case SOLRITRA.Utils.Enums.HouseTableStatus.Hidden:
                        break;
                    default:
                        break;
                }
                // TableClick reads the table code back from the DataContext of the button it
                // receives, so this assignment is what ties a click to its table.
                item.Table.DataContext = single.TableCode;
                // Every tile is wired to TableClick, including ones later skipped as Hidden; only
                // tiles added to Container can be clicked.
                item.UserControlBtnClicked += TableClick;
                // Hidden tables are still counted for paging but get no tile, so a page can
                // show fewer than 72 items. Disabled (locked) tables show in their own colour.
                if (single.Status != SOLRITRA.Utils.Enums.HouseTableStatus.Hidden)
                    Container.Children.Add(item);
            }
            // Page buttons are rebuilt only when page 0 is drawn. Drawing a later page leaves the
            // current buttons and their labels alone, while returning to the first page by any
            // route resets them to 1 to 5 with the first checked.
            SetPageCode(pageIndex==0?true:false);
        }

        /// <summary>
        /// 刷新指定房台
        /// </summary>
        public void RefreshTable(string tableCode)
        {
            // Repaints one tile from fresh server data without reloading the grid. It searches
            // with the table code as the keyword and uses the first row returned. Only the colour,
            // the total fee and the merge and transfer markers are updated; the name and code on
            // the tile stay as they are.
            try
            {
                // Callers here invoke this after a dialog or confirmation closes, and activation
                // brings focus back to the main window.
                _parentWins.Activate();
                StoreHouseTablesRequestDto dto = new StoreHouseTablesRequestDto()
                {
                    Keyword = tableCode
                };
                dto.StoreId = Session.StoreId;
                dto.Token = Session.Token;
                StoreHouseTablesResponseDto resDto = new TableService().GetHouseTables(dto);
                // The tile is looked up before the status check. It can only be found if it was
                // drawn on the current page, because Container holds just one page of tiles.
                TableItem item = helper.GetChildObject<TableItem>("Item" + tableCode, Container);
                if (resDto.Status)
                {
                    StoreHouseTableResponseSingleDto single = resDto.Data.FirstOrDefault();
                    if (single == null)
                    {
                        // An empty result means no table matched the code, and the tile is left as
                        // it was.
                        DialogUtil.Toast(_parentWins, "查询房台信息失败,请点击刷新按钮刷新", 1200);
                        return;
                    }
                    switch (single.Status)
                    {
                        case SOLRITRA.Utils.Enums.HouseTableStatus.Empty:

                            item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#b9b9b9"));
                            break;
                        case SOLRITRA.Utils.Enums.HouseTableStatus.InUse:
                            item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorZaiYong").ToString()));

                            break;
                        case SOLRITRA.Utils.Enums.HouseTableStatus.Renew:
                            item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorXuDan").ToString()));
                            break;
                        case SOLRITRA.Utils.Enums.HouseTableStatus.Checkout:

                            item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorJieZhang").ToString()));
                            break;
                        case SOLRITRA.Utils.Enums.HouseTableStatus.Disable:
                            item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorJinYong").ToString()));
                            break;
                        case SOLRITRA.Utils.Enums.HouseTableStatus.FixInAdvance:
                            item.StatusBg.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ColorYuDing").ToString()));
                            break;
                        // A Hidden status leaves the previous colour on the tile; the tile stays
                        // in Container until the next full load.
                        case SOLRITRA.Utils.Enums.HouseTableStatus.Hidden:
                            break;
                        default:
                            break;
                    }
                    item.txtTotalFee.Text = single.TotalFee.ToString() + "元";
                    // Unlike SetTable, both markers are also collapsed when the flag is false,
                    // because an existing tile may have lost the merge or transfer state since it
                    // was drawn.
                    if (single.IsMergeTable == DefaultBoolean.True)
                        item.isBing.Visibility = Visibility.Visible;
                    else item.isBing.Visibility = Visibility.Collapsed;
                    if (single.IsTransferTable == DefaultBoolean.True)
                        item.isZhuan.Visibility = Visibility.Visible;
                    else item.isZhuan.Visibility = Visibility.Collapsed;
                }
                else DialogUtil.Toast(_parentWins, resDto.Message);
            }
            catch (Exception ex)
            {
                // Any exception is only logged; the user sees no message.
                LogHelper.Error("刷新房台(返回房台界面刷新单独房台信息)", ex);
            }
        }
        /// <summary>
        /// 房台状态单击
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Status_Click(object sender, RoutedEventArgs e)
        {
            // Each status button carries an integer code in DataContext. Codes 0 to 5 pick a table
            // status, -1 shows merge-flagged tables, -2 transfer-flagged tables, and any other
            // value clears every status filter.
            Button btn = sender as Button;
            int o = Convert.ToInt32(btn.DataContext);
            foreach (var item in status.Children)
            {
                Button curBtn = item as Button;
                curBtn.Style = TryFindResource("itemYuan") as Style;
            }
            // The button's current colour is copied before the style swap and written back as a
            // local value, so switching to the selected style does not change its background.
            Brush backColor = btn.Background;
            btn.Style = TryFindResource("itemYuanSelect") as Style;
            btn.Background = backColor;

            switch (o)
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
                default:
                    selectStatus = null;
                    isMerge = false;
                    isTransfer = false;
                    break;
            }
            // No keyword is passed, so choosing a status reloads all matching tables whatever was
            // typed in search. The kind filter is kept, with 999 sent as an empty code.
            LoadTable("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer);
        }

        /// <summary>
        /// 异步加载(键盘输入事件)
        /// </summary>
        /// <param name="keyWord"></param>
        public void Action(string keyWord = "")
        {
            // All status buttons are shown unselected, but selectStatus, isMerge and isTransfer
            // keep their values, so a later refresh or kind change applies them again.
            foreach (var item in status.Children)
            {
                Button curBtn = item as Button;
                curBtn.Style = TryFindResource("itemYuan") as Style;
            }
            // Loads by keyword alone, with no kind, status, merge or transfer filter.
            LoadTable(keyWord);
            // The load covers every kind, and LoadTableType sets the kind list back to 999. With
            // the field at 999 too, that does not reload the tables without the keyword.
            selectType = "999";
            // BeginInvoke on the delegate starts LoadTableType asynchronously on a pool thread,
            // and LoadTableType at once queues its work to the dispatcher. No callback or result
            // is used.
            ThreadTableType loadTableTypes = new ThreadTableType(LoadTableType);
            loadTableTypes.BeginInvoke(null, null);
        }

        /// <summary>
        /// 刷新按钮单击
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // The business date shown in the main window is taken from the local clock and stored
            // in Session.ServerDateTime before the reload.
            Session.ServerDateTime = DateTime.Now;
            _parentWins.businessDate.Text = Session.ServerDateTime.ToString("yyyy-MM-dd");
            // Reloads with the current kind, status, merge and transfer filters, but without any
            // keyword.
            LoadTable("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer);
        }

        /// <summary>
        /// 桌台JBtn单击
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void TableClick(object sender, EventArgs e)
        {
            // The details popup opens before the data arrives and is anchored to BottomNav;
            // GettableHouseInfo fills its contents inside the loading callback.
            PopupTableInfo.PlacementTarget = BottomNav;
            PopupTableInfo.IsOpen = true;
            Button tableButton = sender as Button;
            // The table name is found by element name from the clicked button, and the code comes
            // from its DataContext as set in SetTable.
            TextBlock txt = tableButton.FindName("tableName") as TextBlock;
            object tableCode = tableButton.DataContext;
            WaitingBox.Loading(_parentWins, () =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        StoreManagerService sManagerService = new StoreManagerService();
                        StoreBasicInfoResponseDto storeBasicDto = sManagerService.GetStoreBasicInfo(new StoreBasicInfoRequestDto()
                        {
                            StoreId=Session.StoreId,
                            Token=Session.Token
                        });
                        //获取当前房台的(详细信息/单据详情/组乐详情)
                        StoreTableInfoResponseDto resDto = GettableHouseInfo(tableCode.ToString(), txt.Text.ToString());
                        // On success GettableHouseInfo has already filled the popup, so only a
                        // failure is handled here, as a toast with the server message.
                        if (resDto.Status)
                        {
                        }
                        else
                        {
                            DialogUtil.Toast(_parentWins, resDto.Message);
                        }
                        _parentWins.Activate();
                    }
                    catch (Exception ex)
                    {
                        // Errors are only logged, and the popup stays open with whatever it last
                        // showed.
                        LogHelper.Error("请求房台信息", ex);
                    }
                }));
            }, "正在加载房台信息...");
        }
        /// <summary>
        /// 获取首面板右侧几个字段和底下仅有订单信息的
        /// </summary>
        private StoreTableInfoResponseDto GettableHouseInfo(string tableCode, string tableName)
        {
            // Fetches the table's details and bill for the logged-in staff member. On success it
            // replaces TableHouseInfo as a whole. The follow-up handlers all read that field, so
            // calling this method is how they see the server's latest state.
            StoreTableInfoResponseDto resDto = tableService.TableInfo(new StoreTableInfoRequestDto()
            {
                StoreId = Session.StoreId,
                TableCode = tableCode,
                Token = Session.Token,
                StaffCode = Session.StaffCode
            });
            if (resDto.Status)
            {
                // With no open bill, every field taken from the bill falls back to an empty string
                // or zero. Galleryful pairs guests with seats: 4 guests at a table of 8 gives
                // "4/8", and no bill gives "0/8".
                TableHouseInfo = new ViewModel.TableHouseInfo
                {
                    BillDetails = resDto.BillDetails,
                    BillNo = resDto.BillInfo == null ? "" : resDto.BillInfo.BillNo,
                    DateStart = resDto.BillInfo == null ? "" : resDto.BillInfo.DateStart.ToString("yyyy-MM-dd HH:mm:ss"),
                    Galleryful = resDto.BillInfo == null ? "0/" + resDto.TableNumber.ToString() : resDto.BillInfo.ManNumber + "/" + resDto.TableNumber,
                    IdentityName = resDto.BillInfo == null ? "" : resDto.BillInfo.IdentityName,
                    KindsName = tableCode,
                    TableCode = tableCode,
                    TableName = tableName,
                    TableStatus = resDto.TableStatus,
                    TotalFee = resDto.BillInfo == null ? 0 : resDto.BillInfo.TotalFee,
                    ManNumber = resDto.BillInfo == null ? 0 : resDto.BillInfo.ManNumber,
                    SysDesc = resDto.BillInfo == null ? "" : resDto.BillInfo.SysDesc,
                    BillInfo = resDto.BillInfo
                };
                // Bill detail paging restarts at page 1 on each load, showing at most the first 13
                // rows.
                PageIndex.Content = 1;
                gridTableInfo.DataContext = TableHouseInfo;
                #region 单据详情
                dgBillDetail.ItemsSource = TableHouseInfo.BillDetails.Skip(0).Take(PageSize_Dish).ToList();
                #endregion
                #region 显示隐藏按钮
                // The buttons stay clickable in every branch; only their colours or visibility
                // change here. The click handlers in this page repeat their own status checks.
                if (TableHouseInfo.TableStatus != HouseTableStatus.Checkout)
                {
                    btnClearTable.Foreground = new SolidColorBrush(Colors.White);
                    btnRepeatOrder.Foreground = new SolidColorBrush(Colors.White);
                }
                else
                {
                    btnClearTable.Foreground = new SolidColorBrush(Colors.Black);
                    // In Checkout state, the clear button is coloured for everyone, while repeat
                    // order is shown active only with the RepeatOrder permission.
                    if (Session.ValidPermissions(StoreStaffPerValues.RepeatOrder))
                        btnRepeatOrder.Foreground = new SolidColorBrush(Colors.Black);
                }
                if (TableHouseInfo.TableStatus != HouseTableStatus.InUse)
                {
                    btnTableMerge.Foreground = new SolidColorBrush(Colors.White);
                }
                else
                {
                    // Merge is shown active only for a table in use and only with the P00000007
                    // permission, the same check btnTableMerge_Click makes.
                    if (Session.ValidPermissions(StoreStaffPerValues.P00000007))
                        btnTableMerge.Foreground = new SolidColorBrush(Colors.Black);
                }
                // Reprinting and quantity editing apply to tables that hold a bill: in use,
                // renewed or checked out.
                if (!(TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew || TableHouseInfo.TableStatus == HouseTableStatus.Checkout))
                {
                    btnBillRetypeIt.Visibility = Visibility.Collapsed;
                    btnEditNumber.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btnBillRetypeIt.Visibility = Visibility.Visible;
                    if (Session.ValidPermissions(StoreStaffPerValues.EditNumber))
                        btnEditNumber.Visibility = Visibility.Visible;
                }
                // The colours of the edit-bill, refund, transfer and collection buttons follow the
                // InUse or Renew states. Each one is highlighted only when the staff member has
                // the matching permission.
                if (TableHouseInfo.TableStatus != HouseTableStatus.InUse && TableHouseInfo.TableStatus != HouseTableStatus.Renew)
                {
                    btnEditTableInfo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ababab"));
                    btnEditTableInfo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ButtonColorgray").ToString()));
                    btnRefundDish.Foreground = new SolidColorBrush(Colors.White);
                    btnTableTransfer.Foreground = new SolidColorBrush(Colors.White);
                    btnCollection.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ababab"));
                    btnCollection.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ButtonColorgray").ToString()));
                }
                else
                {
                    if (Session.ValidPermissions(StoreStaffPerValues.P00000011))
                    {
                        btnEditTableInfo.Foreground = new SolidColorBrush(Colors.White);
                        btnEditTableInfo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ButtonCancellColorOrange").ToString()));
                    }
                    if (Session.ValidPermissions(StoreStaffPerValues.RefundDish))
                        btnRefundDish.Foreground = new SolidColorBrush(Colors.Black);
                    if (Session.ValidPermissions(StoreStaffPerValues.P00000007))
                        btnTableTransfer.Foreground = new SolidColorBrush(Colors.Black);
                    if (Session.ValidPermissions(StoreStaffPerValues.P00000020))
                    {
                        btnCollection.Foreground = new SolidColorBrush(Colors.White);
                        btnCollection.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(this.FindResource("ButtonCancellColorOrange").ToString()));
                    }
                }
                #endregion
            }
            // Runs even when the request failed, in which case the totals reflect the previous
            // TableHouseInfo.
            SetCollectionContent();
            return resDto;
        }

        private void Row_Expanded(object sender, RoutedEventArgs e)
        {
            // The Expander sits inside a row template, so its row is found by walking up the
            // visual tree, and the row details follow the expander's state.
            var row = FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Visible;
        }
        private void Row_Collapsed(object sender, RoutedEventArgs e)
        {
            var row = FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Collapsed;
        }
        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Headers number rows from 1 within the current ItemsSource. Since dgBillDetail
            // receives a 13-row slice, the first row of the second page is numbered 1 as well.
            e.Row.Header = e.Row.GetIndex() + 1;
        }
        /// <summary>
        /// 查找DataGridRow控件;
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Starts from the child's parent, never the child itself, and recurses until it finds
            // a T; reaching the root returns null.
            var parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null) return null;
            var parent = parentObject as T;
            if (parent != null) return parent;
            else return FindVisualParent<T>(parentObject);
        }
        #region 房台菜品类型ComboBox
        /// <summary>
        /// 房台菜品类型ComboBox改变
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void TableTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null while ItemsSource is being replaced or when nothing is chosen;
            // those changes are ignored.
            if (TableTypeCombo.SelectedValue == null)
                return;
            string val = TableTypeCombo.SelectedValue.ToString();
            // Reselecting the current kind, including the 999 reset done by LoadTableType, does
            // not trigger a reload.
            if (val == selectType)
                return;
            if (val.Equals("999"))
            {
                selectType = "999";
            }
            else
            {
                selectType = val;
            }
            // The reload drops any search keyword but keeps the status, merge and transfer
            // filters.
            LoadTable("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer);
        }
        #endregion

        #region 底栏按钮功能
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // Most bottom-bar handlers close the details popup and put focus back in the search
            // box before their own work, so focus returns even when permission is denied.
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            if (!Session.ValidPermissions(StoreStaffPerValues.OrderQuery))
            {
                DialogUtil.Toast(_parentWins, "您暂无订单查询权限");
                return;
            }
            else
            {
                Views.OrderQueryWindow dg = new Views.OrderQueryWindow();
                dg.TableShowDinner = this;
                dg.ShowDialog(_parentWins);
            }
        }
        /// <summary>
        /// 会员管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMemberManage_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            if (!Session.ValidPermissions(StoreStaffPerValues.MemberManage))
            {
                DialogUtil.Toast(_parentWins, "您暂无会员管理权限");
                return;
            }
            else
            {
                Views.Member.MemberManageWindow dg = new Views.Member.MemberManageWindow();
                dg.ParentWindow = _parentWins;
                dg.ShowDialog(_parentWins);
            }   
        }
        /// <summary>
        /// 服务员业绩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStaffBusinessSummary_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            Views.StaffBusinessSummaryWindow dgWindow = new Views.StaffBusinessSummaryWindow();
            dgWindow.ParentWindows = _parentWins;
            // The summary window opens in dinner mode; no permission check is made here.
            dgWindow.BusinessModel = Utils.Enums.BusinessModel.Dinner;
            
            dgWindow.ShowDialog(_parentWins);
        }
        /// <summary>
        /// 快捷功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortcuts_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;

            // Setting IsOpen to false first makes the popup reopen at its target even if it was
            // already open.
            PopupShortcuts.PlacementTarget = btnShortcuts;
            PopupShortcuts.IsOpen = false;
            PopupShortcuts.IsOpen = true;
        }
        /// <summary>
        /// 更多功能   底部更多按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoreAndMore_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            PopupMoreAndMore.PlacementTarget = btnMoreAndMore;
            PopupMoreAndMore.IsOpen = false;
            PopupMoreAndMore.IsOpen = true;
        }
        /// <summary>
        /// 锁屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLockScreen_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();

            Views.LockScreenWindow dg = new Views.LockScreenWindow();
            dg.ShowDialog(_parentWins);
        }
        /// <summary>
        /// 沽清查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellOutQuery_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            Views.SellOutQuery sellOutQueryWindow = new Views.SellOutQuery();
            sellOutQueryWindow.ParentWindows = _parentWins;
            MainCartDishDinner dishPage = this._parentWins.FrameMainCartDish.Content as MainCartDishDinner;
            sellOutQueryWindow.OrderDishWin = dishPage;
            if ((bool)sellOutQueryWindow.ShowDialog(_parentWins))
            {
            }
        }
        /// <summary>
        /// 营业汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBusinessSummary_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            if (!Session.ValidPermissions(StoreStaffPerValues.QueryBusinessCollect))
            {
                DialogUtil.Toast(_parentWins, "您暂无查看营业汇总权限");
                return;
            }
            else
            {
                Views.BusinessSummaryWindow dgWindow = new Views.BusinessSummaryWindow();
                dgWindow.ParentWindows = _parentWins;
                dgWindow.BusinessModel = Utils.Enums.BusinessModel.Dinner;
                dgWindow.ShowDialog(_parentWins);
            }
        }
        /// <summary>
        /// 钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCashbox_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            DialogIcon ic = DialogIcon.None;
            if (DialogUtil.Confirm(_parentWins, "是否打开钱箱", "确认", ic))
            {
                PrintingService pss = new PrintingService();
                pss.Plugin(new StorePluginRequestDto()
                {
                    StoreId=Session.StoreId,
                    Token=Session.Token
                });
            }
        }
        /// <summary>
        /// 清除图片
        /// </summary> 
        private void btnClearImage_Click(object sender, RoutedEventArgs e)
        {
            PopupTableInfo.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            #region 清除菜品图片缓存
            // The entry assembly's directory is found by cutting its path at the last directory
            // separator; the dish image cache lives in Cache/Images/Dishs below it.
            string homePath = System.Reflection.Assembly.GetEntryAssembly().Location.Substring(0, System.Reflection.Assembly.GetEntryAssembly().Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            string imageDir = System.IO.Path.Combine(homePath, "Cache/Images/Dishs");
            if (Directory.Exists(imageDir))
            {
                try
                {
                    // Deletes the folder and everything in it; a failure is logged and reported
                    // with a toast.
                    System.IO.Directory.Delete(imageDir, true);
                }
                catch (Exception ex)
                {
                    LogHelper.Error("清除图片缓存", ex);
                    DialogUtil.Toast(_parentWins, "清除失败");
                }
            }
            // Success means the folder no longer exists. A cache that was never created also
            // reports success, and a failed delete that left the folder shows only the failure
            // toast.
            if (!Directory.Exists(imageDir))
            {
                PopupMoreAndMore.IsOpen = false;
                DialogUtil.Toast(_parentWins, "清除成功");
            } 
            #endregion
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the main window that hosts this page.
            _parentWins.Close();
        }

        /// <summary>
        /// 返回登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturnLogin_Click(object sender, RoutedEventArgs e)
        {
            SOLRITRA.Client.CY.Views.SwitchStaff sswindow = new SOLRITRA.Client.CY.Views.SwitchStaff();
            sswindow.ParentWindows = _parentWins;
            // Only a confirmed switch reloads staff permissions.
            if ((bool)sswindow.ShowDialog(_parentWins))
            {
                LoadStaffPermissions();
            }
        }
        #endregion
        #region 房台详情
        /// <summary>
        /// 单据详情上移 用于JumpPermission
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToUpMove_Click(object sender, RoutedEventArgs e)
        {
            // PageIndex holds the 1-based bill page. Going from page 3 back to page 2 shows
            // Skip(13).Take(13), rows 14 to 26.
            if (Convert.ToInt32(PageIndex.Content) != 1)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) - 1;
                dgBillDetail.ItemsSource = TableHouseInfo.BillDetails.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize_Dish).Take(PageSize_Dish).ToList();
            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有上一页了!");
            }
            _parentWins.Activate();
        }
        /// <summary>
        /// 单据详情下移 用于JumpPermission
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToDownMove_Click(object sender, RoutedEventArgs e)
        {
            // Moving down needs a non-zero page count in the Count label and a current page other
            // than that count. Count is read from the label, not computed from BillDetails here.
            if (Convert.ToInt32(PageIndex.Content) != Convert.ToInt32(Count.Content) && Convert.ToInt32(Count.Content) != 0)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) + 1;
                dgBillDetail.ItemsSource = TableHouseInfo.BillDetails.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize_Dish).Take(PageSize_Dish).ToList();
            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有下一页了!");
            }
            _parentWins.Activate();
        }
        /// <summary>
        /// 办理点餐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrderDish_Click(object sender, RoutedEventArgs e)
        {
            // The server decides whether the table must be opened first; the local details are not
            // consulted for that.
            StoreTableCheckResponseDto resDto = tableService.TableCheck(new StoreTableCheckRequestDto()
            {
                StoreId = Session.StoreId,
                TableCode = TableHouseInfo.TableCode,
                Token = Session.Token
            });
            if (resDto.Status)
            {
                // Only the code and name are copied here; the start time and guest count are added
                // below when no opening is needed.
                ViewModel.TableHouseInfo tableHouseInfo = new ViewModel.TableHouseInfo
                {
                    TableCode = TableHouseInfo.TableCode,
                    TableName = TableHouseInfo.TableName
                };
                // An unopened table goes through MainNumberWindow first; on success the in-use
                // counter goes up by one locally instead of the grid being reloaded.
                if (resDto.MustOpenTable)
                {
                    MainNumberWindow mainNumberWindow = new MainNumberWindow();
                    mainNumberWindow.ParentWindows = _parentWins;
                    mainNumberWindow.TableShow = this;
                    mainNumberWindow.TableHouseInfo = tableHouseInfo;
                    if (((bool)mainNumberWindow.ShowDialog(_parentWins)))
                    {
                        UseCount.Text = (Convert.ToInt32(UseCount.Text.ToString()) + 1).ToString();
                    }
                }
                else
                {
                    tableHouseInfo.DateStart = TableHouseInfo.DateStart;
                    tableHouseInfo.ManNumber = TableHouseInfo.ManNumber;
                    PopupTableInfo.IsOpen = false;
                    // Shows the dish cart frame and collapses the table grid frame to zero width;
                    // this page stays loaded.
                    _parentWins.FrameMainCartDish.Width = 1418; _parentWins.FrameTableShow.Width = 0;
                    // The cart page is created once and kept in the frame. Later orders reuse it,
                    // give it the new table and refresh it.
                    if (_parentWins.FrameMainCartDish.Content == null)
                    {
                        MainCartDishDinner openTableWindow = new MainCartDishDinner();
                        openTableWindow.ParentWindows = _parentWins;
                        openTableWindow.TableHouseInfo = tableHouseInfo;
                        _parentWins.seach.MainCartDishDinner = openTableWindow;
                        _parentWins.FrameMainCartDish.Content = openTableWindow;
                        _parentWins.seach.TitleMessage = "请输入菜品名称/编码";
                    }
                    else
                    {
                        MainCartDishDinner maincart = _parentWins.FrameMainCartDish.Content as MainCartDishDinner;
                        maincart.TableHouseInfo = tableHouseInfo;
                        maincart.RefreshPageAction();

                        // When the cart has sold-out dishes, its dish canvas is redrawn from index
                        // 0.
                        if (maincart.LstSellOut != null && maincart.LstSellOut.Count > 0)
                        {
                            maincart.GetCanvasDish(maincart.ViewModel.InnerDishViewModels, 0);
                        }
                        _parentWins.seach.TitleMessage = "请输入菜品名称/编码";
                    }
                }
            }
            else
            {
                // Code "101" gets a warning dialog that must be dismissed; any other failure gets
                // a two-second toast.
                if (resDto.Code == "101")
                    DialogUtil.ShowTips(_parentWins, resDto.Message, DialogIcon.Warning);
                else DialogUtil.Toast(_parentWins, resDto.Message, 2000);
                return;
            }
        }
        /// <summary>
        /// 清台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearTable_Click(object sender, RoutedEventArgs e)
        {

            // Only a checked-out table may be cleared; for other states the refusal names the
            // state's description.
            if (TableHouseInfo.TableStatus == HouseTableStatus.Checkout)
            {
                if (DialogUtil.Confirm(_parentWins, "确定是否清台", "确认", DialogIcon.None))
                {
                    StoreTableClearResponseDto resDto = tableService.TableClear(new StoreTableClearRequestDto()
                    {
                        StaffCode = Session.StaffCode,
                        StoreId = Session.StoreId,
                        TableCode = TableHouseInfo.TableCode,
                        Token = Session.Token
                    });
                    if (resDto.Status)
                    {
                        DialogUtil.Toast(_parentWins, "清台成功");
                        PopupTableInfo.IsOpen = false;
                        string key = "";
                        if (_parentWins != null)
                        {
                            // The current search text is read from the first TextBox inside the
                            // search control and then cleared. The reload uses it as the keyword
                            // together with the current filters.
                            key = helper.GetChildObjects<TextBox>(_parentWins.seach.TbxInput)[0].Text;
                            _parentWins.seach.TbxInput.Text = "";
                        }
                        LoadTable(key, selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer);
                    }
                    else
                    {
                        DialogUtil.Toast(_parentWins, "清台失败");
                    }
                }
            }
            else
            {
                DialogUtil.Toast(_parentWins, "房台状态" + TableHouseInfo.TableStatus.Description() + "不可清台");
            }
            _parentWins.Activate();
        }

        /// <summary>
        /// 单据信息更多按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTableInfoMoreAndMore_Click(object sender, RoutedEventArgs e)
        {
            // Acts as a toggle: a second click closes the menu.
            if (!PopupTableInfoMoreAndMore.IsOpen)
            {
                Button btn = sender as Button;
                PopupTableInfoMoreAndMore.PlacementTarget = btn;
                PopupTableInfoMoreAndMore.IsOpen = true;
            }
            else
            {
                PopupTableInfoMoreAndMore.IsOpen = false;
            }
            _parentWins.Activate();
        }
        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditTableInfo_Click(object sender, RoutedEventArgs e)
        {

            if (!Session.ValidPermissions(StoreStaffPerValues.P00000011))
            {
                DialogUtil.Toast(_parentWins, "您暂无修改订单信息权限");
            }
            else EditTableInfo();
        }
        /// <summary>
        /// Checks only the table state; the permission check is made in btnEditTableInfo_Click.
        /// </summary>
        public void EditTableInfo()
        {
            if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew)
            {
                // Keeps the details popup open underneath the edit dialog.
                PopupTableInfo.IsOpen = true;
                Views.DinnerBusiness.EditTableHouseInfoWindow editTableInfoWindow = new Views.DinnerBusiness.EditTableHouseInfoWindow(TableHouseInfo);
                editTableInfoWindow.ParentWindows = _parentWins;
                if ((bool)editTableInfoWindow.ShowDialog(_parentWins))
                {
                    DialogUtil.Toast(_parentWins, "修改成功");
                    // The detail reload must come before SetTableHouseTotalFee, which reads
                    // TotalFee from the refreshed TableHouseInfo to update the tile.
                    GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                    SetTableHouseTotalFee();
                }
            }
            else
            {
                DialogUtil.Toast(_parentWins, "房台状态已改变请刷新页面重试!");
                // This path returns without reactivating the main window.
                return;
            }
            _parentWins.Activate();
        }
        /// <summary>
        /// 锁台记录信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLockLogs_Click(object sender, RoutedEventArgs e)
        {
            LockLogs();
        }
        public void LockLogs()
        {
            // Lock logs are available for tables that hold a bill: in use, renewed or checked out.
            if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew || TableHouseInfo.TableStatus == HouseTableStatus.Checkout)
            {
                LockLogsInfoWindow lockLogerWindow = new LockLogsInfoWindow(TableHouseInfo);
                lockLogerWindow.ParentWindow = _parentWins;
                lockLogerWindow.ShowDialog(_parentWins);
            }
            else
            {
                DialogUtil.Toast(_parentWins, "房台状态已改变请刷新页面重试!");
                return;
            }
            _parentWins.Activate();
        }
        /// <summary>
        /// 续单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRepeatOrder_Click(object sender, RoutedEventArgs e)
        {
            if (!Session.ValidPermissions(StoreStaffPerValues.RepeatOrder))
            {
                DialogUtil.Toast(_parentWins, "您暂无续单权限");
                return;
            }
            else
            {
                if (TableHouseInfo.TableStatus == HouseTableStatus.Checkout)
                {

                    if (DialogUtil.Confirm(_parentWins, "确认续单", "确认", DialogIcon.None))
                    {
                        // Reopens the checked-out bill identified by BillNo on the same table.
                        StoreTableContinueResponseDto resDto = tableService.TableContinue(new StoreTableContinueRequestDto()
                        {
                            BillNo = TableHouseInfo.BillNo,
                            StaffCode = Session.StaffCode,
                            StoreId = Session.StoreId,
                            TableCode = TableHouseInfo.TableCode,
                            Token = Session.Token
                        });
                        if (resDto.Status)
                        {
                            DialogUtil.Toast(_parentWins, "续单成功");
                            // Refreshes the popup first and then repaints the tile from a separate
                            // server query, because the tile's colour follows the changed status.
                            GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                            RefreshTable(TableHouseInfo.TableCode);
                        }
                        else
                        {
                            DialogUtil.Toast(_parentWins, resDto.Message);
                        }
                    }
                }
                else
                {
                    //在前端进行限制,不允许使用续单功能
                    DialogUtil.Toast(_parentWins, "此房台暂不可续单");
                }
                _parentWins.Activate();
            }
        }
        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTableTransfer_Click(object sender, RoutedEventArgs e)
        {
            // Transfer and merge both require the P00000007 permission.
            if (!Session.ValidPermissions(StoreStaffPerValues.P00000007))
            {
                DialogUtil.Toast(_parentWins, "您暂无转台权限");
                return;
            }
            else
            {
                // Transfer opens the shared window with true and accepts tables in InUse or
                // Renew.
                if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew)
                {
                    Views.DinnerBusiness.TableTransferANDMergeWindow tableTransferWindow = new Views.DinnerBusiness.TableTransferANDMergeWindow(TableHouseInfo, true);
                    tableTransferWindow.ParentWindows = _parentWins;
                    if ((bool)tableTransferWindow.ShowDialog(_parentWins))
                    {
                        // The destination tile is repainted only when the dialog reports a table
                        // code, while the source tile always is. The popup then closes because its
                        // table has changed.
                        if (tableTransferWindow.NewTableCode != null && tableTransferWindow.NewTableCode != "")
                            RefreshTable(tableTransferWindow.NewTableCode);
                        RefreshTable(TableHouseInfo.TableCode);
                        PopupTableInfo.IsOpen = false;
                    }
                }
                _parentWins.Activate();
            }
        }
        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTableMerge_Click(object sender, RoutedEventArgs e)
        {
            if (!Session.ValidPermissions(StoreStaffPerValues.P00000007))
            {
                DialogUtil.Toast(_parentWins, "您暂无并台权限");
                return;
            }
            else
            {
                // Merge opens the shared window with false and is limited to InUse.
                if (TableHouseInfo.TableStatus == HouseTableStatus.InUse)
                {
                    Views.DinnerBusiness.TableTransferANDMergeWindow tableMergeWindow = new Views.DinnerBusiness.TableTransferANDMergeWindow(TableHouseInfo, false);
                    tableMergeWindow.ParentWindows = _parentWins;
                    if ((bool)tableMergeWindow.ShowDialog(_parentWins))
                    {
                        // As with transfer, the tile for the code the shared window reports and
                        // the source tile are both repainted.
                        if (tableMergeWindow.NewTableCode != null && tableMergeWindow.NewTableCode != "") RefreshTable(tableMergeWindow.NewTableCode);
                        RefreshTable(TableHouseInfo.TableCode);
                        PopupTableInfo.IsOpen = false;
                    }
                }
                _parentWins.Activate();
            }
        }
        #region 补打清单
        /// <summary>
        /// 补打清单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBillRetypeIt_Click(object sender, RoutedEventArgs e)
        {
            // The window is built before the status check but shown only for tables with a bill;
            // other states return without a message.
            BillRetypeItWindow billReprintWindow = new BillRetypeItWindow(TableHouseInfo);
            billReprintWindow.ParentWindows = _parentWins;
            if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew || TableHouseInfo.TableStatus == HouseTableStatus.Checkout)
            {
                if ((bool)billReprintWindow.ShowDialog(_parentWins))
                {
                    DialogUtil.Toast(_parentWins, "打印成功");
                }
            }
            _parentWins.Activate();

        }
        #endregion

        #region 退菜&修改数量
        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefundDish_Click(object sender, RoutedEventArgs e)
        {
            if (!Session.ValidPermissions(StoreStaffPerValues.RefundDish))
            {
                DialogUtil.Toast(_parentWins, "您暂无退菜权限");
                return;
            }
            if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew)
            {
                // selectEntity is read first, but the SelectedIndex check below stops the handler
                // before it is used when nothing is selected.
                UseTableBillDetailResponseDto selectEntity = this.dgBillDetail.SelectedItem as UseTableBillDetailResponseDto;
                if (dgBillDetail.SelectedIndex == -1)
                {
                    DialogUtil.Toast(_parentWins, "请选择一条数据");
                    return;
                }
                // Dishes in Refunds or RefundsGive state cannot be returned.
                if (selectEntity.OperType == SOLRITRA.Utils.Enums.DetailOperType.Refunds || selectEntity.OperType == SOLRITRA.Utils.Enums.DetailOperType.RefundsGive)
                {
                    DialogUtil.Toast(_parentWins, "此菜品为" + selectEntity.OperType.Description() + "不可退菜");
                    return;
                }
                #region 退菜数量校验
                // A quantity of exactly one is refunded straight after confirmation by sending the
                // detail code with 1. Any other quantity, such as 2 or 0.5, opens RefundDishWindow
                // to choose how much.
                if (selectEntity.Number == decimal.One)
                {
                    if (DialogUtil.Confirm(_parentWins, "确认退菜", "确认", DialogIcon.None))
                    {
                        OrderManagerService orderManagerService = new OrderManagerService();
                        List<KeyValueOptionDto<string, decimal>> lstDish = new List<KeyValueOptionDto<string, decimal>>();
                        lstDish.Add(new KeyValueOptionDto<string, decimal>()
                        {
                            Key = selectEntity.DetailCode,
                            Value = decimal.One
                        });
                        StoreDinnerRetireResponseDto selectDishNumResDto = orderManagerService.DinnerRetire(new StoreDinnerRetireRequestDto()
                        {
                            BillNo = selectEntity.BillNo,
                            StaffCode = Session.StaffCode,
                            StoreId = Session.StoreId,
                            TableCode = TableHouseInfo.TableCode,
                            Token = Session.Token,
                            DishList = lstDish
                        });
                        if (selectDishNumResDto.Status)
                        {
                            DialogUtil.Toast(_parentWins, "退菜成功");
                            // As elsewhere, the detail reload comes before the tile fee update, so
                            // the tile shows the new total.
                            GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                            SetTableHouseTotalFee();
                        }
                    }
                }
                else
                {
                    RefundDishWindow refundDishWindow = new RefundDishWindow();
                    refundDishWindow.ParentWindows = _parentWins;
                    refundDishWindow.TableHouseInfo = TableHouseInfo;
                    refundDishWindow.UseTableBillDetail = selectEntity;
                    if ((bool)refundDishWindow.ShowDialog(_parentWins))
                    {
                        DialogUtil.Toast(_parentWins, "退菜成功");
                        GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                        SetTableHouseTotalFee();
                    }
                }
                #endregion
            }
            _parentWins.Activate();
        }

        /// <summary>
        /// 修改数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditNumber_Click(object sender, RoutedEventArgs e)
        {
            if (!Session.ValidPermissions(StoreStaffPerValues.EditNumber))
            {
                DialogUtil.Toast(_parentWins, "您暂无修改菜品数量权限");
                return;
            }
            else
            {
                // Unlike refunds, quantity edits are also allowed on a checked-out table.
                if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew || TableHouseInfo.TableStatus == HouseTableStatus.Checkout)
                {
                    UseTableBillDetailResponseDto selectEntity = this.dgBillDetail.SelectedItem as UseTableBillDetailResponseDto;
                    if (dgBillDetail.SelectedIndex == -1)
                    {
                        DialogUtil.Toast(_parentWins, "请选择一条数据");
                        return;
                    }
                    Views.DinnerBusiness.EditDishNumberWindow editDishNumberWindow = new Views.DinnerBusiness.EditDishNumberWindow();
                    editDishNumberWindow.ParentWindows = _parentWins;
                    editDishNumberWindow.TableHouseInfo = TableHouseInfo;
                    editDishNumberWindow.UseTableBillDetail = selectEntity;
                    if ((bool)editDishNumberWindow.ShowDialog(_parentWins))
                    {
                        DialogUtil.Toast(_parentWins, "修改菜品数量成功");
                        GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                        SetTableHouseTotalFee();
                    }
                }
                _parentWins.Activate();

            }
        }
        #endregion

        #region 结账
        /// <summary>
        /// 点击结账
        /// </summary>
        private void btnAccount_Click(object sender, RoutedEventArgs e)
        {
            Account();
        }
        public void Account()
        {
            // Permission is checked first; table states other than InUse or Renew then end without
            // a message.
            if (!Session.ValidPermissions(StoreStaffPerValues.P00000020))
            {
                DialogUtil.Toast(_parentWins, "您暂无结账权限");
                return;
            }
            if (TableHouseInfo.TableStatus == HouseTableStatus.InUse || TableHouseInfo.TableStatus == HouseTableStatus.Renew)
            {
                // The checkout window receives the table code, the bill number and a callback that
                // reloads the details, repaints the tile and raises the in-use counter by one.
                // When or whether the callback runs is decided by the window.
                SOLRITRA.Client.CY.Views.DinnerBusiness.DinnerCheckoutWindow dinnerCheckout = new Views.DinnerBusiness.DinnerCheckoutWindow(TableHouseInfo.TableCode, TableHouseInfo.BillNo, new Action(() =>
                {
                    GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                    RefreshTable(TableHouseInfo.TableCode);
                    UseCount.Text = (Convert.ToInt32(UseCount.Text.ToString()) + 1).ToString();
                }));
                // The dialog result is read with Value, so the window must return true or false.
                // On true, the details and the tile are reloaded and the in-use counter drops by
                // one locally.
                if (dinnerCheckout.ShowDialog(_parentWins).Value)
                {
                    GettableHouseInfo(TableHouseInfo.TableCode, TableHouseInfo.TableName);
                    RefreshTable(TableHouseInfo.TableCode);
                    UseCount.Text = (Convert.ToInt32(UseCount.Text.ToString()) - 1).ToString();
                }
            }
        }
        #endregion
        #region 推菜精灵&推菜单
        /// <summary>
        /// 推菜精灵
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPushFood_Click(object sender, RoutedEventArgs e)
        {
            DialogUtil.Toast(_parentWins, "暂未实现");
        }
        private void btnPushBil_Click(object sender, RoutedEventArgs e)
        {
            DialogUtil.Toast(_parentWins, "暂未实现");
        }
        #endregion


        private void btnClosePopup_Click(object sender, RoutedEventArgs e)
        {
            // Replaces TableHouseInfo with an empty instance, so any handler run after closing
            // works on blank data until a tile is clicked again.
            PopupTableInfo.IsOpen = false;
            TableHouseInfo = new ViewModel.TableHouseInfo();
            PageIndex.Content = 1;
            gridTableInfo.DataContext = TableHouseInfo;
            dgBillDetail.ItemsSource = null;
        }
        #region 合计信息
        /// <summary>
        /// 合计信息
        /// </summary>
        private void SetCollectionContent()
        {
            // Sums Number over every bill line, not only the visible page: lines of 2, 1 and 0.5
            // give "3.5份". The total fee is also sent to the customer display.
            DishNum.Text = TableHouseInfo.BillDetails.Sum(x => x.Number) + "份";
            DishTotalFee.Text = "￥" + TableHouseInfo.TotalFee;
            //客显
            CustomerDisplayService.Display(CustomerDisplayType.TotalFee, TableHouseInfo.TotalFee);
        }
        #endregion

        private void SetTableHouseTotalFee(string tableCode = "")
        {
            // An empty code means the table currently held in TableHouseInfo.
            if (tableCode == "")
                tableCode = TableHouseInfo.TableCode;
            // Only the tile's fee text changes, and the tile must be on the current page to be
            // found.
            TableItem item = helper.GetChildObject<TableItem>("Item" + tableCode, Container);
            item.txtTotalFee.Text = TableHouseInfo.TotalFee + "元";
        }

        private void btnClearTableAll_Click(object sender, RoutedEventArgs e)
        {
            ClearTableAll();
        }
        public void ClearTableAll()
        {
            // Closes the details popup before asking, since the operation affects every table.
            PopupTableInfo.IsOpen = false;
            if (DialogUtil.Confirm(_parentWins, "确认是否对全部清台操作", "确认", DialogIcon.None))
            {
                StoreTableClearAllResponseDto resDto = tableService.TableClearAll(new StoreTableClearAllRequestDto()
                {
                    StaffCode = Session.StaffCode,
                    StoreId = Session.StoreId,
                    Token = Session.Token
                });
                if (resDto.Status)
                {
                    // The toast reports how many tables the server cleared; the grid then reloads
                    // with the current filters and no keyword.
                    DialogUtil.Toast(_parentWins, "成功清台" + resDto.Size + "房台", 1000);
                    LoadTable("", selectType.Equals("999") ? "" : selectType, selectStatus, isMerge, isTransfer);
                }
                else
                {
                    DialogUtil.Toast(_parentWins, "清台失败");
                }
            }
            _parentWins.Activate();
        }


        #region 房台上下页切换
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToUpPage_Click(object sender, RoutedEventArgs e)
        {
            ToUpPage();
        }
        public void ToUpPage()
        {
            // pageIndex is the checked button's 1-based label, pageCount comes from its
            // DataContext as set in SetPageCode, and position is the checked button's 1-based
            // slot.
            int pageIndex = 0;//索引
            int pageCount = 0;//总页数
            int position = 0;//选中按钮位置
            foreach (var item in PageIndexPanel.Children)
            {
                position++;
                RadioButton rbt = item as RadioButton;
                if (rbt.IsChecked == true)
                {
                    pageIndex = Convert.ToInt32(rbt.Content);
                    pageCount = Convert.ToInt32(rbt.DataContext);
                    break;
                }
            }
            // Slides the five-button window left when the fifth slot is checked and the page is
            // above 5, or when the first slot is checked and the page is above 1. Every label drops
            // by one, so the checked slot stays checked but now reads the new, lower page. For
            // example, on page 7 the labels 3..7 become 2..6, and SetTable(5) below shows page 6.
            bool shifted = (position == 5 && pageIndex > 5) || (position == 1 && pageIndex > 1);
            if (shifted)
            {
                foreach (var item in PageIndexPanel.Children)
                {
                    RadioButton rbt = item as RadioButton;
                    rbt.Content = Convert.ToInt32(rbt.Content) - 1;
                }
            }
            // Page 1 has nothing before it. The labels cannot have shifted here, because both
            // shift conditions need a page above 1.
            if (pageIndex == 1)
            {
                DialogUtil.Toast(_parentWins, "没有上一页了!");
            }
            else
            {
                // When the window did not slide, the previous page's button is one slot to the
                // left, child position-2.
                if (!shifted && pageIndex != 0)
                    ((PageIndexPanel.Children[position - 2] as RadioButton)).IsChecked = true;
                // Going back from page 6 lands on page 5, and the left marker is hidden at that
                // point.
                if (pageIndex == 6)
                    MoreLeft.Visibility = Visibility.Collapsed;
                // Moving back from any page above 5 means a later page exists, so the right marker
                // is shown.
                if (pageIndex > 5 && pageIndex <= pageCount)
                    MoreRight.Visibility = Visibility.Visible;
                // The new page is pageIndex-1 in 1-based terms, so its zero-based index is
                // pageIndex-2. From page 4 this draws page 3, tiles 145 to 216.
                SetTable(pageIndex - 2);
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToDownPage_Click(object sender, RoutedEventArgs e)
        {
            ToDownPage();
        }
        public void ToDownPage()
        {
            int pageIndex = 0;//索引
            int pageCount = 0;//总页数
            int position = 0;//选中按钮位置
            foreach (var item in PageIndexPanel.Children)
            {
                position++;
                RadioButton rbt = item as RadioButton;
                if (rbt.IsChecked == true)
                {
                    pageIndex = Convert.ToInt32(rbt.Content);
                    pageCount = Convert.ToInt32(rbt.DataContext);
                    break;
                }
            }
            // When the fifth slot is checked and a later page exists, every label rises by one and
            // the left marker appears. Slot five stays checked and now names the next page, so
            // labels 1..5 on page 5 become 2..6.
            if (position == 5 && pageIndex < pageCount)
            {
                MoreLeft.Visibility = Visibility.Visible;
                foreach (var item in PageIndexPanel.Children)
                {
                    RadioButton rbt = item as RadioButton;
                    rbt.Content = Convert.ToInt32(rbt.Content) + 1;
                }
            }
            // On the last page only the toast is shown. The labels were not shifted, because the
            // condition above needs a page below pageCount.
            if (pageIndex == pageCount)
            {
                DialogUtil.Toast(_parentWins, "没有下一页了!");
            }
            else
            {
                // Outside the fifth slot, the next page's button is child position, the slot to
                // the right of the checked one.
                if (position != 5)
                    ((PageIndexPanel.Children[position] as RadioButton)).IsChecked = true;
                // Reaching the last page hides the right marker.
                if (pageIndex + 1 == pageCount)
                    MoreRight.Visibility = Visibility.Collapsed;
                // pageIndex is the current 1-based page, which is also the zero-based index of the
                // next page. From page 2 this draws tiles 145 to 216.
                SetTable(pageIndex);
            }
        }

        /// <summary>
        /// 翻页按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNavigateToPage(object sender, RoutedEventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            int pageIndex = Convert.ToInt32(rbt.Content);
            // Button labels are 1-based while SetTable takes a zero-based index; choosing the
            // button labelled 1 also rebuilds the buttons.
            SetTable(pageIndex - 1);
        }
        /// <summary>
        /// 设置房台的页码
        /// </summary>
        public void SetPageCode(bool isRefreshRbtn = false)
        {
            // pageCount is a ceiling division: 150 tables give 2 full pages plus 1 for the 6 left
            // over, so 3 pages; 144 give exactly 2; no tables give 0 and no buttons.
            int pageCount = 0;
            if (LstTableHouse != null)
            {
                if (LstTableHouse.Count() % PageSize_Table > 0)
                {
                    pageCount = LstTableHouse.Count() / PageSize_Table + 1;
                }
                else pageCount = LstTableHouse.Count() / PageSize_Table;
            }
            if (isRefreshRbtn)
            {
                PageIndexPanel.Children.Clear();
                for (int i = 0; i < pageCount; i++)
                {
                    RadioButton rbt = new RadioButton();
                    rbt.Content = i + 1;
                    // Each button stores the total page count, so the up and down handlers can
                    // read it from whichever button is checked.
                    rbt.DataContext = pageCount;
                    // A shared group name makes the buttons mutually exclusive, which the up and
                    // down handlers rely on to find a single checked button.
                    rbt.GroupName = "PageDish";
                    rbt.Click += btnNavigateToPage;
                    rbt.Style = this.FindResource("PageIndex") as Style;
                    if (i == 0) rbt.IsChecked = true;
                    PageIndexPanel.Children.Add(rbt);
                    if (i == 4)
                    {
                        MoreRight.Visibility = Visibility.Visible;
                        break;
                    }
                }
            }
        }
        #endregion

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            LoadStaffPermissions();

        }
        private void LoadStaffPermissions()
        {
        }
        #endregion

        public delegate void ThreadRefreshPage();
        private delegate void ThreadTable(string key, string codes, HouseTableStatus? status, bool isMerge, bool Transfer);
        /// <summary>
        /// Matches LoadTableType, so Action can start it asynchronously.
        /// </summary>
        private delegate void ThreadTableType();
    }
}
