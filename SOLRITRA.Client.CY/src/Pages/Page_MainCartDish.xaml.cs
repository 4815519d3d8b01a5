/*
 * Drives a fast-food ordering page: it adds dishes to the current order, searches dishes by
 * keyword, switches between open orders, filters the dish grid by category and pages the order
 * tabs sideways. Shared state sits in ViewModel: MenuId picks the current order, Carts holds the
 * orders reloaded from menuService, and TempInnerDishViewModels holds the filtered dish list.
 * After a dialog add or an order switch, the cart is reloaded and lBox_CartDish shows that order's
 * six newest lines. SetAngleText is fed per-item totals under "ComboNum"+code or "DishsNum"+code
 * keys, and PageIndex is reset to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// Page_MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : Page
    {
        /// <summary>
        /// 添加一个菜到购物车
        /// </summary>
        /// <param name="data"></param>
        private void AddCart(InnerDishViewModel data)
        {
            #region 添加到购物车
            // Combos go through their own dialog. Every other item goes through MakeWindow, or is
            // added one portion at a time when that window has nothing to ask.
            if (data.OrderItemType == OrderItemType.Combo)
            {
                // The dialog gets the page's ViewModel and current MenuId, and on success hands
                // back the order id it used in its MenuId.
                ComboDish combo = new ComboDish(data.DishName, data.DishCode);
                //附加窗口主窗体
                combo.ParentWindows = _parentWin;
                combo.ViewModel = this.ViewModel;
                combo.MenuId = this.ViewModel.MenuId;
                //添加到套餐成功
                if (combo.ShowDialog(_parentWin).Value)
                {
                    //查询是否挂单
                    List<Menus> menus = new List<Menus>();
                    // Reloads every fast-food order from the service instead of patching the cart
                    // in memory, so the view matches what the dialog saved.
                    menus = menuService.Query(BusinessModel.FastFood, String.Empty);
                    this.ViewModel.Carts = menus;
                    // Adopts the dialog's order id, which may differ from the one passed in,
                    // before the lookups below use it.
                    this.ViewModel.MenuId = combo.MenuId;


                    // Assumes the reloaded list contains an order with this id; First throws
                    // otherwise. Only combo lines with this dish's code are kept.
                    var query = menus.Where(m => m.Id == this.ViewModel.MenuId).First().UserTempMenus
                                     .Where(b => b.ItemType == OrderItemType.Combo && b.ItemCode == data.DishCode);
                    if (query != null)
                    {
                        // The count is the sum over all matching lines, so two lines of the same
                        // combo with 2 and 1 portions give 3, not the number of lines.
                        data.HaveSomeNum = query.Sum(x => x.Number);
                        this.SetAngleText(query.Sum(x => x.Number), "ComboNum" + data.DishCode, false);
                        // The second-level badge is keyed by the combo kind code here, whereas the
                        // dish path below uses SecondCode.
                        this.SetSecondAngle(true, data.ComboKindsCode, this.ViewModel.Categorys, true);
                    }
                    //控制第一个页面
                    PageIndex.Content = 1;
                    // Newest lines first by CreateOn, first page of six; PageIndex was reset to 1
                    // just above to match.
                    lBox_CartDish.ItemsSource = (
                        from x
                        in this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus
                        orderby x.CreateOn descending
                        select x).Skip(0).Take(6).ToList();
                    // Uses the same order lookup as above, so it also needs MenuId to exist in
                    // Carts.
                    SetCollectionContent(this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);

                }
            }
            else
            {
                // The dialog path reloads Carts from the service, whereas the direct path queues
                // MouseDown_BoxDish instead.
                decimal number = 0;
                bool isNull = false;
                List<Menus> lstMenus = new List<Menus>();
                //附加窗口主窗体
                MakeWindow window = new MakeWindow(this.ViewModel.MenuId, true, "", data);
                // MakeWindow is built before the branch because its IsShow decides whether the
                // dialog is needed at all.
                window.BusinessModel = BusinessModel.FastFood;
                window.ViewModel = this.ViewModel;
                //如果是菜品做法，或是这个菜允许输入份数
                if (data.OrderItemType == OrderItemType.MultSpecDish
                    || window.IsShow)
                {
                    //点击确定
                    if (window.ShowDialog(_parentWin).Value)
                    {
                        // MaxNumber replaces the count rather than adding to it, so the dialog's
                        // value is taken as the dish's total.
                        data.HaveSomeNum = window.MaxNumber;

                        this.SetAngleText(window.MaxNumber, "DishsNum" + data.DishCode, false);
                        // The false flag and SecondCode mark this as a dish badge, in contrast to
                        // the combo call that passes true and ComboKindsCode.
                        this.SetSecondAngle(false, data.SecondCode, this.ViewModel.Categorys, true);
                        // Reloaded only after the dialog is confirmed; a cancelled dialog leaves
                        // the cart and badges untouched.
                        lstMenus = menuService.Query(BusinessModel.FastFood, String.Empty);
                        this.ViewModel.Carts = lstMenus;

                        //控制第一个页面
                        PageIndex.Content = 1;
                        SetCollectionContent(this.ViewModel.Carts.Where(w => w.Id == this.ViewModel.MenuId).First().UserTempMenus);

                        lBox_CartDish.ItemsSource = (
                            from x
                            in this.ViewModel.Carts.Where(c => c.Id == this.ViewModel.MenuId).First().UserTempMenus
                            orderby x.CreateOn descending
                            select x).Skip(0).Take(6).ToList();

                    }
                }
                else
                {
                    // The local count is bumped at once, before the queued save runs, so a value
                    // of 2 becomes 3 even while the insert is still pending.
                    data.HaveSomeNum = data.HaveSomeNum + 1;

                    // The insert is queued on the UI dispatcher, so it runs after this method
                    // returns; MouseDown_BoxDish saves one portion and refreshes the cart and badges.
                    var asynOperation = this.Dispatcher.BeginInvoke((Action)delegate
                    {
                        MouseDown_BoxDish(data);
                    });
                    asynOperation.Completed += (s, o) =>
                    {

                    };
                }
            }
            #endregion
        }
        /// <summary>
        /// 一个或多个菜品向购物车中添加事件
        /// </summary>
        /// <param name="tempSearch"></param>
        private void SearchResultAddCart(List<InnerDishViewModel> tempSearch)
        {
            // The store setting "SearchResultAddCart" is read on every call, so a change takes
            // effect on the next search.
            SysParamService param = new SysParamService();
            //如果开启查询添加到点单
            if (param.GetValue<bool>(Session.StoreId, "SearchResultAddCart"))
            {
                //如果查询相关菜品大于1个，显示相关菜品界面
                if (tempSearch.Count > 1)
                {
                    //页码初始化
                    SetPageCode(tempSearch, true);
                    //显示查询的相关菜品内容并且返回第一页
                    this.GetCanvasDish(tempSearch, 0);
                }
                else
                {
                    //添加到购物车
                    this.AddCart(tempSearch.First());
                }
            }
            else
            {
                //页码初始化
                SetPageCode(tempSearch, true);
                //显示查询的相关菜品内容并且返回第一页
                this.GetCanvasDish(tempSearch, 0);
            }
            // Focus goes back to the search box after either branch so the next keyword can be
            // typed straight away.
            _parentWin.seach.TbxInput.Focus();
        }
        /// <summary>
        /// 查询文本框输入事件
        /// </summary>
        /// <param name="keyWord"></param>
        public void SerachInput(string keyWord)
        {
            // The search is queued on the UI dispatcher, so it runs after the current input event
            // finishes.
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                if (this.ViewModel != null
                    && this.ViewModel.InnerDishViewModels != null)
                {
                    //先以菜品名称查询，未查询到再依次以菜品编码、拼音代码、条码查询
                    List<InnerDishViewModel> tempSearch = this.ViewModel.InnerDishViewModels;
                    // Name, code and spell code are compared with the upper-cased keyword by
                    // case-sensitive Contains, so "ab" finds a code "AB01" but not a name holding
                    // lower-case "ab".
                    tempSearch = this.ViewModel.InnerDishViewModels
                                    .Where(x => x.DishName.Contains(keyWord.ToUpper()))
                                    .ToList();
                    #region 根据名字排序并且显示


                    //根据菜品名字查询
                    if (tempSearch == null || tempSearch.Count == 0)
                    {
                        // Each fallback field is tried only when the previous one found nothing; a
                        // name hit stops the search even if codes would also match.
                        tempSearch = this.ViewModel.InnerDishViewModels
                                        .Where(x => x.DishCode.Contains(keyWord.ToUpper()))
                                        .ToList();

                        //通过菜品编码查询到了菜品
                        if (tempSearch == null || tempSearch.Count == 0)
                        {
                            tempSearch = this.ViewModel.InnerDishViewModels
                                            .Where(x => x.SpellCode.Contains(keyWord.ToUpper()))
                                            .ToList();
                            //通过拼音代码查询到菜品
                            if (tempSearch == null || tempSearch.Count == 0)
                            {
                                // Barcodes use the keyword as typed, without upper-casing.
                                tempSearch = this.ViewModel.InnerDishViewModels
                                                .Where(x => x.BarCode.Contains(keyWord))
                                                .ToList();
                                //通过条码查询到菜品
                                if (tempSearch == null || tempSearch.Count == 0)
                                {
                                    // With no match in any of the four fields the user is told so
                                    // and the full dish list is redrawn from its first page.
                                    DialogUtil.Toast(_parentWin, "未查询到菜品", 500, false);
                                    //开始显示所有菜品
                                    this.GetCanvasDish(this.ViewModel.InnerDishViewModels, 0);
                                }
                                else
                                {
                                    SearchResultAddCart(tempSearch);
                                }
                            }
                            else
                            {
                                SearchResultAddCart(tempSearch);
                            }
                        }
                        else
                        {
                            SearchResultAddCart(tempSearch);
                        }
                    }
                    else
                    {
                        SearchResultAddCart(tempSearch);
                    }
                    #endregion

                }



            });
        }
        /// <summary>
        /// 切换订单事件-因为要和其他界面保持统一就采用了radiobutoon方式
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnBillChange_Click(object sender, RoutedEventArgs e)
        {
            //订单改变事件 
            RadioButton btn = (RadioButton)sender;
            _parentWin.seach.TbxInput.Focus();
            // The tab's DataContext is the Menus it represents; its id and table become the
            // current order before anything is reloaded.
            Menus data = btn.DataContext as Menus;
            this.ViewModel.MenuId = data.Id;
            this.ViewModel.TableCode = data.TableCode;
            this.ViewModel.TableName = data.TableName;
            SetTableInfo();
            // The hang-bill flag is taken from the tab's copy, not from the reloaded order.
            this.ViewModel.CartHasHangBill = data.IsHangBill;
            DialogUtil.Loading(this, () =>
            {

                // The reload runs inside the loading overlay and is queued at Normal priority so
                // the overlay can appear first.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)delegate
                {
                    // The order is reloaded from the service. If that returns null, the tab's own
                    // copy is used, also by the badge recount below.
                    Menus menu = this.menuService.Query(this.ViewModel.MenuId) ?? data;
                    //切换订单是否查询到信息
                    if (menu != null)
                    {
                        // Shows the six newest lines of the switched-to order, newest first.
                        this.lBox_CartDish.ItemsSource = (from x
                                                          in menu.UserTempMenus
                                                          orderby x.CreateOn descending
                                                          select x).Skip(0).Take(6).ToList();
                    }
                    else
                    {
                        this.lBox_CartDish.ItemsSource = (from x
                                                          in data.UserTempMenus
                                                          orderby x.CreateOn descending
                                                          select x).Skip(0).Take(6).ToList();
                    }
                    //控制第一个页面
                    PageIndex.Content = 1;

                    //添加了本类的根据餐台查询菜单的内容
                    this.GetNewDishView(menu.UserTempMenus, this.ViewModel.InnerDishViewModels, this.ViewModel.Categorys);

                    // Called with the true flag and an empty key before any per-item totals are
                    // written for the new order.
                    this.SetAngleText(0, "", true);
                    // Items sharing a code compute the same total, so repeated codes write the
                    // same value more than once.
                    foreach (UserTempMenu item in menu.UserTempMenus)
                    {
                        decimal number = 0;
                        if (item.ItemType == OrderItemType.MultSpecDish)
                        {
                            // Multi-spec lines are summed only over other multi-spec lines with the
                            // same code.
                            // Other lines are summed over every line with that code. Two lines of
                            // code A with 1 and 2 give 3.
                            number = (from x
                                      in (from x
                                          in menu.UserTempMenus
                                          where x.ItemType == OrderItemType.MultSpecDish
                                          select x)
                                      where x.ItemCode == item.ItemCode
                                      select x).Sum(x => x.Number);
                        }
                        else
                        {
                            number = (from x
                                      in menu.UserTempMenus
                                      where x.ItemCode == item.ItemCode
                                      select x).Sum(x => x.Number);
                        }
                        // Combo totals go under "ComboNum" keys and all others under "DishsNum",
                        // matching the keys AddCart writes.
                        if (item.ItemType == OrderItemType.Combo)
                        {
                            this.SetAngleText(number, "ComboNum" + item.ItemCode, false);
                        }
                        else
                        {
                            this.SetAngleText(number, "DishsNum" + item.ItemCode, false);
                        }

                    }
                    // The tab now holds the reloaded order, so the next click on it starts from
                    // fresh data.
                    btn.DataContext = menu;
                    SetCollectionContent(menu.UserTempMenus);
                });
            }, "请稍后...", true);
        }
        /// <summary>
        /// 所有菜品下方，菜品类型切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSecondKindsChange_Click(object sender, RoutedEventArgs e)
        {
            //每个二级类型切换按钮事件
            RadioButton btn = (RadioButton)sender;
            _parentWin.seach.TbxInput.Focus();
            int ii = 0, jj = 0, kk = 0;
            // Looks for the checked page-number button and reads its Content and DataContext as
            // integers; Convert.ToInt32 throws if either is not numeric.
            foreach (var item in this.PageIndexPanel.Children)
            {
                kk++;
                RadioButton tempbtn = item as RadioButton;
                //如果是当前点击的radioButton
                if (tempbtn.IsChecked == true)
                {
                    //获取点击的radioButtonContent,
                    ii = Convert.ToInt32(tempbtn.Content);
                    //并且获取行和列
                    jj = Convert.ToInt32(tempbtn.DataContext);
                    break;
                }
            }
            //如果是全部分类(Radiobutton)>Current
            CategoryViewModel data = btn.DataContext as CategoryViewModel;
            // The clicked category's code is stored before filtering, whichever category type it
            // is.
            this.ViewModel.SecondKindsCode = data.Code;
            if (data.CategoryType == SOLRITRA.Client.CY.ViewModel.CategoryType.All)
            {
                // The second OrderByDescending replaces the first ordering; because LINQ sorting
                // is stable, the result is by SecondSortNumber descending with ties left in
                // SecondCode descending order.
                this.ViewModel.TempInnerDishViewModels = (this.ViewModel.InnerDishViewModels).
                                                    OrderByDescending(x => x.SecondCode).
                                                    OrderByDescending(x => x.SecondSortNumber).ToList();

                //页码初始化
                SetPageCode(this.ViewModel.InnerDishViewModels, true);
                //显示全部内容并且返回第一页
                this.GetCanvasDish(this.ViewModel.TempInnerDishViewModels, 0);

            }
            else if (data.CategoryType == SOLRITRA.Client.CY.ViewModel.CategoryType.DishCategory)
            {
                // Dish categories leave out combos and add-ons (AdditionalItem), so set meals
                // appear only under combo categories.
                var tempViewModel = (from x
                                     in this.ViewModel.InnerDishViewModels
                                     where x.OrderItemType != OrderItemType.Combo
                                     where x.OrderItemType != OrderItemType.AdditionalItem
                                     where x.SecondCode == data.Code
                                     select x).ToList();

                // The unsorted filter result is stored, while the grid is drawn from a sorted copy
                // of it.
                this.ViewModel.TempInnerDishViewModels = tempViewModel;


                //页码初始化
                SetPageCode(tempViewModel, true);
                //显示当前点击类型的菜品列表并且返回第一页
                this.GetCanvasDish((tempViewModel).OrderByDescending(x => x.SecondCode).
                                                    OrderByDescending(x => x.SecondSortNumber).ToList(), 0);

            }
            else if (data.CategoryType == SOLRITRA.Client.CY.ViewModel.CategoryType.ComboCategory)
            {
                // A combo category with subcategories opens a popup of those subcategories instead
                // of filtering the grid.
                if (data.HasSub)
                {

                    ComboKinds.PlacementTarget = btn;
                    // Closing and reopening makes the popup reopen under the newly clicked button
                    // even if it was already open for another one.
                    ComboKinds.IsOpen = false;
                    ComboKinds.IsOpen = true;

                    ListBox_ComboKinds.ItemsSource = data.SubCategorys;

                }
                else
                {
                    // A combo category without subcategories closes any open subcategory popup and
                    // filters the grid itself.
                    ComboKinds.IsOpen = false;

                    // Only combos whose ComboKindsCode equals the category code are kept.
                    var tempViewModel = (from x
                                         in this.ViewModel.InnerDishViewModels
                                         where x.OrderItemType == OrderItemType.Combo &&
                                         x.ComboKindsCode == data.Code
                                         select x).ToList();
                    this.ViewModel.TempInnerDishViewModels = tempViewModel;


                    //页码初始化
                    SetPageCode(tempViewModel, true);
                    //显示当前点击类型的菜品列表并且返回第一页
                    this.GetCanvasDish((tempViewModel).OrderByDescending(x => x.SecondCode).
                                                        OrderByDescending(x => x.SecondSortNumber).ToList(), 0);
                }
            }

        }
        /// <summary>
        /// 根据AngleText
        /// </summary>
        private void SetPointSecondKinds()
        {
            var tempChildren = GetChildObjects<RadioButton>(this.lBox_SecondKinds);
        }
        /// <summary>
        /// 右移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeftMove_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Pages the first ScrollViewer inside the order tab list; children[0] needs at least
            // one to exist.
            List<ScrollViewer> children = new List<ScrollViewer>();
            children = GetChildObjects<ScrollViewer>(this.lBox_TempMenuBill);
            var item = children[0];
            item.PageRight();
            // Uses exact double equality: with extent 900, width 300 and offset 600 the right edge
            // is reached, so this button hides and the other shows.
            if (item.HorizontalOffset + item.ActualWidth == item.ExtentWidth)
            {
                btnToLeftMove.Visibility = Visibility.Collapsed;
                btnToRightMove.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 左移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToRightMove_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            List<ScrollViewer> children = new List<ScrollViewer>();
            children = GetChildObjects<ScrollViewer>(this.lBox_TempMenuBill);
            var item = children[0];
            item.PageLeft();
            // Back at offset 0 the button pair swaps back to its starting state.
            if (item.HorizontalOffset == 0)
            {
                btnToLeftMove.Visibility = Visibility.Visible;
                btnToRightMove.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 判断是否到达底部
        /// </summary>
        /// <param name="scr"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        private bool GetIsBottom(ScrollViewer scr, WrapPanel panel)
        {
            // Despite the parameter naming, only horizontal values are compared: offset 400 plus
            // viewport 300 equals a panel width of 700 gives true, while 399 gives false because
            // the test is exact equality.
            double os = scr.HorizontalOffset;
            double h = scr.ViewportWidth;
            double ah = panel.ActualWidth;
            if (os + h == ah)
            {
                return true;
            }
            else
                return false;
        }
    }
}
