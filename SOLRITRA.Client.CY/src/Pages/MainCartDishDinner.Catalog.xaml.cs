/*
 * Builds the data behind the dinner ordering page for the current table: the category list, the
 * dish tiles, the quick-order search entries and the open cart, plus the ordered counts shown on
 * tiles and categories. GetBasicData loads the table's carts and takes the lines of the first cart
 * that is not a hung bill. It passes them to AddSecondKinds, which adds combos through
 * AddComboSecondKinds and then each dish category through GetSecondKinds. These methods fill the
 * same lists, passed by ref, so the category list runs: the "All" entry, then the combo entry if
 * any, then the dish categories. GetNewDishView resets and recomputes the counts in place on lists
 * that are already built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Utils;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils.Enums;

using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using System.Windows.Controls.Primitives;

namespace SOLRITRA.Client.CY.Pages {
    public partial class MainCartDishDinner : Page {

        /// <summary>
        /// 获取基本数据
        /// </summary>
        private MainInnerViewModel GetBasicData() {
            string cartId = "";
            List<Menus> carts = new List<Menus>();//购物车内容
            List<CategoryViewModel> listSecond = new List<CategoryViewModel>();//存储二级菜谱
            List<InnerDishViewModel> listDish = new List<InnerDishViewModel>();
            List<QuickOrderView> orderViews = new List<QuickOrderView>();
            List<UserTempMenu> tempMenu = new List<UserTempMenu>();
            // Loads the carts for dinner mode at this table; a null result is handled below.
            carts = menuService.Query(BusinessModel.Dinner, TableHouseInfo.TableCode);
            if (carts != null) {
                // Only the first cart that is not a hung bill supplies line items. If there is
                // none, or its line list is null, the empty list is kept, so the counting code
                // called next can use Where on it without a null check.
                tempMenu = carts.Where(x => x.IsHangBill == DefaultBoolean.False).Select(x => x.UserTempMenus).FirstOrDefault() ?? tempMenu;
            }
            // The "All" entry is added first so it heads the category list; its count starts at
            // zero.
            listSecond.Add(new CategoryViewModel {
                CategoryType = CategoryType.All,
                Code = "All",
                Name = "全部",
                SubCategorys = new List<CategoryViewModel>(),
                Summary = 0
            });
            // Runs before any new cart is created, so counts come from the existing open cart, or
            // are all zero when there is none.
            AddSecondKinds(ref listSecond, ref listDish, ref orderViews, tempMenu);//菜品
            // Makes sure an open cart exists. When no carts come back, or every one is a hung
            // bill, a new empty cart with a fresh id from idWorker is appended and saved, so the
            // lookup below then finds it.
            if (carts == null || !carts.Any(x => x.IsHangBill == DefaultBoolean.False)) {
                carts = carts ?? new List<Menus>();
                Menus singleMenu = new Menus {
                    IsHangBill = DefaultBoolean.False,
                    UserTempMenus = new List<UserTempMenu>(),
                    BusinessModel = BusinessModel.Dinner,
                    Id = idWorker.NextId().ToString(),
                    TableCode = TableHouseInfo.TableCode,
                    TableName = TableHouseInfo.TableName
                };
                carts.Add(singleMenu);
                menuService.Save(singleMenu);
            }
            // Picks the same first open cart whose lines were used above; its id becomes MenuId.
            var cartsDesc = carts.FirstOrDefault(x => x.IsHangBill == DefaultBoolean.False);
            cartId = cartsDesc == null ? "" : cartsDesc.Id;
            // Converts the ImageViewModel flag to DefaultBoolean and sets CartHasHangBill to
            // False, whatever hung bills carts may hold.
            MainInnerViewModel basicData = new MainInnerViewModel {
                IsImageModel = ImageViewModel == true ? DefaultBoolean.True : DefaultBoolean.False,
                CartHasHangBill = DefaultBoolean.False,
                Carts = carts,
                Categorys = listSecond,
                MenuId = cartId,
                InnerDishViewModels = listDish,
                QuickOrderViews = orderViews,
                SelectedItem = new UserTempMenu(),
                TableCode = TableHouseInfo.TableCode,
                TableName = TableHouseInfo.TableName,
                IsQuickOrder = QuickOrderModel,
                IsTableCallBill = TableCallBill,
                ManNumber = TableHouseInfo.ManNumber,
                DateStart = TableHouseInfo.DateStart
            };
            return basicData;
        }

        /// <summary>
        /// 更新左侧菜谱的无沽清数及已点几份
        /// </summary>
        /// <param name="tempMenu"></param>
        /// <param name="listDish"></param>
        /// <param name="listSecond"></param>
        private void GetNewDishView(List<UserTempMenu> tempMenu, List<InnerDishViewModel> listDish, List<CategoryViewModel> listSecond) {
            // Counts are reset first, so tiles and categories with no cart lines end at zero,
            // including when tempMenu is null or empty.
            foreach (InnerDishViewModel dish in listDish) {
                dish.HaveSomeNum = 0;
            }
            SetAngleText(0, "", true);
            // Resets each category total and, for entries with subcategories, every sub-entry
            // total as well.
            foreach (var second in listSecond) {
                second.Summary = 0;
                if (second.HasSub) {
                    foreach (var special in second.SubCategorys) {
                        special.Summary = 0;
                    }
                }
            }
            if (tempMenu != null && tempMenu.Count > 0) {
                // Each cart line sets its tile's total outright rather than adding to it. Two
                // lines with the same code both assign the same sum, so nothing is counted twice.
                foreach (var item in tempMenu) {
                    foreach (InnerDishViewModel dish in listDish) {
                        // A cart line matches a tile when item type and code both agree. The break
                        // stops at the first matching tile, so when several tiles of one type
                        // share a code, only the first one in listDish is updated.
                        if (item.ItemType == dish.OrderItemType && item.ItemCode == dish.DishCode) {
                            if (item.ItemType == OrderItemType.MultSpecDish) {
                                // Multi-spec counts only sum cart lines of type MultSpecDish. This
                                // keeps a line of another type with the same code from adding to
                                // the count.
                                dish.HaveSomeNum = (from x in tempMenu
                                                    where x.ItemType == OrderItemType.MultSpecDish
                                                    where x.ItemCode == item.ItemCode
                                                    select x.Number).Sum();
                                break;
                            }
                            // For every other type, every cart line of that type with this code
                            // is summed. Lines 2 + 1 for code A give 3.
                            dish.HaveSomeNum = (from x in tempMenu
                                                where x.ItemType == item.ItemType
                                                where x.ItemCode == item.ItemCode
                                                select x.Number).Sum();
                            break;
                        }
                    }
                }
                // Category totals are rebuilt from the cart lines after the tile counts.
                foreach (var item in listSecond) {
                    if (!item.HasSub) {
                        // Combo lines and add-on (AdditionalItem) lines are left out of plain
                        // category totals. Combo lines are counted under the "Combo" category
                        // and its kinds instead.
                        item.Summary = (from x in tempMenu
                                        where x.ItemType != OrderItemType.Combo
                                        where x.ItemType != OrderItemType.AdditionalItem
                                        where x.SecondCode == item.Code
                                        select x.Number).Sum();
                    } else {
                        // Entries with subcategories take the combo total: every Combo line filed
                        // under SecondCode "Combo". Combo lines of 1 and 2 give 3.
                        item.Summary = (from x in tempMenu
                                        where x.ItemType == OrderItemType.Combo
                                        where x.SecondCode == "Combo"
                                        select x.Number).Sum();
                        foreach (var temp in item.SubCategorys) {
                            // Each sub-entry counts the Combo lines whose ComboKindCode equals the
                            // sub-entry code, that is, its combo kind.
                            temp.Summary = (from x in tempMenu
                                            where x.ItemType == OrderItemType.Combo
                                            where x.ComboKindCode == temp.Code
                                            select x.Number).Sum();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the combo tiles, their quick-order entries and one "Combo" category whose
        /// sub-entries are the combo kinds. Nothing is added unless the kind list loads and the
        /// item list loads with at least one item.
        /// </summary>
        private void AddComboSecondKinds(ref List<CategoryViewModel> tempListSecond, ref List<InnerDishViewModel> listDish, ref List<QuickOrderView> orderViews, List<UserTempMenu> tempMenu) {
            var resultCombo = helperDish.GetComboKinds();
            if (resultCombo.Status && resultCombo.Data != null) {
                List<CategoryViewModel> subCategory = new List<CategoryViewModel>();
                var resultSub = helperDish.GetComboItems();
                if (resultSub.Status && resultSub.Data != null && resultSub.Data.Count != 0) {
                    foreach (StoreComboKindsSingleDto item in resultCombo.Data) {
                        StoreComboItemResponseDto lst = new StoreComboItemResponseDto {
                            Status = false,
                            Data = null
                        };
                        // Items are grouped by kind by filtering the full item list. A kind with
                        // no items leaves lst empty, so it still gets a sub-entry, but no tiles.
                        if (resultSub.Data.Any(x => x.KindsCode == item.KindsCode)) {
                            lst.Status = true;
                            lst.Data = resultSub.Data.Where(x => x.KindsCode == item.KindsCode).ToList();
                        }
                        if (lst.Status && lst.Data != null) {
                            foreach (StoreComboItemSingleDto temp in lst.Data) {
                                // Combo tiles carry SecondCode "Combo", their kind code and
                                // SecondSortNumber 9999999. Sell-out is not allowed and the spec
                                // fields are empty.
                                InnerDishViewModel model = new InnerDishViewModel {
                                    DishCode = temp.ComboCode,
                                    DishName = temp.ComboName,
                                    ImageUrl = temp.ImgPath,
                                    Bitmap = SetImageUrl(temp.ImgPath),
                                    SecondCode = "Combo",
                                    ComboKindsCode = temp.KindsCode,
                                    IsAllowedSellOut = DefaultBoolean.False,
                                    HaveSomeNum = 0,
                                    SpecCode = "",
                                    SpecName = "",
                                    OrderItemType = OrderItemType.Combo,
                                    Price = temp.Price,
                                    SpellCode = temp.SpellCode,
                                    BarCode = temp.BarCode ?? "",
                                    AllowDiscount = temp.AllowDiscount,
                                    AllowMbrDiscount = temp.AllowMbrDiscount,
                                    StoreId = temp.StoreId,
                                    SecondSortNumber = 9999999,
                                    SortNumber = temp.SortNumber
                                };
                                // Quick-order entry for the same combo, shown under the combo
                                // name.
                                QuickOrderView view = new QuickOrderView {
                                    BarCode = temp.BarCode,
                                    DishCode = temp.ComboCode,
                                    DishName = temp.ComboName,
                                    SpecCode = "",
                                    SpecName = "",
                                    SpellCode = temp.SpellCode,
                                    ViewName = temp.ComboName,
                                    OrderItemType = OrderItemType.Combo,
                                    SecondCode = "Combo",
                                };

                                // 有可能报一箱null的异常
                                if (tempMenu != null)
                                    model.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.ItemCode == model.DishCode).Sum(x => x.Number);

                                listDish.Add(model);
                                orderViews.Add(view);
                            }
                        }
                        // One sub-entry per kind, counted from the Combo cart lines whose
                        // ComboKindCode is that kind.
                        subCategory.Add(new CategoryViewModel {
                            CategoryType = CategoryType.ComboCategory,
                            Code = item.KindsCode,
                            Name = item.KindsName,
                            SubCategorys = new List<CategoryViewModel>(),
                            Summary = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.ComboKindCode == item.KindsCode).Sum(x => x.Number),
                        });
                    }
                    // The single "Combo" entry holds every kind in SubCategorys, sums all Combo
                    // cart lines and takes SortNumber 9999999.
                    tempListSecond.Add(new CategoryViewModel {
                        CategoryType = CategoryType.ComboCategory,
                        Code = "Combo",
                        Name = "套餐",
                        SubCategorys = subCategory,
                        Summary = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Sum(x => x.Number),
                        SortNumber = 9999999
                    });
                }
            }
        }

        /// <summary>
        /// 添加二级菜谱到集合中
        /// </summary>
        /// <param name="listSecond"></param>
        /// <param name="listDish"></param>
        private void AddSecondKinds(ref List<CategoryViewModel> listSecond, ref List<InnerDishViewModel> listDish, ref List<QuickOrderView> orderViews, List<UserTempMenu> tempMenu) {
            // The category list is fetched before combos are built, but combos are added to
            // listSecond first, so the combo entry comes before every dish category.
            var result = helperDish.GetSecondCategory("");
            AddComboSecondKinds(ref listSecond, ref listDish, ref orderViews, tempMenu);//套餐
            // The second OrderByDescending becomes the main key, and LINQ ordering is stable.
            // Categories therefore sort by SortNumber descending, with ties kept in
            // SecondCode-descending order. SortNumbers 5, 5 and 9 with codes B, A and C come out
            // as C, B, A.
            var Categorys = result.Categorys.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SortNumber).ToList();// 2017年11月23日 星期四 增加排序
            // All dishes are loaded in one call and split by SecondCode for each category below.
            var dishList = helperDish.GetDishList(null, "");
            if (dishList.Status && dishList.Data != null && dishList.Data.Count >= 0) {
                for (int i = 0; i < Categorys.Count; i++) {
                    // Where followed by ToList always gives a list, possibly empty, so a category
                    // with no dishes still gets its entry, but no tiles.
                    var secondCategorydata = dishList.Data.Where(x => x.SecondCode == Categorys[i].SecondCode).ToList();
                    GetSecondKinds(Categorys[i], secondCategorydata, ref listSecond, ref listDish, ref orderViews, tempMenu);
                }
            }
        }

        /// <summary>
        /// 获取二级菜谱
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dishData"></param>
        /// <param name="listSecond"></param>
        /// <param name="listDish"></param>
        private void GetSecondKinds(SecondCategoryDto item, List<DishSingleDto> dishData, ref List<CategoryViewModel> listSecond, ref List<InnerDishViewModel> listDish, ref List<QuickOrderView> orderViews, List<UserTempMenu> tempMenu) {
            List<String> sec = new List<string>();
            sec.Add(item.SecondCode);
            // With null dish data, this category's dishes are fetched here, sorted by SortNumber
            // descending, with DishCode ascending breaking ties.
            if (dishData == null) {
                var dishListResult = helperDish.GetDishList(sec, "");
                if (dishListResult.Status && dishListResult.Data != null) {
                    dishData = dishListResult.Data.OrderBy(x => x.DishCode).OrderByDescending(x => x.SortNumber).ToList();
                }
            }
            // The category entry counts every cart line whose SecondCode matches, whatever its
            // item type. Lines of 2 and 1 give 3.
            listSecond.Add(new CategoryViewModel {
                CategoryType = CategoryType.DishCategory,
                Code = item.SecondCode,
                Name = item.SecondName,
                SubCategorys = new List<CategoryViewModel>(),
                Summary = tempMenu.Where(x => x.SecondCode == item.SecondCode).Sum(x => x.Number),
                SortNumber = item.SortNumber
            });
            for (int k = 0; k < dishData.Count; k++) {
                DishSingleDto temp = dishData[k];
                // Each dish goes to BuilderInnerDishViewModel with the category's SortNumber, the
                // shared lists and the cart lines.
                BuilderInnerDishViewModel(item.SortNumber, temp, ref listDish, ref orderViews, tempMenu);
            }
            listDish.OrderByDescending(x => x.SecondCode).OrderByDescending(x => x.SecondSortNumber).ToList();             // 2017年11月23日 星期四 增加排序
        }

    }
}
