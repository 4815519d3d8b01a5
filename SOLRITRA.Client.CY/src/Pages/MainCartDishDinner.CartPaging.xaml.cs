/*
 * Handles the dinner ordering page's clicks for sell-out counts, category-strip scrolling, cart
 * paging, cart selection and adding one more of a selected cart line. Cart paging treats the
 * PageIndex and Count labels as page state and shows the current menu's UserTempMenus, newest
 * CreateOn first, PageSizeCart per page. The add handler depends on ViewModel.SelectedItem, which
 * the radio-button handler sets and the list's lost-focus handler clears. Quantity changes are
 * saved through menuService before badges, counts and the cart view are updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Utils;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.ViewModel;
using SpecialFlavor = SOLRITRA.Client.DtoModel.ViewModel.SpecialFlavor;
using SpecialMake = SOLRITRA.Client.DtoModel.ViewModel.SpecialMake;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDishDinner.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDishDinner : Page
    {
        private void btnSellOutNum_Click(object sender, RoutedEventArgs e)
        {
            SellOutPopup.IsOpen = false;

            var btn = (Button)sender;
            _parentWins.seach.TbxInput.Focus();
            var innerDish = btn.DataContext as InnerDishViewModel;
            var sell = new SellOutExtend();
            sell.DishCode = innerDish.DishCode;
            sell.DishName = innerDish.DishName;
            // Only a MultSpecDish item is marked as a spec dish; every other item type is sent
            // with IsSpec False.
            sell.IsSpec = innerDish.OrderItemType == OrderItemType.MultSpecDish ? DefaultBoolean.True : DefaultBoolean.False;
            sell.SpecCode = innerDish.SpecCode;
            sell.SellOutNum = innerDish.SellOutNum;
            var sellOutNumWindow = new SellOutNumWindow(sell);
            sellOutNumWindow.ParentWindow = _parentWins;
            // The dish list is rebuilt only when the dialog returns true.
            if (sellOutNumWindow.ShowDialog().Value)
            {
                // "All" or an empty category code reloads the whole dish page; otherwise only the
                // current category's dishes are rebuilt.
                if (ViewModel.SecondKindsCode == "All" || ViewModel.SecondKindsCode == "")
                    this.DishPageQuery(null, true, true);
                else
                {

                    // If the category is not found, SortNumber falls back to 0.
                    var category = ViewModel.Categorys.Where(x => x.Code == ViewModel.SecondKindsCode).FirstOrDefault();
                    var secondKind = new SecondCategoryDto
                    {
                        SecondCode = ViewModel.SecondKindsCode,
                        SortNumber = category == null ? 0 : category.SortNumber
                    };
                    var quicks = new List<QuickOrderView>();
                    var secondCategorys = new List<CategoryViewModel>();
                    // Dishes of other categories are kept. This list is passed by ref to
                    // GetSecondKinds, and what comes back replaces ViewModel.InnerDishViewModels.
                    var innerDishViewModels = ViewModel.InnerDishViewModels.Where(x => x.SecondCode != ViewModel.SecondKindsCode).ToList();
                    // The current menu's cart lines are passed in with the category.
                    GetSecondKinds(secondKind, null, ref secondCategorys, ref innerDishViewModels, ref quicks, ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                    ViewModel.InnerDishViewModels = innerDishViewModels;
                    var innerDish1 = ViewModel.SecondKindsCode == "" ? ViewModel.InnerDishViewModels : ViewModel.InnerDishViewModels.Where(x => x.SecondCode == ViewModel.SecondKindsCode).ToList();
                    // LINQ ordering is stable, so the second OrderByDescending becomes the main
                    // key: dishes are sorted by SecondSortNumber descending, and ties keep
                    // SecondCode descending order.
                    ViewModel.TempInnerDishViewModels = innerDish1.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList();
                    SetPageCode(innerDish1, true);
                    // Drawing starts from index 0 of the filtered list.
                    this.GetCanvasDish(innerDish1, 0); //内容区菜品信息
                }
            }
        }

        /// <summary>
        /// 向左切换分类切换按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeft_Click(object sender, RoutedEventArgs e)
        {
            // Every handler here puts focus back on the search box, so typing after a click still
            // goes to the search input.
            _parentWins.seach.TbxInput.Focus();
            var scrollViewers = new List<ScrollViewer>();
            scrollViewers = controlsHelper.GetChildObjects<ScrollViewer>(lBox_SecondKinds);
            // The first ScrollViewer found inside the category list is scrolled. PageLeft moves it
            // by one viewport width.
            var scr = scrollViewers[0];
            scr.PageLeft();
        }

        /// <summary>
        /// 向右切换分类切换按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToRight_Click(object sender, RoutedEventArgs e)
        {
            _parentWins.seach.TbxInput.Focus();
            var scrollViewers = new List<ScrollViewer>();
            scrollViewers = controlsHelper.GetChildObjects<ScrollViewer>(lBox_SecondKinds);
            var scr = scrollViewers[0];
            scr.PageRight();
        }

        /// <summary>
        /// 判断滚动是否到底
        /// </summary>
        /// <param name="scr"></param>
        /// <param name="panel"></param>
        private bool GetIsBottom(ScrollViewer scr, StackPanel panel)
        {
            // Also returns focus to the search box, like the click handlers.
            _parentWins.seach.TbxInput.Focus();
            var offSite = scr.HorizontalOffset;
            var viewWidth = scr.ViewportWidth;
            var pWidth = panel.ActualWidth;
            // The strip is at its end when the scroll offset plus the visible width equals the
            // panel width, for example 300 + 500 == 800. The doubles are compared exactly, so a
            // fractional difference returns false.
            if (offSite + viewWidth == pWidth)
                return true;
            return false;

        }

        /// <summary>
        /// Shows the previous cart page. On page 1 it shows a toast instead.
        /// </summary>
        private void btnToUpMove_Click(object sender, RoutedEventArgs e)
        {
            _parentWins.seach.TbxInput.Focus();
            //购物车上一页
            if (Convert.ToInt32(PageIndex.Content) != 1)
            {
                // With PageSizeCart 5, going from page 3 to page 2 skips (2 - 1) * 5 = 5 lines and
                // takes the next 5 of the newest-first list.
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) - 1;
                var pageList =
                    ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).FirstOrDefault().UserTempMenus.OrderByDescending(x => x.CreateOn)
                        .Skip(((Convert.ToInt32(PageIndex.Content) - 1) * PageSizeCart))
                        .Take(PageSizeCart);

                //购物车重新绑定，进入页面时需调用
                lBox_CartDish.ItemsSource = pageList;
            }
            else
                DialogUtil.Toast(_parentWins, "没有上一页了!", 500, false);


        }

        /// <summary>
        /// Shows the next cart page. Going forward is refused on the last page, and also when Count
        /// is 0 (an empty cart).
        /// </summary>
        private void btnToDownMove_Click(object sender, RoutedEventArgs e)
        {
            _parentWins.seach.TbxInput.Focus();
            //购物车下一页
            if (Convert.ToInt32(PageIndex.Content) != Convert.ToInt32(Count.Content)
                && Convert.ToInt32(Count.Content) != 0)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) + 1;
                var pageList =
                    ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).FirstOrDefault().UserTempMenus.OrderByDescending(x => x.CreateOn)
                        .Skip(((Convert.ToInt32(PageIndex.Content) - 1) * PageSizeCart))
                        .Take(PageSizeCart);


                //购物车重新绑定，进入页面时需调用
                lBox_CartDish.ItemsSource = pageList;
            }
            else
                DialogUtil.Toast(_parentWins, "没有下一页了!", 500, false);
        }

        /// <summary>
        /// 失去焦点
        /// </summary>
        private void lBox_CartDish_LostFocus(object sender, RoutedEventArgs e)
        {
            // When the cart list loses focus, the view-model selection and every radio-button
            // check are cleared together, so the add handler then asks for a dish.
            ViewModel.SelectedItem = null;
            var control = controlsHelper.GetChildObjects<RadioButton>(lBox_CartDish);
            foreach (var c in control)
            {
                c.IsChecked = false;
            }
        }

        #region 添加、删除、方案
        private void BtnCheckClicked_UserContralClick(object sender, RoutedEventArgs e)
        {
            // The radio button sits directly inside a CartDishDinnerControls, and that control's
            // DataContext is the cart line.
            var btn = sender as RadioButton;
            var contral = btn.Parent as CartDishDinnerControls;
            var data = contral.DataContext as UserTempMenu;

            if (ViewModel.SelectedItem == null)
                ViewModel.SelectedItem = new UserTempMenu();
            // The selection is always replaced by the clicked line, so the object created above is
            // discarded.
            ViewModel.SelectedItem = data;

        
            // Selecting a line closes the delete popup.
            DelCartDishPopup.IsOpen = false;
        }

        /// <summary>
        /// 购物车新增菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CartAddDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;
            // A selected line with a null Id counts as no selection.
            if (ViewModel.SelectedItem == null || ViewModel.SelectedItem.Id == null)
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!", 500, false);
                return;
            }
            var da = (Button)sender;
            var data = ViewModel.SelectedItem;
            var categorys = lBox_SecondKinds.DataContext as List<CategoryViewModel>;
            var menu = new Menus();
            var setmenu = new List<UserTempMenu>();
            #region
            // The saved menu is read again, and the increment is applied to that stored copy
            // rather than to the displayed object.
            menu = this.menuService.Query(ViewModel.MenuId);

            if (menu != null)
            {
                setmenu = menu.UserTempMenus;
                var temps = setmenu.Where(x => x.Id == data.Id);
                var tempMenu = temps.FirstOrDefault();
                // The matching line is removed and added back at the end, carrying its new Number.
                setmenu = setmenu.Where(x => x.Id != tempMenu.Id).ToList();
                if (tempMenu.IsSpecialMake)
                {
                    // Special make and flavor entries are raised by one with the dish, keeping
                    // their counts in step with the dish's Number.
                    tempMenu.SpecialMake.ForEach(x => x.Number = x.Number + 1);
                }
                if (tempMenu.IsSpecialFlavor)
                {
                    tempMenu.SpecialFlavor.ForEach(x => x.Number = x.Number + 1);
                }
                tempMenu.Number = tempMenu.Number + 1;
                setmenu.Add(tempMenu);
                menu.UserTempMenus = setmenu;
                // The displayed line and the badges change only after Save succeeds, so a failed
                // save leaves the screen as it was.
                if (this.menuService.Save(menu))
                {
                    data.Number = data.Number + 1;
                    //角标
                    var isCombo = data.ItemType == OrderItemType.Combo;
                    // A combo's category badge is keyed by ComboKindCode; any other item uses its
                    // SecondCode.
                    var secondCode = data.ItemType == OrderItemType.Combo
                        ? data.ComboKindCode
                        : data.SecondCode;
                    SetSecondAngle(isCombo, secondCode, categorys, true);
                    //菜品角标
                    var count = data.ItemType == OrderItemType.MultSpecDish//多规格菜品
                        ? setmenu.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number)
                        : setmenu.Where(x => x.ItemType == data.ItemType).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);

                    // Combo badges are named "ComboNum" plus the item code, and dish badges
                    // "DishsNum" plus the code. A temporary dish updates neither its badge nor its
                    // count.
                    if (data.ItemType == OrderItemType.Combo)
                    {
                        SetAngleText(count, "ComboNum" + data.ItemCode, false);
                        // A dish that is not in the loaded dish list has no badge to update.
                        ViewModel.SetHaveSomeNum(data.ItemType, data.ItemCode, count);
                    }
                    else if (data.TempDish == false)
                    {
                        SetAngleText(count, "DishsNum" + data.ItemCode, false);
                        ViewModel.SetHaveSomeNum(data.ItemType, data.ItemCode, count);
                    }
                    // The cart view is refreshed from the list that was just saved.
                    SetCollectionContent(menu.UserTempMenus);
                }
            }
            #endregion
        }
      
        #endregion
    }
}
