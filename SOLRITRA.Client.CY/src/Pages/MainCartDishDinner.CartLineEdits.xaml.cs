/*
 * Deletes a selected cart line or changes its quantity on the dinner cart page, then brings the
 * on-screen counters back in line with what was saved. Both handlers take the line from
 * ViewModel.SelectedItem and persist through menuService. After saving, they recompute the dish's
 * running total from the saved lines and push it to the dish badge through SetAngleText and to the
 * matching InnerDishViewModels entry. They then shift the category Summary totals by the change,
 * pass the lines to SetCollectionContent and clear the selection. Deleting also rebinds the
 * current cart page, and every path closes DelCartDishPopup.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Pages
{
    public partial class MainCartDishDinner : Page
    {
        /// <summary>
        /// Removes the selected line from the saved menu and, only when the save succeeds, updates
        /// the carts, counters, category totals and cart list. With no selection it shows a toast
        /// and returns with the popup still open.
        /// </summary>
        private void BtnDelDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (this.ViewModel.SelectedItem == null || this.ViewModel.SelectedItem.Id == null)
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!");
                return;
            }
            List<RadioButton> rbList = controlsHelper.GetChildObjects<RadioButton>(lBox_CartDish);
            CartDishDinnerControls temp = new CartDishDinnerControls();
            foreach (RadioButton rb in rbList)
            {
                if (rb.IsChecked == true)
                    temp = rb.Parent as CartDishDinnerControls;
            }

            var tempData = this.ViewModel.SelectedItem;
            List<UserTempMenu> tempLst = new List<UserTempMenu>();
            UserTempMenu item = new UserTempMenu();
            // If no menu is found for MenuId, tempLst stays empty, nothing matches below, and the
            // method only closes the popup.
            var menus = menuService.Query(this.ViewModel.MenuId);
            if (menus != null) tempLst = menus.UserTempMenus;

            // Matching is by line Id. The filter at the next step drops every row carrying that
            // Id, and the saved menu is written back with the shortened list.
            var m = tempLst.Where(x => x.Id == tempData.Id);
            if (m != null && m.Count() > 0)
            {
                item = m.FirstOrDefault();
                tempLst = tempLst.Where(x => x.Id != item.Id).ToList();
                menus.UserTempMenus = tempLst;
                // Nothing on screen changes unless Save reports success. On failure the popup just
                // closes and the selection is kept.
                if (menuService.Save(menus))
                {
                    // Carts are reloaded for the dinner business model and this table. The
                    // cart-list rebinding below expects this reload to contain the current MenuId.
                    var data = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = data;
                    decimal HaveSomeNum = 0;
                    if (tempData.ItemType == OrderItemType.MultSpecDish)
                    {
                        // For a multi-spec dish, only multi-spec rows with the same item code count
                        // toward the menu counter. For example, remaining multi-spec rows of 1 and
                        // 2 give 3.
                        // The removed row is already filtered out of tempLst, so it is not
                        // counted.
                        HaveSomeNum = tempLst.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == tempData.ItemCode).Sum(x => x.Number);

                    }
                    else
                    {
                        // For any other type, every remaining row of that type with this item
                        // code counts.
                        HaveSomeNum = tempLst.Where(x => x.ItemType == tempData.ItemType).Where(x => x.ItemCode == tempData.ItemCode).Sum(x => x.Number);
                    }

                    // Combos are counted under the "Combo" category and grouped by ComboKindCode.
                    // Every other item type is grouped by SecondCode, which is why kindsCode is
                    // chosen this way.
                    bool Combo = tempData.ItemType == OrderItemType.Combo ? true : false;
                    string kindsCode = tempData.ItemType == OrderItemType.Combo ? tempData.ComboKindCode : tempData.SecondCode;

                    #region 菜品分类总数量修改
                    if (Combo)
                    {
                        // Lowers the matching combo subcategory's Summary by the removed quantity,
                        // then lowers the "Combo" category total the same way. For example, a
                        // subcategory at 5 with a removed line of 2 becomes 3.
                        decimal data1 = this.ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                        this.ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).First().Summary = data1 - tempData.Number;
                        data1 = this.ViewModel.Categorys.Where(x => x.Code == "Combo").Sum(x => x.Summary);
                        this.ViewModel.Categorys.Where(x => x.Code == "Combo").First().Summary = data1 - tempData.Number;
                    }
                    else
                    {
                        decimal data1 = this.ViewModel.Categorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                        // Temporary dishes leave the category totals unchanged.
                        if (!tempData.TempDish)
                            this.ViewModel.Categorys.Where(x => x.Code == kindsCode).First().Summary = data1 - tempData.Number;
                    }
                    #endregion

                    #region 修改菜单明细菜品数量绑定
                    //临时菜无数量绑定
                    if (!tempData.TempDish)
                    {
                        // The dish entry to update must match item type, item code and spec code.
                        // If none matches, only the badge text is updated.
                        var dayDishs = this.ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == tempData.ItemType).Where(x => x.DishCode == tempData.ItemCode).Where(x => x.SpecCode == tempData.SpecCode);
                        if (dayDishs != null && dayDishs.Count() > 0)
                            dayDishs.First().HaveSomeNum = HaveSomeNum;

                        // The badge key is "ComboNum" or "DishsNum" followed by the item code, so
                        // combos and dishes that share a code do not collide.
                        if (tempData.ItemType == OrderItemType.Combo)
                            SetAngleText(HaveSomeNum, "ComboNum" + tempData.ItemCode, false);
                        else
                            SetAngleText(HaveSomeNum, "DishsNum" + tempData.ItemCode, false);
                    }
                    #endregion

                    #region 修改菜单购物车菜品明细绑定
                    var cartMenus = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus;
                    // PageIndex.Content is read as a 1-based page number, and lines are shown
                    // newest first. If the deletion empties the current page, the list falls back
                    // to the first page. For example, with PageSizeCart 5 and 11 lines, deleting
                    // one leaves 10, so page 3 (skip 10) is empty and page 1 is shown.
                    if (((cartMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * (PageSizeCart))).Take(PageSizeCart)).Count() == 0)
                        lBox_CartDish.ItemsSource = ((cartMenus.OrderByDescending(x => x.CreateOn).Skip((0)).Take(PageSizeCart)));
                    else
                        lBox_CartDish.ItemsSource = ((cartMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * (PageSizeCart)).Take(PageSizeCart)));
                    #endregion

                    // The totals are refreshed from the list that no longer holds the deleted
                    // line, and the selection is cleared because that line is gone.
                    SetCollectionContent(menus.UserTempMenus);
                    this.ViewModel.SelectedItem = null;
                }
            }
            DelCartDishPopup.IsOpen = false;
        }

        /// <summary>
        /// Closes the delete popup without changing anything.
        /// </summary>
        private void btnCloseDelCartDish_Click(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;
        }

        /// <summary>
        /// Opens ModifyNumberWindow for the selected line, which is given the menu and line Ids. On
        /// OK, the saved menu is reread and the view state is adjusted by the difference between
        /// the saved and previous quantities.
        /// </summary>
        private void BtnNumber_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;

            if (this.ViewModel.SelectedItem == null || this.ViewModel.SelectedItem.Id == null)
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!");
                return;
            }
            List<RadioButton> rbList = controlsHelper.GetChildObjects<RadioButton>(lBox_CartDish);
            CartDishDinnerControls temp = new CartDishDinnerControls();
            foreach (RadioButton rb in rbList)
            {
                if (rb.IsChecked == true)
                    temp = rb.Parent as CartDishDinnerControls;
            }
            var data = this.ViewModel.SelectedItem;

            // The dialog is given the parent window so it can be shown modally over it.
            ModifyNumberWindow modifyNumberWindow = new ModifyNumberWindow(this.ViewModel.MenuId, data.Id);
            modifyNumberWindow.ParentWindows = _parentWins;
            var result = modifyNumberWindow.ShowDialog(_parentWins);
            if (result.Value)
            {
                var savedMenu = menuService.Query(this.ViewModel.MenuId);
                // The difference must be taken before data.Number is overwritten on the next line.
                // For example, a quantity changed from 2 to 5 gives num = 3, which is later added
                // to the category totals. A decrease gives a negative num.
                decimal num = savedMenu.UserTempMenus.Where(x => x.Id == data.Id).First().Number - data.Number;
                data.Number = savedMenu.UserTempMenus.Where(x => x.Id == data.Id).First().Number;

                List<UserTempMenu> savedLines = savedMenu.UserTempMenus;

                decimal HaveSomeNum = 0;
                if (data.ItemType == OrderItemType.MultSpecDish)
                {
                    // Multi-spec dishes are summed across all their specs for the same item code,
                    // so the badge shows the dish's total, not one spec's.
                    HaveSomeNum = savedLines.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);
                }
                else
                {
                    // This sums the saved quantities of every row of this type and code,
                    // including the one just changed.
                    HaveSomeNum = savedLines.Where(x => x.ItemType == data.ItemType).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);
                }

                // As with deletion, temporary dishes get no badge or dish-counter update.
                if (!data.TempDish)
                {
                    if (data.ItemType == OrderItemType.Combo)
                        SetAngleText(HaveSomeNum, "ComboNum" + data.ItemCode, false);
                    else
                        SetAngleText(HaveSomeNum, "DishsNum" + data.ItemCode, false);

                    var dayDishs = this.ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == data.ItemType).Where(x => x.DishCode == data.ItemCode).Where(x => x.SpecCode == data.SpecCode);
                    if (dayDishs != null && dayDishs.Count() > 0)
                        dayDishs.First().HaveSomeNum = HaveSomeNum;
                }

                string kindsCode = data.ItemType == OrderItemType.Combo ? data.ComboKindCode : data.SecondCode;
                #region 菜品分类总数量修改
                if (data.ItemType == OrderItemType.Combo)
                {
                    decimal data1 = this.ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                    // Adds the signed difference to the combo subcategory and then to the "Combo"
                    // category total, mirroring the subtraction done on delete.
                    this.ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).First().Summary = data1 + num;
                    data1 = this.ViewModel.Categorys.Where(x => x.Code == "Combo").Sum(x => x.Summary);
                    this.ViewModel.Categorys.Where(x => x.Code == "Combo").First().Summary = data1 + num;
                }
                else
                {
                    decimal data1 = this.ViewModel.Categorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                    // Non-combo category totals change only for non-temporary dishes, even though
                    // data1 is read for every type.
                    if (!data.TempDish)
                        this.ViewModel.Categorys.Where(x => x.Code == kindsCode).First().Summary = data1 + num;
                }
                #endregion

                SetCollectionContent(savedMenu.UserTempMenus);
                this.ViewModel.SelectedItem = null;

                // Every radio button in the cart list is unchecked so the visuals agree with the
                // cleared SelectedItem.
                List<RadioButton> childObjects = controlsHelper.GetChildObjects<RadioButton>(lBox_CartDish);
                foreach (RadioButton radiobutton in childObjects)
                {
                    radiobutton.IsChecked = false;
                }
            }
            // Reactivates the parent window after the dialog closes, whether the user confirmed or
            // cancelled.
            _parentWins.Activate();
        }
    }
}
