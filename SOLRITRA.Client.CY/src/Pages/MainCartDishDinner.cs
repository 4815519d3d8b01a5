/*
 * Builds the dish tiles and quick-order entries for the dinner menu from dish data, and adds
 * dishes to the table's cart from a tile button or a text search. BuilderInnerDishViewModel turns
 * each dish into one InnerDishViewModel, plus one or more QuickOrderView entries, splitting
 * multi-spec dishes from plain ones. Button clicks and search hits both end in AddCart. AddCart
 * opens ComboDish for combos and MakeWindow for multi-spec dishes, or when that window asks to be
 * shown; otherwise it saves one unit directly through a dispatched call. After a successful add,
 * the table's menus are re-read from menuService into ViewModel.Carts, badge counts are refreshed,
 * and the first cart page is redrawn, newest lines first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Pages
{
    public partial class MainCartDishDinner
    {
        /// <summary>
        /// Appends exactly one model to listDish per call. The multi-spec branch needs IsSpec True
        /// and at least one MultSpec entry; a spec dish with a null or empty MultSpec falls to the
        /// plain branch and is priced at d.Price. With no tempMenu, the badge count HaveSomeNum
        /// stays 0.
        /// </summary>
        public void BuilderInnerDishViewModel(int secondSortNumber, DishSingleDto dishSingle, ref List<InnerDishViewModel> listDish,
          ref List<QuickOrderView> orderViews, List<UserTempMenu> tempMenu = null)
        {
            DishSingleDto d = dishSingle;
            InnerDishViewModel model = new InnerDishViewModel();

            if (d.IsSpec == DefaultBoolean.True && d.MultSpec != null && d.MultSpec.Count > 0)
            {
                // Finds the lowest spec price for the tile. For specs priced 28, 22 and 35, min
                // starts at 28 when k is 0, drops to 22, and stays there because 35 is higher.
                decimal min;
                min = 0;
                for (int k = 0; k < d.MultSpec.Count; k++)
                {
                    if (k == 0)
                        min = d.MultSpec[k].SpecPrice;
                    if (d.MultSpec[k].SpecPrice < min)
                        min = d.MultSpec[k].SpecPrice;
                }
                // The tile shows the cheapest spec price and leaves SpecCode empty, because the
                // spec is picked later in MakeWindow. Specs are stored with the highest
                // SpecSortNumber first.
                model = new InnerDishViewModel
                    {
                        DishCode = d.DishCode,
                        DishName = d.DishName,
                        HaveSomeNum = 0,
                        SecondCode = d.SecondCode,
                        ImageUrl = d.ImgPath,
                        Bitmap = SetImageUrl(d.ImgPath),
                        IsAllowedSellOut = DefaultBoolean.True,
                        OrderItemType = OrderItemType.MultSpecDish,
                        Price = min,
                        SpecCode = "",
                        SpecName = "",
                        UnitCode = d.Unit,
                        UnitName = d.UnitTitle,
                        Surplus = d.SellNum - d.SellOutNum,
                        SellNum = d.SellNum,
                        SellOutNum = d.SellOutNum,
                        SpellCode = d.SpellCode,
                        BarCode = d.BarCode ?? "",
                        MultSpec = d.MultSpec.OrderByDescending(x => x.SpecSortNumber).ToList(),
                        AllowDiscount = d.AllowDiscount,
                        AllowMbrDiscount = d.AllowMbrDiscount,
                        CostPrice = d.CostPrice,
                        ProDepCode = d.ProDepCode,
                        ProDepName = d.ProDepName,
                        PrtDepCode = d.PrtDepCode,
                        PrtDepName = d.PrtDepName,
                        StoreId = d.StoreId,
                        Unit = d.Unit,
                        UnitTitle = d.UnitTitle,
                        SecondSortNumber = secondSortNumber,
                        SortNumber = d.SortNumber
                    };
                // Each spec gets its own quick-order entry, labelled with the dish name and the
                // spec in brackets, such as "Noodles(Large)" for dish "Noodles" and spec "Large".
                foreach (var t in d.MultSpec)
                {
                    QuickOrderView v = new QuickOrderView
                        {
                            BarCode = d.BarCode,
                            DishCode = d.DishCode,
                            DishName = d.DishName,
                            SpecCode = t.SpecCode,
                            SpecName = t.SpecName,
                            SpellCode = d.SpellCode,
                            ViewName = d.DishName + "(" + t.SpecName + ")",
                            OrderItemType = OrderItemType.MultSpecDish,
                            SecondCode = d.SecondCode
                        };
                    orderViews.Add(v);
                }
                // The cart count sums only MultSpecDish entries for multi-spec dishes and only Dish
                // entries below, so the two kinds never share a badge total.
                if (tempMenu != null)
                    model.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.MultSpecDish)
                                                .Where(x => x.ItemCode == model.DishCode).Sum(x => x.Number);
            }
            else
            {
                // A plain dish gets a single model priced at d.Price, with empty spec fields.
                model = new InnerDishViewModel(){
                                             DishCode = d.DishCode,
                                             DishName = d.DishName,
                                             HaveSomeNum = 0,
                                             SecondCode = d.SecondCode,
                                             ImageUrl = d.ImgPath,
                                             Bitmap = SetImageUrl(d.ImgPath),
                                             IsAllowedSellOut = DefaultBoolean.True,
                                             OrderItemType = OrderItemType.Dish,
                                             Price = d.Price,
                                             SpecCode = "",
                                             SpecName = "",
                                             UnitCode = d.Unit,
                                             UnitName = d.UnitTitle,
                                             Surplus = d.SellNum - d.SellOutNum,
                                             SellNum = d.SellNum,
                                             SellOutNum = d.SellOutNum,
                                             SpellCode = d.SpellCode,
                                             BarCode = d.BarCode??"",
                                             AllowDiscount = d.AllowDiscount,
                                             AllowMbrDiscount = d.AllowMbrDiscount,
                                             CostPrice = d.CostPrice,
                                             ProDepCode = d.ProDepCode,
                                             ProDepName = d.ProDepName,
                                             PrtDepCode = d.PrtDepCode,
                                             PrtDepName = d.PrtDepName,
                                             StoreId = d.StoreId,
                                             Unit = d.Unit,
                                             UnitTitle = d.UnitTitle,
                                             SecondSortNumber = secondSortNumber,
                                             SortNumber = d.SortNumber
                                         };
                QuickOrderView v = new QuickOrderView
                                       {
                                           BarCode = d.BarCode,
                                           DishCode = d.DishCode,
                                           DishName = d.DishName,
                                           SpecCode = "",
                                           SpecName = "",
                                           SpellCode = d.SpellCode,
                                           ViewName = d.DishName,
                                           OrderItemType = OrderItemType.Dish,
                                           SecondCode = d.SecondCode
                                       };
                // The badge count is the sum of Number over temp menu lines of type Dish with this
                // dish code; if no lines match, the sum is 0.
                if (tempMenu != null)
                    model.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.Dish)
                                               .Where(x => x.ItemCode == model.DishCode).Sum(x => x.Number);
                orderViews.Add(v);
            }
            listDish.Add(model);
        }
        #region 文本查询
        /// <summary>
        /// The button Name carries the item kind and code: the first five characters are a prefix
        /// and the rest is the dish code, so "ComboA01" gives code "A01". A name shorter than five
        /// characters makes Substring throw. First throws when no model matches.
        /// </summary>
        private void AddDish_UserControlBtnClicked(object sender, RoutedEventArgs e)
        {
            Button temp = (Button)sender;

            // Focus goes back to the search box first, so typing can go on after the add.
            _parentWins.seach.TbxInput.Focus();
            InnerDishViewModel tempdish = new InnerDishViewModel();
            string dishCode = temp.Name.Substring(5);
            // Combos and dishes can share a code, so the prefix picks which group to search.
            if (temp.Name.Substring(0, 5) == "Combo")
            {
                tempdish = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == OrderItemType.Combo)
                            .Where(x => x.DishCode == dishCode).First();
            }
            else
                tempdish = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType != OrderItemType.Combo)
                                           .Where(x => x.DishCode == dishCode).First();
            AddCart(tempdish);

        }
        /// <summary>
        /// Routes by item type. Combos always open a dialog; other items open MakeWindow only when
        /// needed, and otherwise add one unit directly.
        /// </summary>
        private void AddCart(InnerDishViewModel data)//添加菜品到购物车
        {

            if (data.OrderItemType == OrderItemType.Combo)
            {

                // The dialog works on the shared ViewModel and starts from the current MenuId;
                // once it returns true, its MenuId is copied back.
                ComboDish combDish = new ComboDish(data.DishName, data.DishCode);
                combDish.ParentWindows = _parentWins;
                combDish.ViewModel = ViewModel;
                combDish.MenuId = ViewModel.MenuId;
                if (combDish.ShowDialog(_parentWins) == true)
                {
                    List<Menus> menus = new List<Menus>();
                    // Re-reads every dinner menu for the table, so the cart shows what the dialog
                    // saved.
                    menus = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);

                    this.ViewModel.Carts = menus;
                    this.ViewModel.MenuId = combDish.MenuId;

                    // First throws if no menu carries the current MenuId. Where returns a
                    // sequence, not null, so the block below runs even when no combo lines match,
                    // and both sums are then 0.
                    var temp = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.ItemCode == data.DishCode);
                    if (temp != null)
                    {
                        data.HaveSomeNum = temp.Sum(x => x.Number);
                        SetAngleText(temp.Sum(x => x.Number), "ComboNum" + data.DishCode, false);
                        // The first argument, true, marks a combo, so the category badge is keyed
                        // by ComboKindsCode instead of SecondCode.
                        this.SetSecondAngle(true, data.ComboKindsCode, ViewModel.Categorys, true);
                    }
                    this.PageIndex.Content = 1;
                    // Skip((1 - 1) * PageSizeCart) skips nothing, so this shows page 1: at most
                    // PageSizeCart lines, newest CreateOn first. This matches PageIndex being set
                    // to 1.
                    lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((1 - 1) * PageSizeCart).Take(PageSizeCart).ToList();
                    SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                }
            }
            else
            {
                decimal number;
                number = 0;
                bool IsNull = false;
                List<Menus> lstMenus = new List<Menus>();
                // The window is built before the branch because its IsShow decides whether a plain
                // dish needs the dialog at all.
                MakeWindow win = new MakeWindow(ViewModel.MenuId, true, "", data);
                win.TableHouseInfo = TableHouseInfo;
                win.BusinessModel = BusinessModel;
                win.ViewModel = ViewModel;
                if (data.OrderItemType == OrderItemType.MultSpecDish || win.IsShow)
                {
                    if (win.ShowDialog(_parentWins) == true)
                    {
                        // The badge takes the total the window reports in MaxNumber, not a count
                        // kept on this page.
                        data.HaveSomeNum = win.MaxNumber;
                        SetAngleText(win.MaxNumber, "DishsNum" + data.DishCode, false);
                        this.SetSecondAngle(false, data.SecondCode, ViewModel.Categorys, true);
                        lstMenus = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
                        this.ViewModel.Carts = lstMenus;
                        this.PageIndex.Content = 1;
                        SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                        lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((1 - 1) * PageSizeCart).Take(PageSizeCart).ToList();
                    }
                }
                else
                {
                    // The badge goes up by one at once. After a successful save, the number
                    // reported by AddDishToTempMenus replaces it; if the save fails, the
                    // incremented value stays.
                    data.HaveSomeNum = data.HaveSomeNum + 1;
                    // BeginInvoke queues the save on the UI dispatcher, so AddCart returns before
                    // it runs. The Completed handler below runs only after it finishes.
                    var di = Dispatcher.BeginInvoke(new Action(() =>
                    {
                           // Adds one unit of this dish and spec to the current menu; number
                           // receives the count that the helper reports back.
                           Menus menu = helperMenu.AddDishToTempMenus(this, ViewModel, ViewModel.MenuId, null, data.DishCode, out number, BusinessModel,
                                data.OrderItemType, data.SpecCode, null, null, 1, TableHouseInfo);
                        if(menuService.Save(menu))
                        {
                            if (ViewModel.MenuId == null || ViewModel.MenuId == "")
                            {
                                IsNull = true;
                            }
                            // When the table had no menu, this adopts the id of the menu that was
                            // just saved, so later adds go to the same menu.
                            this.ViewModel.MenuId = menu.Id;
                            data.HaveSomeNum = number;
                            SetAngleText(number, "DishsNum" + data.DishCode, false);
                            this.SetSecondAngle(false, data.SecondCode, ViewModel.Categorys, true);
                            lstMenus = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
                            this.ViewModel.Carts = lstMenus;
                        }
                    }));
                    // The cart refresh runs after the dispatched save; if the save failed, Carts
                    // is unchanged and may hold no menu with the current MenuId, so nothing is shown.
                    di.Completed += (s1, e1) =>
                    {
                        // Any is checked before First, so a missing menu leaves the cart view as
                        // it is instead of throwing.
                        if (!ViewModel.Carts.Any(x => x.Id == ViewModel.MenuId)) return;
                        this.PageIndex.Content = 1;
                        SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                        lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((1 - 1) * PageSizeCart).Take(PageSizeCart).ToList();
                    };
                }
            }
        }

        /// <summary>
        /// Shows or adds the search hits. When the store parameter SearchResultAddCart is on and
        /// there is exactly one hit, that dish goes straight to the cart; more hits, or the
        /// parameter off, show the hits as paged tiles from page 0. Callers pass only non-empty
        /// lists, so First has an item.
        /// </summary>
        private void SearchResultAddCart(List<InnerDishViewModel> tempSearch)
        {
            // The setting is read again on every search, for the current store.
            if (new SysParamService().GetValue<bool>(Session.StoreId, "SearchResultAddCart"))//搜索结果直接添加
            {
                if (tempSearch.Count > 1)
                {
                    SetPageCode(tempSearch, true);
                    GetCanvasDish(tempSearch, 0);
                }
                else
                {
                    AddCart(tempSearch.First());
                }
            }
            else
            {
                SetPageCode(tempSearch, true);
                GetCanvasDish(tempSearch, 0);
            }
            _parentWins.seach.TbxInput.Focus();
        }

        /// <summary>
        /// Searches in a fixed order: name, then dish code, then spell code, then bar code. A later
        /// field is tried only when every earlier field found nothing. The work is queued on the
        /// dispatcher, and nothing happens if no dish models are loaded.
        /// </summary>
        public void SerachInput(string keyWord)
        {
            var d = Dispatcher.BeginInvoke(new Action(() =>
                   {
                       if (ViewModel.InnerDishViewModels != null)
                       {
                           List<InnerDishViewModel> tempSearch = ViewModel.InnerDishViewModels;
                           // Contains is case-sensitive, so the keyword is upper-cased for name,
                           // code and spell code; "gbjd" is matched as "GBJD".
                           tempSearch = ViewModel.InnerDishViewModels.Where(x => x.DishName.Contains(keyWord.ToUpper())).ToList();//名称模糊查询
                           if (tempSearch == null || tempSearch.Count == 0)
                           {
                               tempSearch = ViewModel.InnerDishViewModels.Where(x => x.DishCode.Contains(keyWord.ToUpper())).ToList();//编码查询
                               if (tempSearch == null || tempSearch.Count == 0)
                               {
                                   tempSearch = ViewModel.InnerDishViewModels.Where(x => x.SpellCode.Contains(keyWord.ToUpper())).ToList();//拼音码查询
                                   if (tempSearch == null || tempSearch.Count == 0)
                                   {
                                       // The bar code is matched against the keyword exactly as
                                       // typed, without upper-casing.
                                       tempSearch = ViewModel.InnerDishViewModels.Where(x => x.BarCode.Contains(keyWord)).ToList();//条码查询
                                       if (tempSearch == null || tempSearch.Count == 0)
                                       {
                                           // When no field matches, a toast is shown and the full
                                           // dish list is restored from page 0, so an earlier
                                           // filtered view does not stay on screen.
                                           DialogUtil.Toast(_parentWins, "未查询到菜品", 500, false);
                                           GetCanvasDish(this.ViewModel.InnerDishViewModels, 0);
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
                       }
                   }));

        }



        #endregion







    }
}
