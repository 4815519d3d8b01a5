/*
 * Builds the dish catalog for the cart page and keeps its counts in step with the cart.
 * AddSecondKinds fills a category list and a dish list from helperDish. It first calls
 * AddComboSecondKinds, which adds set meals under one "Combo" parent category with a subcategory
 * per combo kind. It then calls GetSecondKinds once per second-level category to turn each
 * DishSingleDto into a tile. Cart lines (UserTempMenu) are summed onto dishes through HaveSomeNum
 * and onto categories through Summary, both at build time and again in GetNewDishView. A dish
 * button click finds its model in ViewModel.InnerDishViewModels by the button's name and passes it
 * to AddCart.
 */
namespace SOLRITRA.Client.CY.Pages
{
    using global::SOLRITRA.Client.CY.Helper;
    using SOLRITRA.Client.CY.ViewModel;
    using SOLRITRA.Client.DtoModel.Response;
    using SOLRITRA.Client.DtoModel.ViewModel;
    using SOLRITRA.Client.Service;
    using SOLRITRA.Utils;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Threading;
    using System.Windows.Resources;

    public partial class MainCartDish : Page
    {
        /// <summary>
        /// Recounts the cart quantities shown on already built dishes and categories without
        /// rebuilding them. Every count is first zeroed, so a dish or category with no cart lines
        /// ends at 0. Only after that are counts added back from tempMenu.
        /// </summary>
        private void GetNewDishView(List<UserTempMenu> tempMenu, List<InnerDishViewModel> listDish, List<CategoryViewModel> listSecond)
        {
            foreach (var item in listDish)
            {
                item.HaveSomeNum = 0;
            }

            SetAngleText(0, "", true);

            foreach (var item in listSecond)
            {
                item.Summary = 0;
                if (item.HasSub)
                {
                    foreach (var temp in item.SubCategorys)
                    {
                        temp.Summary = 0;
                    }
                }
            }

            // With a null cart the method stops here, leaving every dish and category count at
            // zero.
            if (tempMenu != null )
            {
                foreach (var item in tempMenu)
                {
                    foreach (var dish in listDish)
                    {
                        // A dish is matched on both item type and code, and the break stops at the
                        // first match. So only the first dish with that type and code in listDish
                        // receives the count.
                        if (item.ItemType == dish.OrderItemType && item.ItemCode == dish.DishCode)
                        {
                            if (item.ItemType == OrderItemType.MultSpecDish)
                            {
                                // Each spec of a multi-spec dish is a separate cart line with the
                                // same ItemCode, so all of them are summed onto the one tile. For
                                // example, lines of 2 and 1 give HaveSomeNum 3.
                                dish.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == item.ItemCode).Sum(x => x.Number);
                                break;
                            }
                            // A set meal sharing a dish's code is not counted on the dish.
                            dish.HaveSomeNum = tempMenu.Where(x => x.ItemType == item.ItemType).Where(x => x.ItemCode == item.ItemCode).Sum(x => x.Number);
                            break;
                        }
                    }
                }

                foreach (var item in listSecond)
                {
                    if (!item.HasSub)
                    {
                        // Plain categories count every line of their second code except set-meal
                        // lines and add-on (AdditionalItem) lines.
                        item.Summary = tempMenu.Where(x => x.ItemType != OrderItemType.AdditionalItem).Where(x => x.ItemType != OrderItemType.Combo).Where(x => x.SecondCode == item.Code).Sum(x => x.Number);
                    }
                    else {
                        // The parent set-meal category counts combo lines whose SecondCode is
                        // "Combo". Each subcategory counts combo lines by ComboKindCode. For
                        // example, kind A lines of 1 and 2 plus a kind B line of 1 give A 3, B 1
                        // and the parent 4.
                        item.Summary = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.SecondCode == "Combo").Sum(x => x.Number);

                        foreach (var temp in item.SubCategorys)
                        {
                            temp.Summary = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.ComboKindCode == temp.Code).Sum(x => x.Number);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Appends set meals to listDish and one "Combo" parent category to tempListSecond. Nothing
        /// is added at all unless both the kinds call and the items call succeed and the items list
        /// is non-empty.
        /// </summary>
        private void AddComboSecondKinds(ref List<CategoryViewModel> tempListSecond, ref List<InnerDishViewModel> listDish, List<UserTempMenu> tempMenu)
        {
            var comboKinds = helperDish.GetComboKinds();
            if (comboKinds.Status && comboKinds.Data != null)
            {

                var tempSub= new List<CategoryViewModel>();
                var comboItem = helperDish.GetComboItems();
                if(comboItem.Status && comboItem.Data != null && comboItem.Data.Count>0)
                {
                    foreach (var item in comboKinds.Data)
                    {
                        var sSubdata = new StoreComboItemResponseDto() { Status = false, Data = null };
                        // Combo items are grouped by KindsCode. A kind with no items keeps Status
                        // false and contributes no dishes.
                        if (comboItem.Data.Any(x => x.KindsCode == item.KindsCode))
                        {
                            sSubdata.Status = true;
                            sSubdata.Data = comboItem.Data.Where(x => x.KindsCode == item.KindsCode).ToList();

                        }
                        if (sSubdata.Status && sSubdata.Data != null)
                        {
                            foreach (var temp in sSubdata.Data)
                            {
                                var dish = new InnerDishViewModel()
                                {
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
                                };
                                // The HaveSomeNum set just above stays 0 when there is no cart.
                                // Otherwise it is the sum of combo lines with this combo code.
                                if (tempMenu != null)
                                    dish.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.ItemCode == dish.DishCode).Sum(x => x.Number);
                                listDish.Add(dish);
                            }        
                        }
                        // A subcategory is added for every kind, including kinds without items,
                        // with its count taken from cart lines whose ComboKindCode equals the kind
                        // code.
                        tempSub.Add(new CategoryViewModel()
                        {
                            CategoryType = CategoryType.ComboCategory,
                            Code = item.KindsCode,
                            Name = item.KindsName,
                            SubCategorys = new List<CategoryViewModel>(),
                            Summary = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Where(x => x.ComboKindCode == item.KindsCode).Sum(x => x.Number),
                        });
                    }

                      // SortNumber and each combo's SecondSortNumber are 9999999, so sorting by
                      // these numbers places set meals apart from ordinary dish categories. The
                      // parent's SubCategorys is the per-kind list built above.
                      tempListSecond.Add(new CategoryViewModel()
                      {
                          CategoryType = CategoryType.ComboCategory,
                          Code = "Combo",
                          Name = "套餐",
                          SubCategorys = tempSub,
                          Summary = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).Sum(x => x.Number),
                          SortNumber = 9999999,
                      });

                }
            }
        }



        /// <summary>
        /// Fills listSecond and listDish for the whole store. The combo category is added before
        /// any dish category, and dishes are fetched once for all categories rather than once per
        /// category.
        /// </summary>
        private void AddSecondKinds(ref List<CategoryViewModel> listSecond, ref List<InnerDishViewModel> listDish, List<UserTempMenu> tempMenu)
        {
            //获取二级分类
            //获取菜品
            StoreSecondCategoryResponseDto responseDto = helperDish.GetSecondCategory();
            AddComboSecondKinds(ref listSecond, ref listDish, tempMenu);
            
            // LINQ ordering is stable and the second OrderByDescending re-sorts the whole
            // sequence. The result is SortNumber descending, with ties kept in SecondCode
            // descending order. For example, (B,5), (A,5) and (C,9) end as C, B, A.
            List<SecondCategoryDto> Categorys = responseDto.Categorys
                .OrderByDescending(x => x.SecondCode)
                .OrderByDescending(x => x.SortNumber)
                .ToList();

            //add 菜品小类
            StoreDishListResponseDto stores = helperDish.GetDishList(null);
            // If the dish list call fails, no dish categories are added, leaving only the combo
            // entries.
            if (stores.Status && stores.Data != null)
            {
                List<DishSingleDto> data;
                for (int i = 0; i < Categorys.Count; i++)
                {
                    // Dishes are split by SecondCode. A category with no dishes still gets an
                    // empty list, so it is added with no tiles.
                    data = stores.Data.Where(x => x.SecondCode == Categorys[i].SecondCode).ToList();
                    GetSecondKinds(Categorys[i], data, ref listSecond, ref listDish, tempMenu);
                }
            }
        }

        /// <summary>
        /// Adds one dish category and a tile for each dish in dishData. The tile's SecondSortNumber
        /// is copied from the category.
        /// </summary>
        private void GetSecondKinds(SecondCategoryDto item, List<DishSingleDto> dishData, ref List<CategoryViewModel> listSecond, ref List<InnerDishViewModel> listDish, List<UserTempMenu> tempMenu)
        {
            List<string> code = new List<string>();
            code.Add(item.SecondCode);

            // dishData is fetched here only when the caller passes null. AddSecondKinds always
            // passes a list, even an empty one, so its order from the service is kept.
            if (dishData == null)
            {
                //获取菜品数据
                StoreDishListResponseDto stores = helperDish.GetDishList(code);
                if (stores.Status && stores.Data != null)
                {
                    // Because the sort is stable, fetched dishes end in SortNumber descending,
                    // with equal SortNumber values kept in DishCode ascending order.
                    dishData = stores.Data
                        .OrderBy (x => x.DishCode)
                        .OrderByDescending(x => x.SortNumber)
                        .ToList();
                }
            }

            // This Summary sums every cart line with the category's second code whatever its item
            // type. GetNewDishView later leaves out add-on and set-meal lines when it recounts.
            listSecond.Add(new CategoryViewModel()
            {
                CategoryType = CategoryType.DishCategory,
                Code = item.SecondCode,
                Name = item.SecondName,
                SubCategorys = new List<CategoryViewModel>(),
                Summary = tempMenu.Where(x => x.SecondCode == item.SecondCode).Sum(x => x.Number),
                SortNumber = item.SortNumber,
            });

            for (int i = 0; i < dishData.Count; i++)
            {
                DishSingleDto dish = dishData[i];
                InnerDishViewModel model = new InnerDishViewModel();
                // A dish is shown as multi-spec only when it is flagged IsSpec and actually has
                // specs. Otherwise it falls through to the plain dish branch.
                if (dish.IsSpec == DefaultBoolean.True && dish.MultSpec != null && dish.MultSpec.Count > 0)
                {
                    decimal minPrice;
                    minPrice=0;
                    // Finds the lowest spec price to show on the tile. The first spec seeds it and
                    // lower ones replace it. For example, prices 12, 8 and 10 give 12, then 8,
                    // then 8 stays.
                    for (int m = 0; m < dish.MultSpec.Count; m++)
                    {
                        if (m == 0)
                            minPrice = dish.MultSpec[m].SpecPrice;
                        if (dish.MultSpec[m].SpecPrice < minPrice)
                            minPrice = dish.MultSpec[m].SpecPrice;
                    }
                    // Surplus is what is left to sell, for example SellNum 20 minus SellOutNum 5
                    // gives 15. MultSpec is re-ordered by SpecSortNumber descending.
                    model = new InnerDishViewModel()
                    {
                        DishCode = dish.DishCode,
                        DishName = dish.DishName,
                        HaveSomeNum = 0,
                        SecondCode = dish.SecondCode,
                        ImageUrl = dish.ImgPath,
                        Bitmap = SetImageUrl(dish.ImgPath),
                        IsAllowedSellOut = DefaultBoolean.True,
                        OrderItemType = OrderItemType.MultSpecDish,
                        Price = minPrice,
                        SpecCode = "",
                        SpecName = "",
                        UnitCode = dish.Unit,
                        UnitName = dish.UnitTitle,
                        Surplus = dish.SellNum - dish.SellOutNum,
                        SellNum = dish.SellNum,
                        SellOutNum = dish.SellOutNum,
                        SpellCode = dish.SpellCode,
                        BarCode = dish.BarCode ?? "",
                        MultSpec = dish.MultSpec.OrderByDescending(x => x.SpecSortNumber).ToList(),
                        AllowDiscount = dish.AllowDiscount,
                        AllowMbrDiscount = dish.AllowMbrDiscount,
                        CostPrice = dish.CostPrice,
                        ProDepCode = dish.ProDepCode,
                        ProDepName = dish.ProDepName,
                        PrtDepCode = dish.PrtDepCode,
                        PrtDepName = dish.PrtDepName,
                        StoreId = dish.StoreId,
                        Unit = dish.Unit,
                        UnitTitle = dish.UnitTitle,
                        SecondSortNumber = item.SortNumber
                    };
                    // All spec lines of this dish code are summed, matching how GetNewDishView
                    // counts multi-spec dishes.
                    if (tempMenu != null)
                        model.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == model.DishCode).Sum(x => x.Number);
                }
                else
                {
                    // Plain dishes use their own Price and count only cart lines of type Dish with
                    // the same code.
                    model = new InnerDishViewModel()
                    {
                        DishCode = dish.DishCode,
                        DishName = dish.DishName,
                        HaveSomeNum = 0,
                        SecondCode = dish.SecondCode,
                        ImageUrl = dish.ImgPath,
                        Bitmap = SetImageUrl(dish.ImgPath),
                        IsAllowedSellOut = DefaultBoolean.True,
                        OrderItemType = OrderItemType.Dish,
                        Price = dish.Price,
                        SpecCode = "",
                        SpecName = "",
                        UnitCode = dish.Unit,
                        UnitName = dish.UnitTitle,
                        Surplus = dish.SellNum - dish.SellOutNum,
                        SellNum = dish.SellNum,
                        SellOutNum = dish.SellOutNum,
                        SpellCode = dish.SpellCode,
                        BarCode = dish.BarCode ?? "",
                        AllowDiscount = dish.AllowDiscount,
                        AllowMbrDiscount = dish.AllowMbrDiscount,
                        CostPrice = dish.CostPrice,
                        ProDepCode = dish.ProDepCode,
                        ProDepName = dish.ProDepName,
                        PrtDepCode = dish.PrtDepCode,
                        PrtDepName = dish.PrtDepName,
                        StoreId = dish.StoreId,
                        Unit = dish.Unit,
                        UnitTitle = dish.UnitTitle,
                        SecondSortNumber = item.SortNumber
                    };
                    if (tempMenu != null)
                        model.HaveSomeNum = tempMenu.Where(x => x.ItemType == OrderItemType.Dish).Where(x => x.ItemCode == model.DishCode).Sum(x => x.Number);


                }

                listDish.Add(model);
            }
        }



        /// <summary>
        /// Button names carry a five-character prefix followed by the dish code. For example,
        /// "ComboA01" gives prefix "Combo" and code "A01". A name shorter than five characters
        /// makes Substring throw.
        /// </summary>
        private void AddDish_UserControlBtnClicked(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            // Moves keyboard focus back to the parent window's search box after the click.
            _parentWin.seach.TbxInput.Focus();
            InnerDishViewModel model = new InnerDishViewModel();
            var dishCode = btn.Name.Substring(5);
            if (btn.Name.Substring(0, 5) == "Combo")
            {
                // The prefix chooses between set meals and all other item types, because a set
                // meal and a dish may share a code. First throws if no model with that code is in
                // the view model.
                model = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == OrderItemType.Combo).Where(x => x.DishCode == dishCode).First();
            }
            else
                model = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType != OrderItemType.Combo).Where(x => x.DishCode == dishCode).First();
            AddCart(model);
        }
    }
}
