/*
 * Lets staff choose a target table and then either transfers the current table to it or merges the
 * two through TableService. The constructor fixes the mode and loads the table kinds into
 * lBox_SecondKinds. The tab and kind handlers call GetTableList, which asks the server for tables
 * of the status the mode needs, drops the source table, and keeps the rest in LstPageTable for
 * client-side paging through the PageIndex and Count labels. The first tab takes the target from a
 * radio button in lstTableHouse, and the second takes a typed code, which btnCheck_Click can look
 * up in LstHouseTable. On success NewTableCode is set and DialogResult becomes true. Result toasts
 * and the virtual keyboard go through ParentWindows, so that property must be set before the
 * window is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// TableTransferANDMergeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TableTransferANDMergeWindow : Window
    {
        #region 全局变量

        /// <summary>
        /// 父窗体
        /// </summary>
        private MainWindows _parentWins;

        #endregion

        #region 自定义属性
        /// <summary>
        /// 父窗体（桌台列表）
        /// </summary>
        public MainWindows ParentWindows
        {
            get
            {
                return _parentWins;
            }
            set { _parentWins = value; }
        }
        /// <summary>
        /// 目标桌台
        /// </summary>
        public string NewTableCode { get; set; }
        /// <summary>
        /// 是否为转台,默认转台
        /// </summary>
        private bool IsTransfer { get; set; }

        /// <summary>
        /// 当前桌台模型
        /// </summary>
        private TableHouseInfo TableHouseInfo { get; set; }
        /// <summary>
        /// 桌台列表
        /// </summary>
        private List<StoreHouseTableResponseSingleDto> LstHouseTable { get; set; }
        /// <summary>
        /// 当前分页桌台列表
        /// </summary>
        private List<StoreHouseTableResponseSingleDto> LstPageTable { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="tableInfo"></param>
        public TableTransferANDMergeWindow(TableHouseInfo tableInfo,bool isTransfer=true)
        {
            InitializeComponent();
            TableHouseInfo = tableInfo;
            IsTransfer = isTransfer;
            // Only merge mode relabels the title and the confirm button.
            if (!isTransfer)
            {
                txt_Title.Content = "并台";
                btnComfirm.Content = "并台";
            }
           
            // tableInfo must not be null, because its name and code are read here and in every
            // later query and request.
            txtSourceTable.Text = "当前房台:" + TableHouseInfo.TableName + "-" + TableHouseInfo.TableCode;


            // The constructor loads only the kinds. The table list is loaded later by the tab and
            // kind selection handlers.
            GetTableKinds();//获得该门店桌台类型
        }
        #endregion

        #region 初始化控件
        /// <summary>
        /// 控件操作类
        /// </summary>
        private ControlsHelper controlsHelper = new ControlsHelper();
        /// <summary>
        /// 桌台服务
        /// </summary>
        private TableService service = new TableService();
        /// <summary>
        /// 每页大小
        /// </summary>
        private int PageSize = 32;
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 获取二级菜单
        /// </summary>
        private void GetTableKinds()
        {
            // A local TableService is used here rather than the service field. Data must be
            // non-null, because an entry is appended to it unchecked.
            TableService service = new TableService();
            StoreHouseKindsRequestDto request = new StoreHouseKindsRequestDto() { StoreId = Session.StoreId, Token = Session.Token };
            StoreHouseKindsResponseDto kindsList = service.GetHouseKinds(request);
            // The 全部 entry sets no KindsCode. Selecting it therefore passes an unset code to
            // GetTableList, which then queries every kind and also replaces LstHouseTable. If the
            // code stays null, OrderBy sorts this entry first.
            kindsList.Data.Add(new StoreHouseKindsResponseSingleDto { KindsName="全部"});
            lBox_SecondKinds.ItemsSource = kindsList.Data.OrderBy(x => x.KindsCode);
        }        

        /// <summary>
        /// 获取桌台信息列表
        /// </summary>
        private void GetTableList(string kindsCode = "")
        {
            // The text in search_KeyWord is sent as a server-side keyword filter together with the
            // kind.
            string keyWord = search_KeyWord.TbxInput.Text;
            TableService service = new TableService();
            StoreHouseTablesRequestDto request = new StoreHouseTablesRequestDto() { StoreId = Session.StoreId, Token = Session.Token };
            request.KindsCode = kindsCode;
            request.Keyword = keyWord;
            // Transfer targets are requested as empty tables and merge targets as in-use tables,
            // so the list already fits the mode.
            request.TableStatus= IsTransfer?HouseTableStatus.Empty:HouseTableStatus.InUse;
            StoreHouseTablesResponseDto result = service.GetHouseTables(request);
            // Every reload restarts paging at page 1.
            PageIndex.Content = 1;
            if (result.Status)
            {
                txtMessage.Visibility = Visibility.Hidden;
                
                // Only the first page is bound here; the page buttons slice LstPageTable instead.
                // The source table is never offered as a target.
                LstPageTable = result.Data.Where(x => x.TableCode != TableHouseInfo.TableCode).ToList();
                lstTableHouse.ItemsSource = LstPageTable.Take(PageSize);
                // Count is the ceiling of the row count over PageSize. For example, 65 rows give
                // 65/32 = 2 with remainder 1, so 3 pages, while 64 rows give exactly 2.
                if (result.Data.Count()%PageSize>0)
                {
                    Count.Content = result.Data.Count() / PageSize+1;
                }
                else
                    Count.Content = result.Data.Count() / PageSize; 
            }
            else
            {
                // When the query fails, the list is emptied and Count is set to 0, which the
                // next-page button treats as having no pages.
                txtMessage.Visibility = Visibility.Visible;
                lstTableHouse.ItemsSource = null;
                Count.Content = 0;
            }
            // LstHouseTable is replaced only on an unfiltered load. The code check
            // therefore works on the full list from the last such load, not on a single kind.
            if (kindsCode == null || kindsCode == "")
                LstHouseTable = result.Data.Where(x => x.TableCode != TableHouseInfo.TableCode).ToList(); 
        }


        /// <summary>
        /// 确认转台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {            

            #region 检验
            string newTableCode = "";
            // Tab 0 reads the target from the checked radio button, using the txtTableCode
            // TextBlock inside it. Any other tab sends the raw search text as typed, without
            // looking it up in LstHouseTable.
            if (tabSelectTable.SelectedIndex == 0)
            {
                List<RadioButton> rbs = controlsHelper.GetChildObjects<RadioButton>(lstTableHouse);
                foreach (RadioButton rd in rbs)
                {
                    if (rd.IsChecked.Value)
                    {
                        // If several buttons were checked, the last one visited would overwrite
                        // newTableCode.
                        TextBlock ls = controlsHelper.GetChildObjects<TextBlock>("txtTableCode", rd);
                        newTableCode = ls.Text;
                    }
                }
                if (newTableCode == null || newTableCode == "")
                {
                    DialogUtil.Toast(this, "请选择目标桌台", 1500);
                    return;
                }

            }
            else
            {
                newTableCode = search_KeyWord.TbxInput.Text;
                if (newTableCode == null || newTableCode == "")
                {
                    DialogUtil.Toast(this, "请输入目标桌台", 1500);
                    return;
                }
            }
            #endregion


            #region 转台/并台
            // The transfer and merge branches fill identical request fields. They differ only in
            // the service call and the success text.
            if (IsTransfer)
            {
                StoreTableTransferRequestDto request = new StoreTableTransferRequestDto() { StoreId = Session.StoreId, Token = Session.Token };
                request.NewTableCode = newTableCode;
                request.OldTableCode = TableHouseInfo.TableCode;
                request.StaffCode = Session.StaffCode;
                StoreTableTransferResponseDto result = service.TableTransfer(request);

                if (result.Status)
                {
                    DialogUtil.Toast(_parentWins, "转台成功", 2000);
                    this.DialogResult = true;
                    // NewTableCode is what the caller reads after a true DialogResult. It is set
                    // only on success.
                    NewTableCode = newTableCode;
                }
                else
                {
                    // On failure DialogResult stays unset, so the window remains open with the
                    // server's message and another table can be picked.
                    DialogUtil.Toast(_parentWins, result.Message, 2000);
                }
            }
            else
            {
                StoreTableMergeRequestDto request = new StoreTableMergeRequestDto() { StoreId = Session.StoreId, Token = Session.Token };
                request.NewTableCode = newTableCode;
                request.OldTableCode = TableHouseInfo.TableCode;
                request.StaffCode = Session.StaffCode;
                StoreTableMergeResponseDto result = service.TableMerge(request);

                if (result.Status)
                {
                    DialogUtil.Toast(_parentWins, "并台成功", 2000);
                    this.DialogResult = true;
                    NewTableCode = newTableCode;
                }
                else
                {
                    DialogUtil.Toast(_parentWins, result.Message, 2000);
                }
            }
            #endregion
        }

        /// <summary>
        /// 小键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void search_KeyWord_BtnKeyboardClicked(object sender, RoutedEventArgs e)
        {
            string keyWord = search_KeyWord.TbxInput.Text;
            search_KeyWord.TbxInput.Focus();

            // The HasVirtualKeyboard flag lives on the parent and is shared with other windows
            // such as the remark dialog. This toggle therefore follows whatever state the last
            // window left.
            if (_parentWins.HasVirtualKeyboard)
            {
                _parentWins.PopupVirtualKeyboard.IsOpen = false;
            }
            else
            {
                _parentWins.PopupVirtualKeyboard.VerticalOffset = -10;
                // The popup is anchored to the whole search control, not to its inner text box.
                _parentWins.PopupVirtualKeyboard.PlacementTarget = search_KeyWord;
                _parentWins.PopupVirtualKeyboard.IsOpen = true;
            }
            _parentWins.HasVirtualKeyboard = !_parentWins.HasVirtualKeyboard;
        }



        #endregion

        #region 一级菜单切换
        /// <summary>
        /// 一级菜单切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TableTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change reloads all kinds, regardless of which item was chosen.
            GetTableList("");
        }
        #endregion


        #region 搜索

        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            search_KeyWord.TbxInput.Focus();
            string keyWord = search_KeyWord.TbxInput.Text;
            if (keyWord == null || keyWord == "")
            {
                // An empty code only shows a 500 ms toast and leaves the previous check result on
                // screen.
                DialogUtil.Toast(this, "请输入房台编码", 500);
                return;
            }
            // The stored code must equal the lowercased input. For example, typing A01 matches a
            // stored a01 but not a stored A01. LstHouseTable holds tables from the last unfiltered
            // load only.
            var result = LstHouseTable.Where(x => x.TableCode == keyWord.ToLower()).ToList();
            if (result == null)
                txtCheckResult.Text = "请输入正确的房台编码";
            else if (result.FirstOrDefault() != null)
                txtCheckResult.Text = "目标房台[" + result.First().TableName + "-" + result.First().TableCode + "]";
            else
                txtCheckResult.Text = "请输入正确的房台编码";
            // The result line stays visible until the tab is switched again. Switching to the
            // second tab collapses it.
            txtCheckResult.Visibility = Visibility.Visible;

        }
        #endregion

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from inner selectors such as the list boxes.
            // Checking e.Source keeps those events from triggering a reload or clearing the search
            // box.
            if (e.Source is TabControl)
            {
                if (tabSelectTable.SelectedIndex == 0)
                {
                    // The typed code is cleared before reloading, so GetTableList queries with no
                    // keyword.
                    search_KeyWord.TbxInput.Text = "";
                    GetTableList("");
                }
                else
                {
                    txtCheckResult.Visibility = Visibility.Collapsed;
                    search_KeyWord.TbxInput.Text = "";
                }

            }
        }

        #region 分类左移右移功能

        private void btnToLeft_Click(object sender, RoutedEventArgs e)
        {
            List<ScrollViewer> scrollViewers = new List<ScrollViewer>();
            scrollViewers = controlsHelper.GetChildObjects<ScrollViewer>(lBox_SecondKinds);
            // The first ScrollViewer found under lBox_SecondKinds is taken as the one that scrolls
            // the kind row. PageLeft moves it by one viewport width.
            scrollViewers[0].PageLeft();
        }

        private void btnToRight_Click(object sender, RoutedEventArgs e)
        {
            List<ScrollViewer> scrollViewers = new List<ScrollViewer>();
            scrollViewers = controlsHelper.GetChildObjects<ScrollViewer>(lBox_SecondKinds);
            scrollViewers[0].PageRight();
        }

        /// <summary>
        /// Returns true only when the horizontal offset plus the viewport width exactly equals the
        /// panel width. For example, offset 200 and viewport 300 against a 500-wide panel give
        /// true. Because doubles are compared exactly, any fractional difference gives false.
        /// </summary>
        private bool GetIsBottom(ScrollViewer scr, StackPanel panel)
        {
            double scrHorizontalOffset = scr.HorizontalOffset;
            double widthScr = scr.ViewportWidth;
            double panelActualWidth = panel.ActualWidth;
            if (scrHorizontalOffset + widthScr == panelActualWidth)
            {
                return true;
            }
            return false;
        }


        private void btnToUpMove_Click(object sender, RoutedEventArgs e)
        {
            // The page number lives in label Content and is converted back with Convert.ToInt32
            // each time. Page n shows items (n-1)*32 through n*32-1 of LstPageTable, so going back
            // to page 2 skips 32 items and takes 32.
            if (Convert.ToInt32(PageIndex.Content) != 1)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) - 1;
                lstTableHouse.ItemsSource = LstPageTable.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize).Take(PageSize);
            }
            else
            {
                DialogUtil.Toast(_parentWins,"没有上一页了!",500);
            }
        }

        private void btnToDownMove_Click(object sender, RoutedEventArgs e)
        {
            // Moving forward needs a nonzero page count and a current page other than the last. A
            // zero Count means the last load failed.
            if (Convert.ToInt32(PageIndex.Content) != Convert.ToInt32(Count.Content) && Convert.ToInt32(Count.Content)!=0)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) + 1;
                lstTableHouse.ItemsSource = LstPageTable.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize).Take(PageSize);
            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有下一页了!", 500);
            }
        }
        #endregion


        #region 二级菜单按钮事件
        /// <summary>
        /// Every checked button triggers a reload with its kind's code, so a single checked kind
        /// causes exactly one query.
        /// </summary>
        private void btnKindsCheck_Click(object sender, RoutedEventArgs e)
        {
            List<RadioButton> radioButtons = controlsHelper.GetChildObjects<RadioButton>(lBox_SecondKinds);
            foreach (RadioButton radioButton in radioButtons)
            {
                if (radioButton.IsChecked.Value)
                {
                    // DataContext must be a kinds DTO; otherwise kindinfo is null and reading
                    // KindsCode throws.
                    StoreHouseKindsResponseSingleDto kindinfo = radioButton.DataContext as StoreHouseKindsResponseSingleDto;
                    GetTableList(kindinfo.KindsCode);
                }
            }
        }
        #endregion
    }
}
