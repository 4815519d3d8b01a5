/*
 * Switches the dish grid between category filters and marks dishes as sold out for the dinner cart
 * page. A category click rebuilds ViewModel.TempInnerDishViewModels from
 * ViewModel.InnerDishViewModels, then SetPageCode and GetCanvasDish redraw the paging and the
 * dishes from page 0. A sell-out click either opens SellOutSpecWindow for multi-spec dishes or
 * opens SellOutPopup, whose buttons carry the chosen dish in their DataContext for
 * btnSellOutNow_Click. After a successful sell-out, the dish list for the current category is
 * reloaded, the dish is removed from the saved cart, and the category counts are reduced. Several
 * handlers move keyboard focus back to the search box so typing keeps going to the search input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Client.CY.Modules.Util;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDishDinner.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDishDinner : Page
    {

        private void btnSecondKindsChange_Click(object sender, RoutedEventArgs e)
        {
            RadioButton radioButtonp = (RadioButton)sender;
            // Gives focus back to the search box so typed input keeps reaching the search field
            // after the click.
            _parentWins.seach.TbxInput.Focus();
            int nIndex = 0;
            int nPage = 0;
            int nCount = 0;
            // Reads the first checked page button; its Content and DataContext must both convert
            // to int.
            foreach (object c in PageIndexPanel.Children)
            {
                nCount += 1;
                RadioButton radioButton = c as RadioButton;
                if (radioButton.IsChecked == true)
                {
                    nIndex = Convert.ToInt32(radioButton.Content);
                    nPage = Convert.ToInt32(radioButton.DataContext);
                    break;
                }
            }
            CategoryViewModel data = radioButtonp.DataContext as CategoryViewModel;
            ViewModel.SecondKindsCode = data.Code;
            if (data.CategoryType == CategoryType.All)
            {
                // The second OrderByDescending becomes the main sort key, so dishes are ordered by
                // SecondSortNumber descending; because LINQ sorting is stable, SecondCode
                // descending only settles ties.
                ViewModel.TempInnerDishViewModels = ViewModel.InnerDishViewModels.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList();
                // Paging is built from the unsorted full list, while the grid draws the sorted
                // copy; both hold the same dishes.
                SetPageCode(ViewModel.InnerDishViewModels, true);
                GetCanvasDish(ViewModel.TempInnerDishViewModels, 0);

            }
            else if (data.CategoryType == CategoryType.DishCategory)
            {
                // Combo and add-on (AdditionalItem) dishes are left out of a dish category even
                // when their SecondCode matches.
                List<InnerDishViewModel> tsx = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType != OrderItemType.Combo).Where(x => x.OrderItemType != OrderItemType.AdditionalItem).Where(x => x.SecondCode == data.Code).ToList();
                ViewModel.TempInnerDishViewModels = tsx;
                SetPageCode(tsx, true);
                GetCanvasDish(tsx.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList(), 0);
            }
            else if (data.CategoryType == CategoryType.ComboCategory && data.HasSub)
            {
                // A combo category with sub-categories only opens the sub-category popup under the
                // clicked button; the dish grid is left unchanged until a sub-category is chosen.
                ComboKinds.PlacementTarget = radioButtonp;
                // Closing before opening makes the popup reopen at the new placement target even
                // if it was already open.
                ComboKinds.IsOpen = false;
                ComboKinds.IsOpen = true;
                ListBox_ComboKinds.ItemsSource = data.SubCategorys;
            }
            else if (data.CategoryType == CategoryType.ComboCategory && !data.HasSub)
            {
                ComboKinds.IsOpen = false;
                // A combo category without sub-categories matches combos on ComboKindsCode, not on
                // SecondCode.
                List<InnerDishViewModel> tsx = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == SOLRITRA.Client.DtoModel.ViewModel.OrderItemType.Combo).Where(x => x.ComboKindsCode == data.Code).ToList();
                ViewModel.TempInnerDishViewModels = tsx;
                SetPageCode(tsx, true);
                GetCanvasDish(tsx.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList(), 0);
            }

        }
        /// <summary>
        /// 设置分类
        /// </summary>
        private void SetPointSecondKinds()
        {
            List<RadioButton> combos = controlsHelper.GetChildObjects<RadioButton>(this.lBox_SecondKinds);
        }

        /// <summary>
        /// 点击沽清按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SellOutDish_BtnSellOutClicked(object sender, RoutedEventArgs e)
        {
            Button btnSellOut = (Button)sender;
            _parentWins.seach.TbxInput.Focus();
            InnerDishViewModel dish = new InnerDishViewModel();
            // The button name holds a five-character prefix followed by the dish code; for
            // example, "Combo123" gives prefix "Combo" and code "123". First() throws if no dish
            // of that kind has the code.
            string dishCode = btnSellOut.Name.Substring(5);
            if (btnSellOut.Name.Substring(0, 5) == "Combo")
            {
                dish = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == OrderItemType.Combo).Where(x => x.DishCode == dishCode).First();
            }
            else
                dish = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType != OrderItemType.Combo).Where(x => x.DishCode == dishCode).First();

            // Multi-spec dishes are sold out per spec in a dialog; every other type uses the quick
            // popup below.
            if (dish.OrderItemType == OrderItemType.MultSpecDish)
            {
                SellOutExtend so = new SellOutExtend()
                {
                    DishCode = dish.DishCode,
                    DishName = dish.DishName,
                    IsSpec = dish.OrderItemType == OrderItemType.MultSpecDish ? DefaultBoolean.True : DefaultBoolean.False,
                    SpecCode = dish.SpecCode,
                    SellOutNum = dish.SellOutNum
                };

                SellOutSpecWindow sellOutWindow = new SellOutSpecWindow(so);
                sellOutWindow.ParentWindow = this._parentWins;
                sellOutWindow.MultSpec = dish.MultSpec;
                // The list is refreshed only when the dialog returns true.
                if (WindowExtension.ShowDialog(sellOutWindow, _parentWins).Value)
                {
                    // "All" or an empty code reloads the whole dish page; any other code rebuilds
                    // only the current category.
                    if (ViewModel.SecondKindsCode == "All" || ViewModel.SecondKindsCode == "")
                    { DishPageQuery(null, true, true); }
                    else
                    {
                        //根据返回的沽清信息进行加载数据
                        CategoryViewModel secondKinds = ViewModel.Categorys.Where(x => x.Code == ViewModel.SecondKindsCode).FirstOrDefault();
                        SecondCategoryDto iData = new SecondCategoryDto() { SecondCode = ViewModel.SecondKindsCode, SortNumber = secondKinds == null ? 0 : secondKinds.SortNumber };
                        List<QuickOrderView> quickOrders = new List<QuickOrderView>();
                        List<CategoryViewModel> kindsVM = new List<CategoryViewModel>();
                        // Keeps every dish outside the current category; GetSecondKinds receives
                        // this list by ref, and the list it leaves becomes the new
                        // InnerDishViewModels.
                        List<InnerDishViewModel> dishVM = ViewModel.InnerDishViewModels.Where(x => x.SecondCode != ViewModel.SecondKindsCode).ToList();
                        // First() throws when no cart has ViewModel.MenuId; btnSellOutNow_Click
                        // falls back to the first cart instead.
                        GetSecondKinds(iData, null, ref kindsVM, ref dishVM, ref quickOrders, ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                        ViewModel.InnerDishViewModels = dishVM;

                        List<InnerDishViewModel> tsx = ViewModel.SecondKindsCode == "" ? ViewModel.InnerDishViewModels : ViewModel.InnerDishViewModels.Where(x => x.SecondCode == ViewModel.SecondKindsCode).ToList();
                        ViewModel.TempInnerDishViewModels = tsx;
                        SetPageCode(tsx, true);
                        GetCanvasDish(tsx, 0);
                    }

                }
            }
            else
            {
                // Both popup buttons get the dish as DataContext; btnSellOutNow_Click reads it
                // back from there.
                btnSellOutNow.DataContext = dish;
                btnSellOutNum.DataContext = dish;
                SellOutPopup.PlacementTarget = btnSellOut;
                SellOutPopup.IsOpen = false;
                SellOutPopup.IsOpen = true;
            }
            // Marks the routed click as handled so parent elements do not process it again.
            e.Handled = true;
        }

        private void btnSellOutNow_Click(object sender, RoutedEventArgs e)
        {
            Button btnSellOutNow = (Button)sender;
            _parentWins.seach.TbxInput.Focus();
            InnerDishViewModel dish = btnSellOutNow.DataContext as InnerDishViewModel;
            StoreSellOutSettingResponseDto dto = new StoreSellOutSettingResponseDto();
            // IsSpec is True only for multi-spec dishes, and the spec code is sent with it;
            // PreSellNumber 0 is the value the immediate sell-out button always sends.
            StoreSellOutSettingRequestDto save = new StoreSellOutSettingRequestDto() { SpecCode = dish.SpecCode, DishCode = dish.DishCode, IsSpec = dish.OrderItemType == OrderItemType.MultSpecDish ? DefaultBoolean.True : DefaultBoolean.False, PreSellNumber = 0, StoreId = Session.StoreId, Token = Session.Token };
            dto = sellOutService.SellOutSetting(save);
            // On failure nothing is refreshed; the server message is shown and the parent window
            // is reactivated.
            if (dto.Status)
            {
                SellOutPopup.IsOpen = false;
                DialogUtil.Toast(_parentWins, "沽清成功", 500);

                //修改沽清菜价格没有所有页调用  
                SOLRITRA.Client.DtoModel.ViewModel.Menu.DishLoading();

                if (ViewModel.SecondKindsCode == "All" || ViewModel.SecondKindsCode == "")
                { DishPageQuery(null, true, true); }
                else
                {
                    //根据返回的沽清信息进行加载
                    CategoryViewModel secondKinds = ViewModel.Categorys.Where(x => x.Code == ViewModel.SecondKindsCode).FirstOrDefault();
                    SecondCategoryDto iData = new SecondCategoryDto() { SecondCode = ViewModel.SecondKindsCode, SortNumber = secondKinds == null ? 0 : secondKinds.SortNumber };
                    List<QuickOrderView> quickOrders = new List<QuickOrderView>();
                    List<CategoryViewModel> kindsVM = new List<CategoryViewModel>();
                    List<InnerDishViewModel> dishVM = ViewModel.InnerDishViewModels.Where(x => x.SecondCode != ViewModel.SecondKindsCode).ToList();

                    // Uses the cart matching MenuId, or the first cart if none matches; a null
                    // UserTempMenus is replaced by an empty list on the next line.
                    Menus tm = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).FirstOrDefault() == null ? ViewModel.Carts.FirstOrDefault() : ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).FirstOrDefault();
                    GetSecondKinds(iData, null, ref kindsVM, ref dishVM, ref quickOrders, tm.UserTempMenus == null ? new List<UserTempMenu>() : tm.UserTempMenus);
                    ViewModel.InnerDishViewModels = dishVM;

                    List<InnerDishViewModel> tsx = ViewModel.SecondKindsCode == "" ? ViewModel.InnerDishViewModels : ViewModel.InnerDishViewModels.Where(x => x.SecondCode == ViewModel.SecondKindsCode).ToList();
                    // The same stable double sort as the category handler: SecondSortNumber
                    // descending, with SecondCode descending only breaking ties.
                    ViewModel.TempInnerDishViewModels = tsx.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList();
                    SetPageCode(ViewModel.TempInnerDishViewModels, true);
                    GetCanvasDish(ViewModel.TempInnerDishViewModels, 0);
                }


                //更新购物车
                Menus data = menuService.Query(ViewModel.MenuId);
                if (data != null)
                {
                    #region 更新购物车
                    List<UserTempMenu> lists = data.UserTempMenus;
                    // Only the first cart item with the same item type and code is removed; any
                    // further duplicates stay in the cart.
                    var temp = lists.Where(x => x.ItemType == dish.OrderItemType)
                    .Where(x => x.ItemCode == dish.DishCode).FirstOrDefault();
                    if (temp != null)
                        lists = lists.Where(x => x.Id != temp.Id).ToList();
                    data.UserTempMenus = lists;

                    // The cart list and count changes below that depend on the save run only if
                    // Save returns true; the category counts are updated either way.
                    if (menuService.Save(data))
                    {
                        List<Menus> getRight = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
                        ViewModel.Carts = getRight;
                        // Shows the current cart page, newest first; for example, page 2 with
                        // PageSizeCart 10 skips 10 items and shows items 11 to 20. First() throws
                        // if the reloaded carts lack MenuId.
                        this.lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSizeCart).Take(PageSizeCart);
                    }
                    #endregion
                    #region  // 2017-1-5  修改临时菜品的菜品分类的统计数量
                    // Combos are counted under their combo kind; all other dishes are counted
                    // under their second category.
                    string kindsCode = dish.OrderItemType == OrderItemType.Combo ? dish.ComboKindsCode : dish.SecondCode;
                    //2017-01-18  更改沽清统计方式
                    if (dish.OrderItemType == OrderItemType.Combo)
                    {
                        // The sum covers every sub-category with this code, but the result minus
                        // HaveSomeNum is written only to the first one; for example, a summary of
                        // 5 with HaveSomeNum 2 becomes 3.
                        var summary = ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys
                            .Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                        ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys
                            .Where(x => x.Code == kindsCode).First().Summary = summary - dish.HaveSomeNum;

                        // The top-level "Combo" category is reduced by the same HaveSomeNum so it
                        // stays in step with its sub-category.
                        summary = ViewModel.Categorys.Where(x => x.Code == "Combo").Sum(x => x.Summary);
                        ViewModel.Categorys.Where(x => x.Code == "Combo").First().Summary = summary - dish.HaveSomeNum;
                    }
                    else
                    {
                        // For a non-combo dish, only the matching second category is reduced;
                        // First() throws if no category has that code.
                        var summary = ViewModel.Categorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                        ViewModel.Categorys.Where(x => x.Code == kindsCode).First().Summary = summary - dish.HaveSomeNum;
                    }
                    SetCollectionContent(data.UserTempMenus);
                    #endregion
                }
            }
            else
            {
                DialogUtil.ShowError(this, dto.Message, SOLRITRA.Utils.Enums.DialogIcon.Error);
            }
            // Brings the parent window back to the front after either the success or the error
            // path.
            _parentWins.Activate();
        }

    }
}
