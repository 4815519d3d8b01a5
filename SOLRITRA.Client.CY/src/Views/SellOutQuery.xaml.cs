/*
 * Shows the dishes that are sold out or under a quantity limit in a window with two tabs, nine
 * rows per page, and lets the user clear or edit each row's setting. LoadSellOutDish fetches the
 * current tab's rows through DishOption, sorts them by Code and pages them. It runs when the tab
 * changes, after any successful change, and whenever the static Menu.SendmessageSellOut event
 * fires. The paging buttons re-slice the cached lists lst1 and lst2, using the PageIndex and Count
 * labels as the shared page state. A successful clear or edit reloads the grid and sets IsHandle,
 * and a clear can also push the dish back into the ordering window's view model.
 */
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Tools;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Utils;
using SOLRITRA.Client.DtoModel.Response;
using System.Windows.Threading;
using System.Threading;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using OrderItemType = SOLRITRA.Client.DtoModel.ViewModel.OrderItemType;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// SellOutQuery.xaml 的交互逻辑
    /// </summary>

    public partial class SellOutQuery : Window
    {

        /// <summary>
        /// 赋值父窗口，一般设计为主窗口
        /// </summary>
        private MainWindows _parentWins;
        /// <summary>
        /// Owner window for the error dialogs and toasts, and the owner passed when the quantity
        /// window is shown modally.
        /// </summary>
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }


        SOLRITRA.Client.CY.Pages.MainCartDishDinner _orderDishWin;
        /// <summary>
        /// When this is set and has a ViewModel, each successful clear refreshes the dish in the
        /// ordering page and appends it to that page's LstSellOut.
        /// </summary>
        public SOLRITRA.Client.CY.Pages.MainCartDishDinner OrderDishWin
        {
            get { return _orderDishWin; }
            set { _orderDishWin = value; }
        }


        public Decimal SellOutNum { get; set; }

        private DishOption helper = new DishOption();

        private ControlsHelper ctHelprt = new ControlsHelper();

        private SellOutService sellOutService = new SellOutService();

        /// <summary>
        /// Set only after a successful sold-out cancel, not after a limit is removed.
        /// </summary>
        public Boolean IsClearSellOut = false; // 是否清除沽清


        /// <summary>
        /// Rows of the first tab (Data1 of a SellOut query); the paging handlers slice this list
        /// without calling the server.
        /// </summary>
        private List<SellOutTableResponseSingleDto> lst1 = new List<SellOutTableResponseSingleDto>();

        /// <summary>
        /// Rows of the second tab (Data2 of a SellNumGreaterZero query).
        /// </summary>
        private List<SellOutTableResponseSingleDto> lst2 = new List<SellOutTableResponseSingleDto>();

        /// <summary>
        /// Set after any successful clear or quantity change, so a caller can check it after the
        /// window closes.
        /// </summary>
        public Boolean IsHandle = false; // 是否操作了沽清菜品

        public SellOutQuery()
        {
            InitializeComponent();

            // The event is static, so it keeps a reference to this window. It is removed on Closed
            // so a closed window is not kept alive and its controls are not touched.
            SOLRITRA.Client.DtoModel.ViewModel.Menu.SendmessageSellOut += LoadSellOutDish; // 委托
            this.Closed += (s, e) => SOLRITRA.Client.DtoModel.ViewModel.Menu.SendmessageSellOut -= LoadSellOutDish;
        }

        private delegate void ThreadDelegate();

        private void LoadSellOutDish()
        {

            // Queued on the UI dispatcher so callers on any thread can trigger it. Callers return
            // before the grid is refreshed.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
          {
              // Both lists are reset, so the empty-list checks below always pass and each load
              // fetches fresh data. The tab that is not shown is left empty until it is selected.
              lst1 = new List<SellOutTableResponseSingleDto>();
              lst2 = new List<SellOutTableResponseSingleDto>();
              // The current page number is kept in the label and survives reloads, limited by the
              // clamp below.
              int PageIndex1 = Convert.ToInt32(this.PageIndex.Content);

              int row = 0;

              if (tabControl.SelectedIndex == 0) // 厨打
              {

                  if (lst1 != null && lst1.Count == 0)
                  {
                      StoreSellOutTableResponseDto response = helper.GetSellOutDish(SellOutTableType.SellOut);
                      if (response.Status && response.Data1 != null)
                      {
                          lst1 = response.Data1;
                      }
                      else
                      {
                          // On failure the list stays empty, so the grid is blank and the page
                          // count becomes 0.
                          DialogUtil.ShowError(_parentWins, response.Message);
                      }
                  }

                  row = lst1.Count;
                  // Ceiling division by the page size. For 20 rows, 20/9 = 2 with remainder 2,
                  // giving 3 pages. For 18 rows the result is 2 pages, and for 0 rows it is 0.
                  Count.Content = row / 9; // 注意数据库条目数的系数
                  if (row % 9 != 0)
                  {   //有余数则加1,不足一页显示空白
                      Count.Content = row / 9 + 1;
                  }


                  // Sorting by Code before slicing keeps the same rows on the same page across
                  // reloads.
                  lst1 = lst1.OrderBy(x => x.Code).ToList();

                  // If rows were removed and the page now lies past the end, it moves to the last
                  // page. For example, page 3 with 10 rows becomes page 2. With 0 pages the index
                  // becomes 1.
                  if (PageIndex1 > Convert.ToInt32(Count.Content)) { PageIndex1 = Math.Max(1, Convert.ToInt32(Count.Content)); PageIndex.Content = PageIndex1; }
                  // Page p holds rows (p-1)*9 to (p-1)*9+8. Page 2 skips 9 rows and takes 9.
                  IEnumerable<SellOutTableResponseSingleDto> items = lst1.Skip((PageIndex1 - 1) * 9).Take(9);
                  dataGrid1.ItemsSource = items;
              }
              else // 快菜
              {

                  if (lst2 != null && lst2.Count == 0)
                  {
                      // The second tab queries SellNumGreaterZero and reads Data2 instead of
                      // Data1.
                      StoreSellOutTableResponseDto response = helper.GetSellOutDish(SellOutTableType.SellNumGreaterZero);
                      if (response.Status && response.Data2 != null)
                      {
                          lst2 = response.Data2;
                      }
                      else
                      {
                          DialogUtil.ShowError(_parentWins, response.Message);
                      }
                  }

                  row = lst2.Count;
                  Count.Content = row / 9; // 注意数据库条目数的系数
                  if (row % 9 != 0)
                  {   //有余数则加1,不足一页显示空白
                      Count.Content = row / 9 + 1;
                  }

                  lst2 = lst2.OrderBy(x => x.Code).ToList();

                  // Same clamp as the first tab, applied to the second tab's count.
                  if (PageIndex1 > Convert.ToInt32(Count.Content)) { PageIndex1 = Math.Max(1, Convert.ToInt32(Count.Content)); PageIndex.Content = PageIndex1; }
                  IEnumerable<SellOutTableResponseSingleDto> items = lst2.Skip((PageIndex1 - 1) * 9).Take(9);
                  dataGrid2.ItemsSource = items;

              }

          }));

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes the modal window with a true result.
            this.DialogResult = true;
        }

        private void btnToUpPage_Click(object sender, RoutedEventArgs e)
        {
            // Page 1 is the lower bound. Going back from it only shows a toast.
            if (Convert.ToInt32(PageIndex.Content) != 1)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) - 1;

                if (tabControl.SelectedIndex == 0)
                {
                    // Re-slices the cached list with the new page number, without a server call.
                    IEnumerable<SellOutTableResponseSingleDto> items = lst1.Skip((Convert.ToInt32(PageIndex.Content) - 1) * 9).Take(9);
                    dataGrid1.ItemsSource = items;
                }
                else
                {
                    IEnumerable<SellOutTableResponseSingleDto> items = lst2.Skip((Convert.ToInt32(PageIndex.Content) - 1) * 9).Take(9);
                    dataGrid2.ItemsSource = items;
                }
            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有上一页了!");
            }


        }

        private void btnToDownPage_Click(object sender, RoutedEventArgs e)
        {
            // Moves forward only while not on the last page and while at least one page exists.
            // With 0 rows (Count 0, page 1) the toast is shown.
            if (Convert.ToInt32(PageIndex.Content) != Convert.ToInt32(Count.Content) && Convert.ToInt32(Count.Content) != 0)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) + 1;

                if (tabControl.SelectedIndex == 0)
                {
                    IEnumerable<SellOutTableResponseSingleDto> items = lst1.Skip((Convert.ToInt32(PageIndex.Content) - 1) * 9).Take(9);
                    dataGrid1.ItemsSource = items;
                }
                else
                {
                    IEnumerable<SellOutTableResponseSingleDto> items = lst2.Skip((Convert.ToInt32(PageIndex.Content) - 1) * 9).Take(9);
                    dataGrid2.ItemsSource = items;
                }


            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有下一页了!");
            }
        }

        private void btnClearSellOut_Click(object sender, RoutedEventArgs e)
        {
            // Marks the click handled so it does not bubble up to the row or grid.
            e.Handled = true;

            // The button sits inside a row template, so the dish is taken from the DataContext of
            // the enclosing DataGridRow.
            var Row = ctHelprt.FindVisualParent<DataGridRow>(sender as Button);
            var dish = Row.DataContext as SellOutTableResponseSingleDto;

            if (dish != null)
            {
                // A SellNum of 0, or a SellOutNum equal to SellNum, cancels the sold-out state.
                // Any other value removes the limit setting instead. For example, 10 and 10
                // cancels, while 10 and 4 removes the setting.
                if (dish.SellNum == 0 || dish.SellNum == dish.SellOutNum)
                {
                    #region 沽清处理

                    // The row object itself is changed here, so the request and the
                    // MultSpecDish/Dish choice below both see False.
                    if (dish.SpecCode == null || dish.SpecCode == "") // 若沽清规格为空
                    {
                        dish.IsSpec = DefaultBoolean.False; // 必须为 0
                    } 

                    StoreSellOutCancelRequestDto cancelRequest = new StoreSellOutCancelRequestDto()
                    {
                        DishCode = dish.Code,
                        IsSpec = dish.IsSpec,
                        SpecCode = dish.SpecCode,
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token
                    };


                    // Synchronous service call on the UI thread. The window waits for the reply.
                    StoreSellOutCancelResponseDto cancelResponse = sellOutService.SellOutCancel(cancelRequest);

                    if (cancelResponse.Status)
                    {
                        DialogUtil.Toast(this, "清除成功");
                        // The reload is queued. The flags below are set before the grid actually
                        // refreshes.
                        LoadSellOutDish();
                        IsHandle = true;
                        IsClearSellOut = true;

                        // 厨打后清除沽清修改右侧界面
                        if (_orderDishWin != null && _orderDishWin.ViewModel != null)
                        {
                            // Re-queries the single dish and rebuilds its entry in the ordering
                            // page, treating it as multi-spec when IsSpec is True.
                            GetDishInfo(dish.Code, dish.IsSpec == DefaultBoolean.True ? true : false);

                            // Records the dish code and its item type in the ordering page's
                            // LstSellOut.
                            _orderDishWin.LstSellOut.Add(new KeyValueOptionDto<OrderItemType, string>()
                            {
                                Key = dish.IsSpec == DefaultBoolean.True ? OrderItemType.MultSpecDish : OrderItemType.Dish,
                                Value = dish.Code
                            });
                        }

                    }
                    else
                        DialogUtil.ShowError(this, cancelResponse.Message);

                    #endregion 沽清处理
                }
                else
                {
                    #region 取消沽清设置

                    // Removes the limit setting with the same identifying fields. IsClearSellOut
                    // stays unchanged on this path.
                    StoreSellOutUnSettingRequestDto unSettingRequest = new StoreSellOutUnSettingRequestDto()
                    {
                        DishCode = dish.Code,
                        IsSpec = dish.IsSpec,
                        SpecCode = dish.SpecCode,
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token
                    };

                    StoreSellOutUnSettingResponseDto unSettingResponse = sellOutService.SellOutUnSetting(unSettingRequest);

                    if (unSettingResponse.Status)
                    {
                        DialogUtil.Toast(this, "清除成功");
                        LoadSellOutDish();

                        IsHandle = true;

                        if (_orderDishWin != null && _orderDishWin.ViewModel != null)
                        {
                            GetDishInfo(dish.Code, dish.IsSpec == DefaultBoolean.True ? true : false);

                            _orderDishWin.LstSellOut.Add(new KeyValueOptionDto<OrderItemType, string>()
                            {
                                Key = dish.IsSpec == DefaultBoolean.True ? OrderItemType.MultSpecDish : OrderItemType.Dish,
                                Value = dish.Code
                            });
                        }

                    }
                    else
                        DialogUtil.ShowError(this, unSettingResponse.Message);

                    #endregion 取消沽清设置
                }
            }

            else
                DialogUtil.Toast(this, "查询不到菜品数据");
        }

        /// <summary>
        /// Opens SellOutNumWindow for the clicked row, reloads if that window returns true, and
        /// then sets IsHandle.
        /// </summary>
        private void btnSellOutNum_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            var Row = ctHelprt.FindVisualParent<DataGridRow>(sender as Button);
            var dish = Row.DataContext as SellOutTableResponseSingleDto;

            string DishName = dish.DishName;

            if (dish.IsSpec == DefaultBoolean.True)
            {
                DishName = dish.DishName + dish.DishName;
            }


            if (dish != null)
            {
                // isSellOutNum starts true only when SellNum is 0.
                SellOutExtend s = new SellOutExtend()
                {
                    DishCode = dish.Code,
                    DishName = DishName,
                    IsSpec = dish.IsSpec,
                    SpecCode = dish.SpecCode,
                    isSellOutNum = dish.SellNum == 0 ? true : false, // false 样式为展示样式  true为沽清样式
                    isSellOutquery = true, // 沽清查询界面打开沽清页面  特殊处理
                    SellOutNum = dish.SellOutNum // 限量信息
                };

                // 根据数据源判断
                if (dish.SellNum != 0 && dish.SellOutNum >= dish.SellNum)
                {
                    // When a limit exists and SellOutNum has reached or passed it, the window gets
                    // the true style and a message. For example, SellNum 5 and SellOutNum 5
                    // produce "限量:5 已售:5".
                    s.isSellOutNum = true;
                    s.Message = "   限量:" + dish.SellNum + " 已售:" + dish.SellOutNum;
                }

                // The main window is set as parent and used as owner for the modal dialog.
                SellOutNumWindow winNum = new SellOutNumWindow(s);
                winNum.ParentWindow = this._parentWins;
                //设置父窗体并显示
                var result = winNum.ShowDialog(_parentWins);

                // Only a true result causes a reload. A false result leaves the grid and IsHandle
                // unchanged.
                if (result.Value)
                {
                    LoadSellOutDish();

                    IsHandle = true;
                }

            }
            else
                DialogUtil.Toast(this, "查询不到菜品数据");
        }

        /// <summary>
        /// 切换沽清TabItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabSellOut_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as the DataGrids. Only a
            // change coming from the TabControl itself reloads.
            if (e.Source is TabControl)
            {
                LoadSellOutDish();
            }

        }

        /// <summary>
        /// Queries one dish and merges it into the ordering page's dish and quick-order view
        /// models, writing both lists back to that ViewModel.
        /// </summary>
        private void GetDishInfo(string dishCode, bool hasSpec)
        {
            if (_orderDishWin != null)
            {
                DishOption opt = new DishOption();

                var model = _orderDishWin.ViewModel;

                // Both lists are passed by ref, so BuilderInnerDishViewModel may change or replace
                // them. The results are then assigned back.
                List<InnerDishViewModel> InnerDishViewModels = model.InnerDishViewModels;
                List<QuickOrderView> QuickOrderViews = model.QuickOrderViews;
                try
                {
                    var result = opt.QueryDish(dishCode, hasSpec);
                    if (result.Status)
                    {
                        // The dish's category sort number comes from the category whose Code
                        // matches SecondCode, or 0 when none matches.
                        var cateModel = model.Categorys.Where(x => x.Code == result.Data.SecondCode).FirstOrDefault();
                        int index = cateModel == null ? 0 : cateModel.SortNumber;

                        // The last argument is the UserTempMenus of the first cart whose
                        // IsHangBill is False, or null when there are no carts.
                        _orderDishWin.BuilderInnerDishViewModel(index, result.Data, ref InnerDishViewModels, ref QuickOrderViews,
                            model.Carts == null ? null : model.Carts.Where(x => x.IsHangBill == DefaultBoolean.False).Select(x => x.UserTempMenus).FirstOrDefault());
                        // Each OrderByDescending sorts the whole sequence again, and LINQ sorts
                        // are stable. SecondSortNumber therefore decides the final order, and the
                        // earlier keys only break ties.
                        _orderDishWin.ViewModel.InnerDishViewModels = InnerDishViewModels.OrderBy(x => x.DishCode)
                            .OrderByDescending(x => x.SortNumber)
                            .OrderByDescending(x => x.SecondCode)
                            .OrderByDescending(x => x.SecondSortNumber)
                            .ToList();

                        _orderDishWin.ViewModel.QuickOrderViews = QuickOrderViews;

                    }
                    else
                    {
                        DialogUtil.Toast(_parentWins, result.Message);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not shown to the user. If the exception comes
                    // before the assignments, the view models keep their previous lists.
                    LogHelper.Error("沽清表页面查询单个菜品信息", ex);
                }
            }
        }
    }
}
