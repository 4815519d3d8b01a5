/*
 * Partial-class event handlers for marking dishes as sold out and for paging the category strip
 * and the cart list. A dish button's click resolves its InnerDishViewModel from the button name.
 * Multi-spec dishes go to a modal spec window. Other dishes go to a popup whose two buttons carry
 * the same model through DataContext: one sells out at once through sellOutService, the other
 * opens a stock-count window. After any successful change the dish page is rebuilt, either from
 * scratch on the home view or by reloading only the selected second-level category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Utils;
using SOLRITRA.Client.Service;

namespace SOLRITRA.Client.CY.Pages
{
    public partial class MainCartDish
    {
        /// <summary>
        /// 沽清菜品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SellOutDish_BtnSellOutClicked(object sender, RoutedEventArgs e)
        {
            // The sender must be a Button whose Name is a five-character prefix followed by the
            // dish code.
            var btn = (Button)sender;
            // Every handler here hands keyboard focus back to the search box so typed input keeps
            // going there after a button click.
            _parentWin.seach.TbxInput.Focus();
            InnerDishViewModel model = new InnerDishViewModel();
            // For example, a name of "Combo123" gives the dish code "123" and, through the check
            // below, the combo lookup.
            string _dishCode = btn.Name.Substring(5);
            // Combo and non-combo items are searched separately, so a combo and a dish may share a
            // code without clashing; First throws if no item matches.
            if (btn.Name.Substring(0, 5) == "Combo")
            {
                model = this.ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == OrderItemType.Combo).Where(x => x.DishCode == _dishCode).First();
            }
            else
                model = this.ViewModel.InnerDishViewModels.Where(x => x.OrderItemType != OrderItemType.Combo).Where(x => x.DishCode == _dishCode).First();

            // Multi-spec dishes go to the spec sell-out window, which lists their specs; every other
            // type opens the popup, where staff choose between selling out now and entering a
            // stock count.
            if (model.OrderItemType == OrderItemType.MultSpecDish)
            {
                // Within this branch the type is MultSpecDish, so IsSpec always comes out True.
                SellOutExtend entity = new SellOutExtend()
                {
                    DishCode = model.DishCode,
                    DishName = model.DishName,
                    IsSpec = model.OrderItemType == OrderItemType.Dish ? DefaultBoolean.False : DefaultBoolean.True,
                    SpecCode = model.SpecCode,
                    SellOutNum = model.SellOutNum,
                };
                var win = new Views.SellOutSpecWindow(entity);
                win.ParentWindow = this._parentWin;
                win.MultSpec = model.MultSpec;
                // The page is refreshed only when the dialog returns true; a false result leaves
                // the page untouched.
                var showResult = win.ShowDialog(this._parentWin);
                if (showResult.Value == true)
                {
                    // "All" or an empty category code means the home view, which reloads the whole
                    // dish page.
                    if (this.ViewModel.SecondKindsCode == "All" || this.ViewModel.SecondKindsCode == "")
                    {
                        //1、首页直接重新加载页面显示
                        this.DishPageQuery(null, true, true);
                    }
                    else
                    {
                        //2、选择的是分类,需要加载分类和菜品到页面上
                        CategoryViewModel _categoryVM = this.ViewModel.Categorys.Where(x => x.Code == this.ViewModel.SecondKindsCode).FirstOrDefault();
                        // When the selected code is not found in Categorys, SortNumber falls back
                        // to 0.
                        SecondCategoryDto _selectCategory = new SecondCategoryDto()
                        {
                            SecondCode = this.ViewModel.SecondKindsCode,
                            SortNumber = _categoryVM == null ? 0 : _categoryVM.SortNumber,
                        };
                        List<CategoryViewModel> _tempCategories = new List<CategoryViewModel>();
                        // Keeps the dishes of every other category and drops the selected one's,
                        // so GetSecondKinds can put back a fresh copy through the ref list.
                        List<InnerDishViewModel> _tempList = this.ViewModel.InnerDishViewModels.Where(x => x.SecondCode != this.ViewModel.SecondKindsCode).ToList();
                        // The cart whose Id equals MenuId supplies its UserTempMenus; First throws
                        // if no cart has that Id.
                        this.GetSecondKinds(_selectCategory, null, ref _tempCategories, ref _tempList, this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);
                        this.ViewModel.InnerDishViewModels = _tempList;
                        List<InnerDishViewModel> categoryDishes = this.ViewModel.SecondKindsCode == "" ? this.ViewModel.InnerDishViewModels : this.ViewModel.InnerDishViewModels.Where(x => x.SecondCode == this.ViewModel.SecondKindsCode).ToList();
                        // TempInnerDishViewModels holds the dishes currently laid out, i.e. only
                        // the selected category's.
                        this.ViewModel.TempInnerDishViewModels = categoryDishes;
                        //创建页面
                        this.SetPageCode(categoryDishes, true);
                        // Page setup runs before drawing, and drawing starts at page index 0.
                        this.GetCanvasDish(categoryDishes, 0);
                    }
                }
            }
            else
            {
                // Both popup buttons get the same model, which btnSellOutNow_Click and
                // btnSellOutNum_Click read back from DataContext.
                btnSellOutNow.DataContext = model;
                btnSellOutNum.DataContext = model;
                SellOutPopup.PlacementTarget = btn;
                // Closing before opening makes a popup that is already open for another dish
                // reopen at the new PlacementTarget, since setting IsOpen to true again would do
                // nothing.
                SellOutPopup.IsOpen = false;
                SellOutPopup.IsOpen = true;
            }
            // Marks the routed click as handled so it does not bubble further up the visual tree.
            e.Handled = true;
        }

        /// <summary>
        /// 立即沽清
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellOutNow_Click(object sender, RoutedEventArgs e)
        {
            Button _btnSellOutNow = (Button)sender;
            _parentWin.seach.TbxInput.Focus();
            // The model comes from the DataContext that SellOutDish_BtnSellOutClicked set on this
            // button.
            InnerDishViewModel item = _btnSellOutNow.DataContext as InnerDishViewModel;
            StoreSellOutSettingResponseDto res = new StoreSellOutSettingResponseDto();

            // PreSellNumber 0 sets the stock to zero, i.e. sold out now; IsSpec is False only for
            // a plain Dish and True for every other type, combos included.
            res = sellOutService.SellOutSetting(new StoreSellOutSettingRequestDto { SpecCode = item.SpecCode, DishCode = item.DishCode, IsSpec = item.OrderItemType == OrderItemType.Dish ? DefaultBoolean.False : DefaultBoolean.True, PreSellNumber = 0, StoreId = Session.StoreId, Token = Session.Token });

            // On failure the popup stays open and the service message is shown; nothing is
            // reloaded.
            if (res.Status)
            {
                SellOutPopup.IsOpen = false;
                DialogUtil.Toast(this._parentWin, "沽清成功", 500, false);
                // Menu.DishLoading runs before the page rebuild below.
                SOLRITRA.Client.DtoModel.ViewModel.Menu.DishLoading();
                if (this.ViewModel.SecondKindsCode == "All" || this.ViewModel.SecondKindsCode == "")
                {
                    //1、首页直接重新加载页面显示
                    this.DishPageQuery(null, true, true);
                }
                else
                {
                    //2、选择的是分类,需要加载分类和菜品到页面上
                    CategoryViewModel _categoryVM = this.ViewModel.Categorys.Where(x => x.Code == this.ViewModel.SecondKindsCode).FirstOrDefault();
                    SecondCategoryDto _selectCategory = new SecondCategoryDto()
                    {
                        SecondCode = this.ViewModel.SecondKindsCode,
                        SortNumber = _categoryVM == null ? 0 : _categoryVM.SortNumber,
                    };
                    List<CategoryViewModel> _tempCategories = new List<CategoryViewModel>();
                    List<InnerDishViewModel> _tempList = this.ViewModel.InnerDishViewModels.Where(x => x.SecondCode != this.ViewModel.SecondKindsCode).ToList();
                    this.GetSecondKinds(_selectCategory, null, ref _tempCategories, ref _tempList, this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);
                    this.ViewModel.InnerDishViewModels = _tempList;
                    List<InnerDishViewModel> categoryDishes = this.ViewModel.SecondKindsCode == "" ? this.ViewModel.InnerDishViewModels : this.ViewModel.InnerDishViewModels.Where(x => x.SecondCode == this.ViewModel.SecondKindsCode).ToList();
                    // The second OrderByDescending re-sorts the whole list, so SecondSortNumber is
                    // the main key and SecondCode only orders ties; the page is then built from
                    // this sorted list.
                    this.ViewModel.TempInnerDishViewModels = categoryDishes.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList();
                    //创建页面
                    this.SetPageCode(this.ViewModel.TempInnerDishViewModels, true);
                    this.GetCanvasDish(this.ViewModel.TempInnerDishViewModels, 0);
                }
                // Brings the main window forward again after the toast.
                _parentWin.Activate();
            }
            else
            {
                DialogUtil.ShowError(this, res.Message);
            }
        }

        /// <summary>
        /// 请输入库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellOutNum_Click(object sender, RoutedEventArgs e)
        {
            // The popup is closed first so it is no longer showing over the modal stock window.
            this.SellOutPopup.IsOpen = false;
            Button _btnSellOutNum = (Button)sender;
            _parentWin.seach.TbxInput.Focus();
            InnerDishViewModel item = _btnSellOutNum.DataContext as InnerDishViewModel;

            // Built the same way as the spec-window entity; SellOutNum carries the dish's current
            // count into the window.
            SellOutExtend entity = new SellOutExtend()
            {
                DishCode = item.DishCode,
                DishName = item.DishName,
                IsSpec = item.OrderItemType == OrderItemType.Dish ? DefaultBoolean.False : DefaultBoolean.True,
                SpecCode = item.SpecCode,
                SellOutNum = item.SellOutNum,
            };
            var win = new Views.SellOutNumWindow(entity);
            win.ParentWindow = this._parentWin;
            // As with the spec window, only a true result triggers the refresh.
            if (win.ShowDialog().Value == true)
            {
                if (this.ViewModel.SecondKindsCode == "All" || this.ViewModel.SecondKindsCode == "")
                {
                    //1、首页直接重新加载页面显示
                    this.DishPageQuery(null, true, true);
                }
                else
                {
                    //2、选择的是分类,需要加载分类和菜品到页面上
                    CategoryViewModel _categoryVM = this.ViewModel.Categorys.Where(x => x.Code == this.ViewModel.SecondKindsCode).FirstOrDefault();
                    SecondCategoryDto _selectCategory = new SecondCategoryDto()
                    {
                        SecondCode = this.ViewModel.SecondKindsCode,
                        SortNumber = _categoryVM == null ? 0 : _categoryVM.SortNumber,
                    };
                    List<CategoryViewModel> _tempCategories = new List<CategoryViewModel>();
                    List<InnerDishViewModel> _tempList = this.ViewModel.InnerDishViewModels.Where(x => x.SecondCode != this.ViewModel.SecondKindsCode).ToList();
                    this.GetSecondKinds(_selectCategory, null, ref _tempCategories, ref _tempList, this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);
                    this.ViewModel.InnerDishViewModels = _tempList;
                    List<InnerDishViewModel> categoryDishes = this.ViewModel.SecondKindsCode == "" ? this.ViewModel.InnerDishViewModels : this.ViewModel.InnerDishViewModels.Where(x => x.SecondCode == this.ViewModel.SecondKindsCode).ToList();
                    // The sorted copy goes to TempInnerDishViewModels, while SetPageCode and
                    // GetCanvasDish below receive the unsorted categoryDishes.
                    this.ViewModel.TempInnerDishViewModels = categoryDishes.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList();
                    //创建页面
                    this.SetPageCode(categoryDishes, true);
                    this.GetCanvasDish(categoryDishes, 0);
                }
            }
        }

        /// <summary>
        /// 左移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeft_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            List<ScrollViewer> scrollViewerList = new List<ScrollViewer>();
            // Uses the first ScrollViewer found inside the category ListBox; indexing [0] throws
            // if none has been generated.
            scrollViewerList = GetChildObjects<ScrollViewer>(lBox_SecondKinds);
            ScrollViewer scr = scrollViewerList[0];
            // PageLeft scrolls back by one viewport width.
            scr.PageLeft();
        }

        /// <summary>
        /// 右移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToRight_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            List<ScrollViewer> scrollViewerList = new List<ScrollViewer>();
            scrollViewerList = GetChildObjects<ScrollViewer>(lBox_SecondKinds);
            ScrollViewer scr = scrollViewerList[0];
            // PageRight scrolls forward by one viewport width.
            scr.PageRight();
        }

        /// <summary>
        /// 判断stackpanel滚动条是否滚到底
        /// </summary>
        /// <param name="scr"></param>
        /// <param name="panel"></param>
        /// <returns></returns>
        private bool GetIsBottom(ScrollViewer scr, StackPanel panel)
        {
            // Besides the check, this moves focus to the search box as a side effect.
            _parentWin.seach.TbxInput.Focus();
            double _scrOffset = scr.HorizontalOffset;
            double _scrView = scr.ViewportWidth;
            double _panelWidth = panel.ActualWidth;
            // Needs exact equality: offset 300 plus viewport 500 against a panel 800 wide gives
            // true, but any fractional gap gives false.
            if (_scrOffset + _scrView == _panelWidth)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 购物车菜品上页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToUpMove_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Page numbers are 1-based and live as text in the PageIndex label, so page 1 is the
            // lower bound.
            if (Convert.ToInt32(PageIndex.Content) != 1)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) - 1;
                // The current cart's items are listed newest first by CreateOn.
                var dishList = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).FirstOrDefault().UserTempMenus.OrderByDescending(x => x.CreateOn);
                // Six items per page: page 3 skips 12 and shows items 13 to 18.
                var list = dishList.Skip((Convert.ToInt32(PageIndex.Content) - 1) * 6).Take(6);
                lBox_CartDish.ItemsSource = list;
            }
            else
            {
                DialogUtil.Toast(this._parentWin, "没有上一页了!", 500, false);
            }
        }

        /// <summary>
        /// 购物车菜品下页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToDownMove_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Count holds the total page count; 0 means an empty cart, so paging is refused as it
            // is on the last page, e.g. page 2 of 2.
            if (Convert.ToInt32(PageIndex.Content) != Convert.ToInt32(Count.Content) && Convert.ToInt32(Count.Content) != 0)
            {
                PageIndex.Content = Convert.ToInt32(PageIndex.Content) + 1;
                var dishList = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).FirstOrDefault().UserTempMenus.OrderByDescending(x => x.CreateOn);
                // Same six-per-page slice as the previous-page handler, taken after the index has
                // been raised.
                var list = dishList.Skip((Convert.ToInt32(PageIndex.Content) - 1) * 6).Take(6);
                lBox_CartDish.ItemsSource = list;
            }
            else
            {
                DialogUtil.Toast(this._parentWin, "没有下一页了!", 500, false);
            }
        }
    }
}
