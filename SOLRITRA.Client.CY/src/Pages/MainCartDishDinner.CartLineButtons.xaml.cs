/*
 * Handles the buttons on each line of the dinner cart list. One handler takes one unit off a line,
 * saves it through menuService, and updates the dish and combo badges. Two handlers expand or
 * collapse a line's special panel. Two more open the make or flavor dialog for the selected line
 * and then reload the cart. A double-click anchors the delete bubble to a row. The handlers share
 * ViewModel.SelectedItem, ViewModel.MenuId, PageIndex.Content and PageSizeCart, and each one
 * starts by closing DelCartDishPopup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// 晚市-用户点菜记录页
    /// </summary>
    public partial class MainCartDishDinner : Page
    {
        #region Method

        #region 购物清点菜品删菜

        /// <summary>
        /// Takes one unit off the selected line. It reloads the stored Menus for MenuId, takes the
        /// line out of UserTempMenus by Id, decrements it, puts it back only if units remain, and
        /// saves. For example, a line at 2 becomes 1 and stays in the list, while a line at 1
        /// becomes 0 and is dropped. Badges and paging change only after a successful save.
        /// </summary>
        private void CartSubtractDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;

            // A line without an Id cannot be matched in UserTempMenus, so it is rejected here
            // along with no selection.
            if ((this.ViewModel.SelectedItem == null) || (this.ViewModel.SelectedItem.Id == null))
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!", 500, false);
                return;
            }

            Button button = (Button)sender;

            var seletedVm = this.ViewModel.SelectedItem;

            List<Menus> cartsList = new List<Menus>();

            Menus detMenu = new Menus();

            var tempMenus = new List<UserTempMenu>();

            detMenu = menuService.Query(this.ViewModel.MenuId);
            if (detMenu != null)
            {
                tempMenus = detMenu.UserTempMenus;

                var temp = tempMenus.Where(x => x.Id == seletedVm.Id);

                var single = temp.FirstOrDefault();

                // Removing by Id before re-adding keeps exactly one entry per Id in the saved
                // list. Display order comes from CreateOn, so the entry's place in the list does
                // not matter.
                tempMenus = tempMenus.Where(x => x.Id != seletedVm.Id).ToList();

                // Each special make and flavor entry on the line loses one unit together with the
                // dish itself.
                if (seletedVm.IsSpecialMake)
                {
                    seletedVm.SpecialMake.ForEach(x=>x.Number= x.Number-1);
                }
                if (seletedVm.IsSpecialFlavor)
                {
                    seletedVm.SpecialFlavor.ForEach(x => x.Number = x.Number - 1);
                }
                seletedVm.Number -= 1;
                // The re-added object is the selected view model itself, carrying the decremented
                // counts.
                if (seletedVm.Number != 0) tempMenus.Add(seletedVm);

                detMenu.UserTempMenus = tempMenus;

                var result = menuService.Save(detMenu);

                if (result)
                {
                    #region 设置套餐、推荐菜的数量及完成数
                    bool isCombo = seletedVm.ItemType == OrderItemType.Combo ? true : false;

                    // Combos are keyed by ComboKindCode and every other item type by SecondCode
                    // when the category badge is adjusted.
                    var _code = seletedVm.ItemType == OrderItemType.Combo ? seletedVm.ComboKindCode : seletedVm.SecondCode;

                    SetSecondAngle(isCombo, _code, this.ViewModel.Categorys, false);

                    // remainingNumber is the total still in the cart for this item code and type
                    // after the decrement, e.g. two entries of 2 and 1 give 3; it feeds the dish
                    // badge and HaveSomeNum.
                    decimal remainingNumber = 0;
                    if (seletedVm.ItemType == OrderItemType.MultSpecDish)
                    {
                        remainingNumber = tempMenus.Where(x => x.ItemType == OrderItemType.MultSpecDish)
                            .Where(x => x.ItemCode == seletedVm.ItemCode).Sum(x => x.Number);
                    }
                    else
                    {
                        remainingNumber = tempMenus.Where(x => x.ItemType == seletedVm.ItemType)
                            .Where(x => x.ItemCode == seletedVm.ItemCode).Sum(x => x.Number);
                    }

                    // Combo badges are named "ComboNum" plus the item code and dish badges
                    // "DishsNum" plus the item code. The matching tile in InnerDishViewModels also
                    // gets the new total.
                    if (seletedVm.ItemType == OrderItemType.Combo)
                    {
                        SetAngleText(remainingNumber, "ComboNum" + seletedVm.ItemCode, false);

                        var comboDishItem =
                                    ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == seletedVm.ItemType)
                                        .Where(x => x.DishCode == seletedVm.ItemCode)
                                        .FirstOrDefault();
                        if (comboDishItem != null)
                            comboDishItem.HaveSomeNum = remainingNumber;
                    }
                    else
                    {
                        // Temporary dishes get no badge or tile update.
                        if (!seletedVm.TempDish)
                        {
                            SetAngleText(remainingNumber, "DishsNum" + seletedVm.ItemCode, false);

                            var dishItem =
                                ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == seletedVm.ItemType)
                                    .Where(x => x.DishCode == seletedVm.ItemCode)
                                    .FirstOrDefault();
                            if (dishItem != null)
                                dishItem.HaveSomeNum = remainingNumber;
                        }
                    }
                    #endregion

                    #region 若果做菜法数量为0，初始化页面并重新加载数据

                    // Once the line is gone, the selection is cleared and the carts are re-queried
                    // so the list no longer shows the removed line.
                    if (seletedVm.Number == 0)
                    {
                        this.ViewModel.SelectedItem = null;
                        
                        cartsList = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
                        this.ViewModel.Carts = cartsList;

                        #region 删除后的处理

                        // If the current page is now empty, the list falls back to page 1. For
                        // example, with PageSizeCart 5 and 11 lines on page 3, removing the last
                        // line leaves 10, and Skip(10) returns nothing.
                        if (
                            this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSizeCart)
                                .Take(PageSizeCart).Count() == 0)
                        {
                            PageIndex.Content = 1;

                            this.lBox_CartDish.ItemsSource = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSizeCart)
                                .Take(PageSizeCart);
                        }
                        else
                            this.lBox_CartDish.ItemsSource = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSizeCart)
                                .Take(PageSizeCart);

                        #endregion
                    }
                    #endregion

                    // Passes the list that was just saved, so its contents match what was stored.
                    SetCollectionContent(detMenu.UserTempMenus);

                }
            }
        }
        #endregion

        #region 购物车菜品展开伸缩
        /// <summary>
        /// Expands a line's special panel. It climbs three StackPanels to the row's RadioButton,
        /// whose parent is the CartDishDinnerControls that owns the named SpecialContent panel.
        /// </summary>
        private void CartDownAnDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;

            var button = sender as Button;
            var rowButton = (((button.Parent as StackPanel).Parent as StackPanel).Parent as StackPanel).Parent
                as RadioButton;

            var cartControls = rowButton.Parent as CartDishDinnerControls;

            var specialContent = cartControls.FindName("SpecialContent") as StackPanel;
            var specialQuantity = cartControls.FindName("special") as TextBlock;
            var context = button.DataContext;

            DependencyObject obj = System.Windows.Media.VisualTreeHelper.GetParent(button);
            // Inside the buttons' shared parent, child 1 is the collapse button. This depends on
            // the template putting expand first and collapse second.
            Button collapseButton = VisualTreeHelper.GetChild(obj, 1) as Button;

            button.Visibility = Visibility.Hidden;
            collapseButton.Visibility = Visibility.Visible;
            specialContent.Visibility = Visibility.Visible;
            // A height of NaN lets the panel size to its content again after a collapse set it to
            // 0.
            specialContent.Height = Double.NaN;
        }

        /// <summary>
        /// Collapses the panel, mirroring the expand handler. Child 0 of the shared parent is the
        /// expand button, which becomes visible again.
        /// </summary>
        private void CartUpRetractDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;

            var button = sender as Button;
            var rowButton = (((button.Parent as StackPanel).Parent as StackPanel).Parent as StackPanel).Parent
                as RadioButton;
            var cartControls = rowButton.Parent as CartDishDinnerControls;

            var specialContent = cartControls.FindName("SpecialContent") as StackPanel;
            var specialQuantity = cartControls.FindName("special") as TextBlock;

            var context = button.DataContext;

            DependencyObject obj = System.Windows.Media.VisualTreeHelper.GetParent(button);
            Button expandButton = VisualTreeHelper.GetChild(obj, 0) as Button;

            button.Visibility = Visibility.Hidden;
            expandButton.Visibility = Visibility.Visible;
            specialContent.Visibility = Visibility.Hidden;
            specialContent.Height = 0;
            
        }
        #endregion


        #region 进入制作
        /// <summary>
        /// Opens the make dialog for the selected line and, after OK, rebinds the row and reloads
        /// the cart from storage.
        /// </summary>
        private void BtnMake_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;

            if ((this.ViewModel.SelectedItem == null) || (this.ViewModel.SelectedItem.Id == null))
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!", 500, false);
                return;
            }

            // Scans every RadioButton under the cart list, and the last checked one decides the
            // row control. If none is checked, the new unattached control is kept, so the later
            // DataContext assignment shows nowhere.
            List<RadioButton> ra = controlsHelper.GetChildObjects<RadioButton>(this.lBox_CartDish);

            CartDishDinnerControls cartDishUser = new CartDishDinnerControls();
            foreach (RadioButton r in ra)
            {
                if (r.IsChecked.GetValueOrDefault() == true)
                    cartDishUser = r.Parent as CartDishDinnerControls;
            }

            var seletedVm = this.ViewModel.SelectedItem;
            if (seletedVm.ItemType == OrderItemType.Combo)
            {
                DialogUtil.Toast(_parentWins, "此菜品暂无特殊制作", 500, false);
                return;
            }

            // The false argument and the null last argument are passed to MakeWindow as they are.
            // The dialog is shown only when its IsShow is true after construction.
            MakeWindow mw = new MakeWindow(this.ViewModel.MenuId,false,seletedVm.Id, null);
            mw.TableHouseInfo = this.TableHouseInfo;
            mw.BusinessModel = BusinessModel;
            mw.ParentWindow = _parentWins;
            if (mw.IsShow)
            {
                var sco = mw.ShowDialog(_parentWins);
                if (sco.Value)
                {

                    Menus det = menuService.Query(this.ViewModel.MenuId);

                    // The dialog reports the Id of the line it produced, and the row is rebound to
                    // that stored line.
                    seletedVm.Id = mw.TempMenuDishId;

                    // This call runs with the cart cached before the re-query below. The final
                    // call uses the freshly loaded det.
                    SetCollectionContent(this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);

                    cartDishUser.DataContext = det.UserTempMenus.Where(x => x.Id == mw.TempMenuDishId).First();


                    // Paging restarts at 1 because the edited line's position in CreateOn order
                    // may have changed.
                    PageIndex.Content = 1;
                    List<Menus> cartsList = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = cartsList;
                    this.lBox_CartDish.ItemsSource =
                        this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId)
                            .First()
                            .UserTempMenus.OrderByDescending(x => x.CreateOn)
                            .Skip((Convert.ToInt32(PageIndex.Content) - 1)*PageSizeCart)
                            .Take(PageSizeCart);


                    SetCollectionContent(det.UserTempMenus);

                    this.ViewModel.SelectedItem = null;
                }
            }
            // Reactivates the parent window on every path, including a cancelled or unshown
            // dialog.
            _parentWins.Activate();
        }
        #endregion

        #region 进入口味
        /// <summary>
        /// Opens the flavor dialog for the selected line and then follows the same sequence as the
        /// make handler: rebind the row, reload, page 1, clear the selection. Combos are refused
        /// before any dialog opens.
        /// </summary>
        private void BtnTaste_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;

            if ((this.ViewModel.SelectedItem == null) || (this.ViewModel.SelectedItem.Id == null))
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!", 500, false);
                return;
            }

            List<RadioButton> ra = controlsHelper.GetChildObjects<RadioButton>(this.lBox_CartDish);

            CartDishDinnerControls cartDishUser = new CartDishDinnerControls();
            foreach (RadioButton r in ra)
            {
                if (r.IsChecked.GetValueOrDefault() == true)
                    cartDishUser = r.Parent as CartDishDinnerControls;
            }

            var seletedVm = this.ViewModel.SelectedItem;
            if (seletedVm.ItemType == OrderItemType.Combo)
            {
                DialogUtil.Toast(_parentWins, "此菜品暂无口味", 500, false);
                return;
            }

            FlavorWindow fw = new FlavorWindow(this.ViewModel.MenuId, this.ViewModel.SelectedItem.Id);
            fw.ParentWindow = _parentWins;
            // FlavorWindow decides in its constructor whether it can be shown. When isShow is
            // false, nothing changes apart from the window reactivation.
            if (fw.isShow)
            {
                if (fw.ShowDialog(_parentWins).Value)
                {
                    Menus det = menuService.Query(this.ViewModel.MenuId);

                    // After OK, menuDishId identifies the stored line that the row is rebound to.
                    seletedVm.Id = fw.menuDishId;

                    cartDishUser.DataContext = det.UserTempMenus.Where(x => x.Id == fw.menuDishId).First();

                    SetCollectionContent(this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);


                    PageIndex.Content = 1;
                    List<Menus> cartsList = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = cartsList;

                    this.lBox_CartDish.ItemsSource =
                        this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First()
                            .UserTempMenus.OrderByDescending(x => x.CreateOn)
                            .Skip((Convert.ToInt32(PageIndex.Content) - 1)*PageSizeCart)
                            .Take(PageSizeCart);
                    
                    SetCollectionContent(det.UserTempMenus);

                    this.ViewModel.SelectedItem = null;
                }
            }
            _parentWins.Activate();
        }
        #endregion

        #endregion

        #region 双击选中Item，打开删除气泡
        /// <summary>
        /// Anchors the delete bubble to the double-clicked row. Closing it before opening makes a
        /// bubble that is already open reopen at the new row.
        /// </summary>
        private void CartDishDinnerControls_BtnDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            RadioButton item = sender as RadioButton;
            DelCartDishPopup.PlacementTarget = item;
            DelCartDishPopup.IsOpen = false;
            DelCartDishPopup.IsOpen = true;
        }
        #endregion
    }
}
