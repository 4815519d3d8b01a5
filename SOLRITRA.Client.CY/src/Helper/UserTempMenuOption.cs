/*
 * Builds and edits the line items of an open order: a Menus record whose UserTempMenus list holds
 * one UserTempMenu per distinct dish, spec dish or combo. To add an item, Model first builds a
 * candidate line from a DishOption lookup, a view-model entry, or a combo with its chosen
 * sub-items. FindSameLine then looks for an existing line with the same item, price, spec, flags,
 * gift flag, and make, flavour and sub-item codes. A matched line gets its count raised and is put
 * back at the end of the list; otherwise the candidate gets a fresh IdWorker id and is appended.
 * AddDishToTempMenu saves the order through MenuService and returns its id, while
 * AddDishToTempMenus and the list-editing methods hand the changed data back to the caller.
 */
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Tools;

using SOLRITRA.Client.Service;

namespace SOLRITRA.Client.CY.Helper
{
    /// <summary>
    /// Each instance holds its own DishOption, IdWorker and MenuService. The list-editing methods
    /// further down take the line list as a parameter and return a new or extended list. They do
    /// not read the order from the service.
    /// </summary>
    public class UserTempMenuOption
    {
        #region 变量
        /// <summary>
        /// Source of dish, combo and combo-structure lookups. Each answer is read through its
        /// Status, Data and Message members.
        /// </summary>
        DishOption dishOption = new DishOption();

        /// <summary>
        /// Id generator used through NextId() for new orders, new lines and new combo sub-items.
        /// </summary>
        IdWorker idWorker = new IdWorker();

        /// <summary>
        /// Loads an order by id (Query) and persists it (Save). AddDishToTempMenu uses both;
        /// AddDishToTempMenus only queries.
        /// </summary>
        MenuService menuService = new MenuService();
        #endregion
        #region 方法
        /// <summary>
        /// 加菜--点菜时，添加菜品
        /// </summary>
        /// <param name="menuId">当前订单编号</param>
        /// <param name="kindsCode">菜类编号</param>
        /// <param name="dishCode">菜品编号</param>
        /// <param name="businessModel">营业模式（FastFood\Dinner）</param>
        /// <param name="number">已点菜品数量</param>
        /// <param name="orderItemType">点单类型 默认菜品（菜、套餐、规格菜）</param>
        /// <returns>订单ID</returns>
        public string AddDishToTempMenu(FrameworkElement owner, string menuId, string kindsCode, string dishCode, out int number, BusinessModel businessModel, OrderItemType orderItemType = OrderItemType.Dish, string specCode = "", List<string> structDetailCode=null)
        {
            // The out count is set first, so every early return after a failed lookup reports 0.
            number = 0;
            //获取菜品或套餐信息
            StoreDishResponseDto dish;

            StoreComboItemResponseDto combo;

            DishSpecSingleDto dishSpec = null;

            // Stays empty for a new order. For an existing order it is replaced by the stored
            // lines.
            List<UserTempMenu> listUserTempMenus = new List<UserTempMenu>();
            Menus menus = new Menus();
            List<Menus> Menuss = new List<Menus>();
            UserTempMenu tempMenu = new UserTempMenu();
            UserTempMenu matchedLine = new UserTempMenu();
            // A null or empty menuId starts a new order for the default table. In this method the
            // business model is always FastFood, whatever businessModel holds.
            if (menuId == null || menuId == "")
            {
                menus = new Menus
                {
                    Id = idWorker.NextId().ToString(),
                    BusinessModel = BusinessModel.FastFood,
                    IsHangBill = DefaultBoolean.False,
                    TableCode = Session.TableInfo.DefaultTableCode,
                    TableName = Session.TableInfo.DefaultTableName
                };
            }
            else
            {
                // An existing order is loaded by id, and its line list is used as is. A null list
                // becomes an empty one, so the merge below always has a list to search.
                menus = menuService.Query(menuId);
                listUserTempMenus = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;
            }

            if (orderItemType == OrderItemType.Dish || orderItemType == OrderItemType.MultSpecDish)
            {
                // The second argument is true only for a multi-spec dish, so spec data is
                // requested only in that case.
                dish = dishOption.QueryDish(dishCode, orderItemType == OrderItemType.MultSpecDish ? true : false);
                if (dish.Status && dish.Data != null)
                {
                    DishSingleDto data = dish.Data;
                    if (orderItemType == OrderItemType.MultSpecDish)
                    {
                        // If no spec has the given specCode, dishSpec stays null, and Model builds
                        // a plain Dish line at the base price with an empty SpecCode.
                        dishSpec = data.MultSpec.Where(x => x.SpecCode == specCode).FirstOrDefault();
                    }
                    // A dish added here always starts with a count of 1.
                    tempMenu = Model(orderItemType, data, dishSpec, null, menus.TableCode, null, 1);
                }
                else
                {
                    // On a failed dish lookup the error is shown and menuId is returned unchanged.
                    // Nothing is saved; for a new order the caller gets back the null or empty
                    // value it passed in.
                    DialogUtil.ShowError(owner, dish.Message.ToString(), DialogIcon.Error);
                    return menuId;
                }
            }
            else if (orderItemType == OrderItemType.Combo)
            {
                // The combo is looked up by kind code and combo code, and only the first returned
                // item is used to build the line.
                combo = dishOption.GetComboItems(null, null, null, kindsCode, dishCode);
                if (combo.Status && combo.Data != null)
                {
                    tempMenu = Model(orderItemType, null, dishSpec, combo.Data.FirstOrDefault(), menus.TableCode, null, 1);
                    //加入套餐从菜
                    for (int i = 0; i < structDetailCode.Count; i++)
                    {
                        var structResponse = dishOption.GetComboStruct(dishCode, structDetailCode[i]);

                        if (structResponse.Status && structResponse.Data != null)
                        {
                            var data= structResponse.Data.FirstOrDefault();
                            if (data!=null){
                                // Each sub-item counts 1 and takes StructNumber from the structure
                                // row. ComboName is filled from the row's DishName. PrintDepCode
                                // and PrintDepName come from ProDepCode and ProDepName, and
                                // ProducedDepCode and ProducedDepName come from PrtDepCode and
                                // PrtDepName.
                                tempMenu.ComboMenu.Add(new ComboMenu
                                        {
                                            ComboCode = data.ComboCode,
                                            ComboName = data.DishName,
                                            ComboStructType = data.ComboStructType,
                                            CostPrice = data.DishPrice,
                                            DishCode = data.DishCode,
                                            DishName = data.DishName,
                                            Id = idWorker.NextId().ToString(),
                                            Number = 1,
                                            PrintDepCode = data.ProDepCode,
                                            PrintDepName = data.ProDepName,
                                            ProducedDepCode = data.PrtDepCode,
                                            ProducedDepName = data.PrtDepName,
                                            StructNumber = data.Number,
                                            Unit = data.UnitText
                                        });
                            }
                        }
                        else
                        {
                            DialogUtil.ShowError(owner, structResponse.Message.ToString(), DialogIcon.Error);
                        }
                       
                    }
                }
                else
                {
                    // On a failed combo lookup the order is left unsaved and menuId is returned as
                    // passed in.
                    DialogUtil.ShowError(owner, combo.Message.ToString(), DialogIcon.Error);
                    return menuId;
                }
            }

            // The candidate line is compared with the existing lines. isTrue tells whether an
            // equal line exists, and matchedLine holds it.
            FindSameLine(listUserTempMenus, tempMenu, out matchedLine, out bool isTrue);
            if (isTrue)
            {
                // With a spec code, the stored matched line is kept and its count is raised by 1.
                // It is removed and re-added, so it moves to the end of the list. Example: Number
                // 2 becomes 3, and number is 3.
                if (specCode != null && specCode != "")
                {
                    listUserTempMenus = listUserTempMenus.Where(x => x.Id != matchedLine.Id).ToList();
                    matchedLine.Number = matchedLine.Number + 1;
                    listUserTempMenus.Add(matchedLine);
                    number = Convert.ToInt32(matchedLine.Number);
                }
                else
                {
                    // Without a spec code, the freshly built candidate replaces the stored line.
                    // It takes that line's id and that line's count plus 1, so fields such as
                    // price, name and CreateOn come from the new lookup. Example: a stored count
                    // of 2 gives a candidate count of 3.
                    var newDish = listUserTempMenus.Where(x => x.Id == matchedLine.Id).FirstOrDefault();
                    listUserTempMenus = listUserTempMenus.Where(x => x.Id != matchedLine.Id).ToList();
                    tempMenu.Number = newDish.Number + 1;
                    tempMenu.Id = newDish.Id;
                    listUserTempMenus.Add(tempMenu);
                    number = Convert.ToInt32(tempMenu.Number);
                }
                
            }
            else
            {
                // No equal line exists, so the candidate keeps its count of 1 and gets a new id.
                tempMenu.Id = idWorker.NextId().ToString();
                listUserTempMenus.Add(tempMenu);
                number = Convert.ToInt32(tempMenu.Number);
            }

            menus.UserTempMenus = listUserTempMenus;
            
                // The whole order, lines included, is written back. The order id is returned on
                // success and an empty string on failure.
                if (menuService.Save(menus))
                    return menus.Id;
                else
                    return "";
         
        }


        /// <summary>
        /// Works like AddDishToTempMenu, but reads dish data from the view model's entries, adds
        /// addNum units instead of 1, and uses the given business model. A new Dinner order takes
        /// its table from tableHouseInfo. It returns the Menus without saving it, so persisting is
        /// left to the caller.
        /// </summary>
        public Menus AddDishToTempMenus(FrameworkElement owner, MainInnerViewModel viewModel, string menuId, string kindsCode, string dishCode, out decimal number, BusinessModel businessModel, OrderItemType orderItemType = OrderItemType.Dish, string specCode = "", List<string> structDetailCode = null, List<SpecialMake> listSpecialMake = null, decimal addNum = 1,TableHouseInfo tableHouseInfo=null)
        {
            // The out count is set first, so the early combo-failure return reports 0.
            number = 0;
            DishSpecSingleDto dishSpec = null;

            List<UserTempMenu> listUserTempMenus = new List<UserTempMenu>();
            Menus menus = new Menus();
            List<Menus> Menuss = new List<Menus>();
            UserTempMenu tempMenu = new UserTempMenu();
            UserTempMenu matchedLine = new UserTempMenu();
            // A null or empty menuId starts a new order with a fresh id. A non-empty one loads the
            // stored order.
            if (menuId == null || menuId == "")
            {
                menus = new Menus
                {
                    Id = idWorker.NextId().ToString(),
                    BusinessModel = businessModel,
                    IsHangBill = DefaultBoolean.False,
                    TableCode = Session.TableInfo.DefaultTableCode,
                    TableName = Session.TableInfo.DefaultTableName
                };
                // Table (Dinner) orders use the table from tableHouseInfo instead of the session's
                // default table.
                if (businessModel == BusinessModel.Dinner)
                {
                    // For a new Dinner order tableHouseInfo must be given; its table code and name
                    // replace the session defaults.
                    menus.TableCode = tableHouseInfo.TableCode;
                    menus.TableName = tableHouseInfo.TableName;
                }
            }
            else
            {
                menus = menuService.Query(menuId);
                // A stored order with no lines gets an empty list, so the merge below can search
                // it.
                listUserTempMenus = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;
            }

            // First() throws if the view model has no entry with this item type and dish code. The
            // lookup runs before the type branch, so even a combo needs such an entry.
            var innerViewModel = viewModel.InnerDishViewModels.Where(x=>x.OrderItemType==orderItemType).Where(x=>x.DishCode==dishCode).First();

            if (orderItemType == OrderItemType.Dish || orderItemType == OrderItemType.MultSpecDish)
            {
              
                if (orderItemType == OrderItemType.MultSpecDish)
                {
                    // The spec comes from the view-model entry's MultSpec list. If no spec has
                    // specCode, the line is built as a plain dish.
                    dishSpec = innerViewModel.MultSpec.Where(x => x.SpecCode == specCode).FirstOrDefault();
                }
                // The dish line starts at addNum units and takes its fields from the view-model
                // entry instead of a DishOption lookup.
                tempMenu = Model(orderItemType, null, dishSpec, null, menus.TableCode, innerViewModel, addNum);
                // When makes are given, the dish goes through SpecialAddDish with addNum and the
                // method returns here. The merge logic further down is skipped.
                if (listSpecialMake != null)
                {
                    listUserTempMenus = SpecialAddDish(listUserTempMenus, out number, tempMenu, listSpecialMake, addNum);
                    menus.UserTempMenus = listUserTempMenus;
                    return menus;
                }
            }
            else if (orderItemType == OrderItemType.Combo)
            {
                // Only the first combo item returned for this kind and code is used.
                var combo = dishOption.GetComboItems(null, null, null, kindsCode, dishCode);
                if (combo.Status && combo.Data != null)
                {
                    // The combo line starts at addNum units.
                    tempMenu = Model(orderItemType, null, dishSpec, combo.Data.FirstOrDefault(), menus.TableCode, null, addNum);
                    // All structure rows of the combo are fetched in one call with an empty detail
                    // code. A failed fetch is treated as an empty row list, so each chosen code is
                    // then looked up locally.
                    var allStructs = dishOption.GetComboStruct(dishCode, "");
                    if (!allStructs.Status || allStructs.Data == null)
                        allStructs.Data = new List<StoreComboStructResponseSingleDto>();
                    //加入套餐从菜
                    for (int i = 0; i < structDetailCode.Count; i++)
                    {
                        // Each chosen code gets a local response that counts as failed unless a
                        // row with that DetailCode exists.
                        StoreComboStructResponseDto structResponse = new StoreComboStructResponseDto
                        {
                            Status = false,
                            Data = null
                        };
                        if(allStructs.Data.Any(x => x.DetailCode == structDetailCode[i]))
                        {
                            structResponse.Status = true;
                            // Several rows may share a DetailCode; only the first one becomes a
                            // sub-item.
                            structResponse.Data = allStructs.Data.Where(x => x.DetailCode == structDetailCode[i]).ToList();
                        }
                        if (structResponse.Status && structResponse.Data != null)
                        {
                            var data = structResponse.Data.FirstOrDefault();
                            if (data != null)
                            {
                                // The sub-item takes the same field mapping as in
                                // AddDishToTempMenu. Each sub-item counts 1 and gets its own new
                                // id.
                                tempMenu.ComboMenu.Add(new ComboMenu
                                {
                                    ComboCode = data.ComboCode,
                                    ComboName = data.DishName,
                                    ComboStructType = data.ComboStructType,
                                    CostPrice = data.DishPrice,
                                    DishCode = data.DishCode,
                                    DishName = data.DishName,
                                    Id = idWorker.NextId().ToString(),
                                    Number = 1,
                                    PrintDepCode = data.ProDepCode,
                                    PrintDepName = data.ProDepName,
                                    ProducedDepCode = data.PrtDepCode,
                                    ProducedDepName = data.PrtDepName,
                                    StructNumber = data.Number,
                                    Unit = data.UnitText
                                });
                            }
                        }
                        else
                        {
                            DialogUtil.ShowError(owner, structResponse.Message.ToString(), DialogIcon.Error);
                        }

                    }
                }
                else
                {
                    DialogUtil.ShowError(owner, combo.Message.ToString(), DialogIcon.Error);
                    // A failed combo lookup returns the order as loaded or newly built, without
                    // the combo and without saving.
                    return menus;
                }
            }

            // The candidate built above is compared with the existing lines. Lines that differ in
            // price, spec, gift flag or code sets are not merged.
            FindSameLine(listUserTempMenus, tempMenu, out matchedLine, out bool isTrue);
            if (isTrue)
            {
                // The spec path adds addNum to the matched line and keeps the line as it is.
                if (specCode != null && specCode != "")
                {
                    listUserTempMenus = listUserTempMenus.Where(x => x.Id != matchedLine.Id).ToList();
                    // Example: a matched count of 2 with addNum 0.5 becomes 2.5. Convert.ToInt32
                    // rounds half to even, so number is 2 even though the line holds 2.5.
                    matchedLine.Number = matchedLine.Number + addNum;
                    listUserTempMenus.Add(matchedLine);
                    number = Convert.ToInt32(matchedLine.Number);
                }
                else
                {
                    // The line to replace is the one that FindSameLine matched.
                    var newDish = matchedLine;
                    listUserTempMenus = listUserTempMenus.Where(x => x.Id != newDish.Id).ToList();
                    // The candidate takes the matched line's id and its count plus addNum, and
                    // replaces that line at the end of the list.
                    tempMenu.Number = newDish.Number + addNum;
                    tempMenu.Id = newDish.Id;
                    listUserTempMenus.Add(tempMenu);
                    number = Convert.ToInt32(tempMenu.Number);
                }

            }
            else
            {
                // No equal line exists, so the candidate gets a new id and keeps its addNum count.
                tempMenu.Id = idWorker.NextId().ToString();
                listUserTempMenus.Add(tempMenu);
                number = Convert.ToInt32(tempMenu.Number);
            }

            // The order object carries the new line list back to the caller; nothing is saved
            // here.
            menus.UserTempMenus = listUserTempMenus;
            return menus;
        }


        /// <summary>
        /// 遍历包含规格的bool值
        /// </summary>
        /// <param name="userTempMenu"></param>
        /// <param name="temp"></param>
        /// <param name="matched"></param>
        /// <param name="found"></param>
        public void FindSameLine(List<UserTempMenu> userTempMenu, UserTempMenu temp, out UserTempMenu matched, out bool found)
        {
            // When nothing matches, found stays false and matched is a new, empty UserTempMenu,
            // not null.
            matched = new UserTempMenu();
            found = false;
            // Two lines count as the same dish only if item code, make flag, flavour flag, item
            // type, spec code and price all match here, and then the make, flavour and set-meal
            // item codes also match below. A line whose price was changed is not merged.
            var modelsList = userTempMenu.Where(x => x.ItemCode == temp.ItemCode).Where(x => x.IsSpecialMake == temp.IsSpecialMake).Where(x => x.IsSpecialFlavor == temp.IsSpecialFlavor).Where(x => x.ItemType == temp.ItemType).Where(x => x.SpecCode == temp.SpecCode).Where(x => x.Price == temp.Price).ToList();
            // The loop never breaks, so if several lines match, the last one wins and is returned
            // in matched.
            foreach (var line in modelsList)
            {
                // The flavour, make and sub-item lists must be non-null on both lines, since
                // ConvertAll is called on each. Model always fills them with empty lists.
                List<string> lineFlavorCodes = line.SpecialFlavor.ConvertAll<string>(delegate (SpecialFlavor x) { return x.Code; }).ToList();
                List<string> newFlavorCodes = temp.SpecialFlavor.ConvertAll<string>(delegate (SpecialFlavor x) { return x.Code; }).ToList();

                List<string> lineMakeCodes = line.SpecialMake.ConvertAll<string>(delegate (SpecialMake x) { return x.Code; }).ToList();
                List<string> newMakeCodes = temp.SpecialMake.ConvertAll<string>(delegate (SpecialMake x) { return x.Code; }).ToList();

                List<string> lineComboCodes = line.ComboMenu.ConvertAll<string>(delegate (ComboMenu x) { return x.DishCode; }).ToList();
                List<string> newComboCodes = temp.ComboMenu.ConvertAll<string>(delegate (ComboMenu x) { return x.DishCode; }).ToList();
                IEnumerable<string> flavorDiff = null;
                IEnumerable<string> makeDiff = null;
                IEnumerable<string> comboDiff = null;

                // The difference is taken from the longer code list against the shorter one; with
                // equal counts it is new minus existing. Except works on sets, so repeated codes
                // are ignored. Example: {A,B} against {A} gives {B}, so the lines differ. {A,B}
                // against {A,C} gives {C}. {A,A,B} against {A,B} gives nothing, so they count as
                // the same.
                if (lineFlavorCodes.Count() > newFlavorCodes.Count())
                {
                    flavorDiff = lineFlavorCodes.Except(newFlavorCodes);
                }
                else
                {
                    flavorDiff = newFlavorCodes.Except(lineFlavorCodes);
                }

                // The make codes are compared in the same longer-against-shorter way as the
                // flavour codes.
                if (lineMakeCodes.Count() > newMakeCodes.Count())
                {
                    makeDiff = lineMakeCodes.Except(newMakeCodes);
                }
                else
                {
                    makeDiff = newMakeCodes.Except(lineMakeCodes);
                }

                // Sub-items are compared by DishCode only, so a combo line matches only when its
                // chosen sub-dishes give the same code set.
                if (lineComboCodes.Count() > newComboCodes.Count())
                {
                    comboDiff = lineComboCodes.Except(newComboCodes);
                }
                else
                {
                    comboDiff = newComboCodes.Except(lineComboCodes);
                }
                // The gift flag must also be equal. A line is a match only when all three code
                // differences are empty.
                if (line.IsGive == temp.IsGive)
                {
                    if (flavorDiff == null || flavorDiff.Count() == 0)
                    {
                        if (makeDiff == null || makeDiff.Count() == 0)
                        {
                            if (comboDiff == null || comboDiff.Count() == 0)
                            {
                                found = true;
                                matched = line;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// 实体类--点餐时所点菜
        /// </summary>
        /// <param name="orderItemType">点单类型 默认菜品（菜、套餐、规格菜）</param>
        /// <param name="dishs">菜品</param>
        /// <param name="spec">规格</param>
        /// <param name="comboItem">套餐</param>
        /// <returns>实体类</returns>
        public UserTempMenu Model(OrderItemType orderItemType, DishSingleDto dishs, DishSpecSingleDto spec, StoreComboItemSingleDto comboItem, string tableCode, InnerDishViewModel innerDish = null, decimal number = 1)
        {
            // The model starts empty and is replaced by whichever branch applies.
            UserTempMenu model = new UserTempMenu();

            // A Combo request with a null comboItem falls through to the dish branch, which then
            // needs a dish or a view-model entry.
            if (orderItemType == OrderItemType.Combo && comboItem != null)
            {
                // A combo line gets SecondCode "Combo", a fixed Title, a cost price of 0 and empty
                // department fields. Its sub-items list starts empty and is filled by the caller.
                model = new UserTempMenu
                {
                    Id = "",
                    StoreId = comboItem.StoreId,
                    TableCode = tableCode,
                    ItemCode = comboItem.ComboCode,
                    SecondCode = "Combo",
                    ComboKindCode = comboItem.KindsCode,
                    ItemName = comboItem.ComboName,
                    Unit = "",
                    Title = "份",
                    Price = comboItem.Price,
                    ItemType = OrderItemType.Combo,
                    ProducedDepCode = "",
                    ProducedDepName = "",
                    PrintDepCode = "",
                    PrintDepName = "",
                    SpecName = "",
                    IsSpecialMake = false,
                    SpecialMake = new List<SpecialMake>(),
                    IsSpecialFlavor = false,
                    SpecialFlavor = new List<SpecialFlavor>(),
                    TempDish = false,
                    Remark = "",
                    CreateOn = DateTime.Now,
                    Number = number,
                    CostPrice = 0,
                    SpecCode = "",
                    ComboMenu=new List<ComboMenu>(),
                    CanDiscount = comboItem.AllowDiscount,
                    CanMbrDiscount = comboItem.AllowMbrDiscount
                };
            }
            else
            {
                // Lines built here always start with SpecialType Default. Only BreakUpWithDish
                // later sets Pack.
                ItemType dishType = ItemType.Default;
                // A dish looked up by code (AddDishToTempMenu) comes without a view-model entry and
                // is read through the same fields.
                if (innerDish == null)
                    innerDish = dishs.MapTo<InnerDishViewModel>();

                // ItemType starts as Dish even for a multi-spec request. Only a non-null spec
                // below turns it into MultSpecDish.
                model = new UserTempMenu
                {
                    Id = "",
                    StoreId = innerDish.StoreId,
                    TableCode = tableCode,
                    ItemCode = innerDish.DishCode,
                    SecondCode = innerDish.SecondCode,
                    ItemName = innerDish.DishName,
                    Unit = innerDish.Unit,
                    Title = innerDish.UnitTitle,
                    Price = innerDish.Price,
                    ItemType = OrderItemType.Dish,
                    ProducedDepCode = innerDish.ProDepCode,
                    ProducedDepName = innerDish.ProDepName,
                    PrintDepCode = innerDish.PrtDepCode,
                    PrintDepName = innerDish.PrtDepName,
                    SpecName = "",
                    IsSpecialMake = false,
                    SpecialMake = new List<SpecialMake>(),
                    IsSpecialFlavor = false,
                    SpecialFlavor = new List<SpecialFlavor>(),
                    TempDish = false,
                    Remark = "",
                    CreateOn = DateTime.Now,
                    Number = number,
                    SpecialType = dishType,
                    SpecCode = "",
                    CostPrice = innerDish.CostPrice,
                    CanDiscount = innerDish.AllowDiscount,
                    ComboMenu = new List<ComboMenu>(),
                    CanMbrDiscount = innerDish.AllowMbrDiscount
                };

                // A spec overrides the price, cost price, title and spec name, and sets the item
                // type. FindSameLine compares ItemType, SpecCode and Price, so lines of different
                // specs of one dish never merge.
                if (spec != null)
                {
                    model.SpecCode = spec.SpecCode;
                    model.Price = spec.SpecPrice;
                    model.ItemType = OrderItemType.MultSpecDish;
                    model.Title = spec.SpecName;
                    model.SpecName = spec.SpecName;
                    model.CostPrice = spec.SpecCostPrice;
                }
            }
            return model;
        }

        /// <summary>
        /// 加菜--添加口味
        /// </summary>
        /// <param name="IsMake">口味or做法</param>
        /// <param name="userTempMenu"></param>
        /// <param name="temp"></param>
        /// <param name="Number"></param>
        /// <returns></returns>
        public List<UserTempMenu> AddUserTempMenuJsonContent(bool IsMake, List<UserTempMenu> userTempMenu, UserTempMenu temp, decimal Number, decimal packNum, List<SpecialMake> makeDate, List<SpecialFlavor> flavorDate)
        {
            // This method uses its own local IdWorker for the new line's id.
            IdWorker idWorker = new IdWorker();
            DeepCopy deepCopy = new DeepCopy();
            List<SpecialMake> specialMakes = new List<SpecialMake>();
            List<SpecialFlavor> specialFlavors = new List<SpecialFlavor>();
            List<SpecialMake> makes = deepCopy.TempsSpecialMake(temp.SpecialMake);
            List<SpecialFlavor> flavors = deepCopy.TempsSpecialFlavor(temp.SpecialFlavor);
            UserTempMenu matchedLine = new UserTempMenu();
            bool isTrue = false;
            //是否做法
            if (IsMake)
            {
                if (makeDate == null || makeDate.Count == 0)
                {
                    temp.IsSpecialMake = false;
                    temp.SpecialMake = specialMakes;
                }
                if (makeDate != null)
                {
                    temp.IsSpecialMake = true;
                    temp.SpecialMake = makeDate;
                }
            }
            else
            {
                if (flavorDate == null || flavorDate.Count == 0)
                {
                    temp.IsSpecialFlavor = false;
                    temp.SpecialFlavor = specialFlavors;
                }
                if (flavorDate != null)
                {
                    temp.IsSpecialFlavor = true;
                    temp.SpecialFlavor = flavorDate;
                }
            }
            // temp, now holding its new makes or flavours, is compared with the lines in
            // userTempMenu.
            FindSameLine(userTempMenu, temp, out matchedLine, out isTrue);
            if (isTrue)
            {
                // Every make and flavour count on the matched line is overwritten with the matched
                // count plus packNum. Example: a matched count of 2 with packNum 1 sets each to 3.
                foreach (var make in matchedLine.SpecialMake)
                {
                    make.Number = matchedLine.Number + packNum;
                }
                foreach (var flavor in matchedLine.SpecialFlavor)
                {
                    flavor.Number = matchedLine.Number + packNum;
                }
                // The matched line is replaced by a new object with the same id, a new CreateOn
                // and a count raised by packNum. Its make, flavour and sub-item lists are the same
                // list objects as the matched line's.
                userTempMenu = userTempMenu.Where(x => x.Id != matchedLine.Id).ToList();
                userTempMenu.Add(new UserTempMenu
                {
                    Id = matchedLine.Id,
                    StoreId = matchedLine.StoreId,
                    TableCode = matchedLine.TableCode,
                    ItemCode = matchedLine.ItemCode,
                    SecondCode = matchedLine.SecondCode,
                    ItemName = matchedLine.ItemName,
                    Unit = matchedLine.Unit,
                    Title = matchedLine.Title,
                    Price = matchedLine.Price,
                    ItemType = matchedLine.ItemType,
                    ProducedDepCode = matchedLine.ProducedDepCode,
                    ProducedDepName = matchedLine.ProducedDepName,
                    PrintDepCode = matchedLine.PrintDepCode,
                    PrintDepName = matchedLine.PrintDepName,
                    SpecName = matchedLine.SpecName,
                    IsSpecialMake = matchedLine.IsSpecialMake,
                    SpecialMake = matchedLine.SpecialMake,
                    IsSpecialFlavor = matchedLine.IsSpecialFlavor,
                    SpecialFlavor = matchedLine.SpecialFlavor,
                    TempDish = matchedLine.TempDish,
                    Remark = matchedLine.Remark,
                    CreateOn = DateTime.Now,
                    Number = matchedLine.Number + packNum,
                    SpecialType = matchedLine.SpecialType,
                    CostPrice = matchedLine.CostPrice,
                    SpecCode = matchedLine.SpecCode,
                    CanDiscount = matchedLine.CanDiscount,
                    ComboMenu = matchedLine.ComboMenu,
                    CanMbrDiscount = matchedLine.CanMbrDiscount,
                    IsGive = matchedLine.IsGive
                });
            }
            else
            {
                // With no equal line, temp's make and flavour counts are set to packNum, and a new
                // line with a new id and a count of packNum is appended. It shares temp's lists.
                foreach (var make in temp.SpecialMake)
                {
                    make.Number = packNum;
                }
                foreach (var flavor in temp.SpecialFlavor)
                {
                    flavor.Number = packNum;
                }
                userTempMenu.Add(new UserTempMenu
                {
                    Id = idWorker.NextId().ToString(),
                    StoreId = temp.StoreId,
                    TableCode = temp.TableCode,
                    ItemCode = temp.ItemCode,
                    SecondCode = temp.SecondCode,
                    ItemName = temp.ItemName,
                    Unit = temp.Unit,
                    Title = temp.Title,
                    Price = temp.Price,
                    ItemType = temp.ItemType,
                    ProducedDepCode = temp.ProducedDepCode,
                    ProducedDepName = temp.ProducedDepName,
                    PrintDepCode = temp.PrintDepCode,
                    PrintDepName = temp.PrintDepName,
                    SpecName = temp.SpecName,
                    IsSpecialMake = temp.IsSpecialMake,
                    SpecialMake = temp.SpecialMake,
                    IsSpecialFlavor = temp.IsSpecialFlavor,
                    SpecialFlavor = temp.SpecialFlavor,
                    TempDish = temp.TempDish,
                    Remark = temp.Remark,
                    CreateOn = DateTime.Now,
                    Number = packNum,
                    SpecialType = temp.SpecialType,
                    SpecCode = temp.SpecCode,
                    CostPrice = temp.CostPrice,
                    CanDiscount = temp.CanDiscount,
                    ComboMenu = temp.ComboMenu,
                    CanMbrDiscount = temp.CanMbrDiscount,
                    IsGive = temp.IsGive
                });
            }
            // This method only appends or replaces a line; it lowers no other line's count.
            return userTempMenu;
        }

        /// <summary>
        /// 点菜记录--拆分子菜
        /// </summary>
        /// <param name="userTempMenu"></param>
        /// <param name="temp"></param>
        /// <param name="num"></param>
        /// <param name="menuDishId"></param>
        /// <returns></returns>
        public List<UserTempMenu> BreakUpWithDish(bool isPack,List<UserTempMenu> userTempMenu, UserTempMenu temp, decimal num, out string menuDishId, List<SpecialMake> makeDate = null, List<SpecialFlavor> flavorDate = null)
        {
            // The method moves num units of line temp to a line with changed makes, changed
            // flavours or a toggled gift flag. Any remainder stays on a separate line. menuDishId
            // returns the id of the line that holds the moved units.
            IdWorker idWorker = new IdWorker();
            DeepCopy deepCopy = new DeepCopy();
            List<SpecialMake> specialMakes = new List<SpecialMake>();
            List<SpecialFlavor> specialFlavors = new List<SpecialFlavor>();


            // These deep copies of temp's makes and flavours go to the remainder line, so changing
            // temp's lists later does not alter it.
            List<SpecialMake> makes = deepCopy.TempsSpecialMake(temp.SpecialMake);
            List<SpecialFlavor> flavors = deepCopy.TempsSpecialFlavor(temp.SpecialFlavor);
            UserTempMenu matchedLine = new UserTempMenu();
            // The original line is removed first, so it cannot match itself in FindSameLine
            // below.
            userTempMenu = userTempMenu.Where(x => x.Id != temp.Id).ToList();
            bool isTrue = false;
            UserTempMenu breakTemp;
            UserTempMenu packTemp;
            // When num is less than the whole count, the remainder stays behind as a new line with
            // a new id, and its make and flavour counts are set to that remainder. Example: a
            // count of 5 with num 2 leaves a line of 3. When num equals the count, no remainder
            // line is made.
            if (num != temp.Number)
            {
                foreach (var make in makes)
                {
                    make.Number = temp.Number - num;
                }
                foreach (var flavor in flavors)
                {
                    flavor.Number = temp.Number - num;
                }
                breakTemp = new UserTempMenu
                {
                    Id = idWorker.NextId().ToString(),
                    StoreId = temp.StoreId,
                    TableCode = temp.TableCode,
                    ItemCode = temp.ItemCode,
                    SecondCode = temp.SecondCode,
                    ItemName = temp.ItemName,
                    Unit = temp.Unit,
                    Title = temp.Title,
                    Price = temp.Price,
                    ItemType = temp.ItemType,
                    ProducedDepCode = temp.ProducedDepCode,
                    ProducedDepName = temp.ProducedDepName,
                    PrintDepCode = temp.PrintDepCode,
                    PrintDepName = temp.PrintDepName,
                    SpecName = temp.SpecName,
                    IsSpecialMake = temp.IsSpecialMake,
                    SpecialMake = makes,
                    IsSpecialFlavor = temp.IsSpecialFlavor,
                    SpecialFlavor = flavors,
                    TempDish = temp.TempDish,
                    Remark = temp.Remark,
                    CreateOn = DateTime.Now,
                    Number = temp.Number - num,
                    SpecialType = temp.SpecialType,
                    SpecCode = temp.SpecCode,
                    CostPrice = temp.CostPrice,
                    CanDiscount = temp.CanDiscount,
                    ComboMenu = temp.ComboMenu,
                    CanMbrDiscount = temp.CanMbrDiscount,
                    IsGive = temp.IsGive
                };
                userTempMenu.Add(breakTemp);
                // menuDishId is set again further down in both branches, so the caller gets the id
                // of the line holding the moved units.
                menuDishId = breakTemp.Id;
            }
            // Only one change applies. A non-null makeDate replaces the makes (empty clears them);
            // otherwise a non-null flavorDate replaces the flavours; otherwise the gift flag is
            // toggled.
            if (makeDate!=null)
            {
                if (makeDate.Count == 0)
                {
                    temp.IsSpecialMake = false;
                    temp.SpecialMake = specialMakes;
                }
                if (makeDate.Count > 0)
                {
                    temp.IsSpecialMake = true;
                    temp.SpecialMake = makeDate;
                }

            }
            else if (flavorDate != null)
            {
                if (flavorDate.Count > 0)
                {
                    temp.IsSpecialFlavor = true;
                    temp.SpecialFlavor = flavorDate;
                }
                if (flavorDate.Count == 0)
                {
                    temp.IsSpecialFlavor = false;
                    temp.SpecialFlavor = specialFlavors;
                }
            }
            else {
                //打包微调
                if (temp.IsGive)
                {
                    temp.IsGive = false;
                }
                else {
                    temp.IsGive = true;
                }
            }
            // The moved units, carrying the changed data, are merged into an equal line if one
            // exists.
            FindSameLine(userTempMenu, temp, out matchedLine, out isTrue);
            if (isTrue)
            {
                // Every make and flavour count on the matched line becomes its count plus num.
                // Example: a matched line of 3 with num 2 sets each to 5.
                foreach (var make in matchedLine.SpecialMake)
                {
                    make.Number = matchedLine.Number + num;
                }
                foreach (var flavor in matchedLine.SpecialFlavor)
                {
                    flavor.Number = matchedLine.Number + num;
                }
                userTempMenu = userTempMenu.Where(x => x.Id != matchedLine.Id).ToList();
                // The matched line is replaced by a new object with the same id, a count raised by
                // num and a new CreateOn.
                userTempMenu.Add(new UserTempMenu
                {
                    Id = matchedLine.Id,
                    StoreId = matchedLine.StoreId,
                    TableCode = matchedLine.TableCode,
                    ItemCode = matchedLine.ItemCode,
                    SecondCode = matchedLine.SecondCode,
                    ItemName = matchedLine.ItemName,
                    Unit = matchedLine.Unit,
                    Title = matchedLine.Title,
                    Price = matchedLine.Price,
                    ItemType = matchedLine.ItemType,
                    ProducedDepCode = matchedLine.ProducedDepCode,
                    ProducedDepName = matchedLine.ProducedDepName,
                    PrintDepCode = matchedLine.PrintDepCode,
                    PrintDepName = matchedLine.PrintDepName,
                    SpecName = matchedLine.SpecName,
                    IsSpecialMake = matchedLine.IsSpecialMake,
                    SpecialMake = matchedLine.SpecialMake,
                    IsSpecialFlavor = matchedLine.IsSpecialFlavor,
                    SpecialFlavor = matchedLine.SpecialFlavor,
                    TempDish = matchedLine.TempDish,
                    Remark = matchedLine.Remark,
                    CreateOn = DateTime.Now,
                    Number = matchedLine.Number + num,
                    SpecialType = matchedLine.SpecialType,
                    CostPrice = matchedLine.CostPrice,
                    SpecCode = matchedLine.SpecCode,
                    CanDiscount = matchedLine.CanDiscount,
                    ComboMenu = matchedLine.ComboMenu,
                    CanMbrDiscount = matchedLine.CanMbrDiscount,
                    IsGive = matchedLine.IsGive
                });
                menuDishId = matchedLine.Id;
            }
            else
            {
                // With no equal line, the moved units become a new line of num units, and its make
                // and flavour counts are set to num.
                foreach (var make in temp.SpecialMake)
                {
                    make.Number = num;
                }
                foreach (var flavor in temp.SpecialFlavor)
                {
                    flavor.Number = num;
                }
                // SpecialType of the new line is Pack when isPack is true and Default otherwise,
                // whatever temp held before.
                ItemType item = temp.SpecialType;
                item = ItemType.Default;
                if (isPack)
                {
                    item = ItemType.Pack;
                }
                // The new line shares temp's make, flavour and sub-item lists, which now hold the
                // new data or temp's own lists.
                packTemp = new UserTempMenu
                {
                    Id = idWorker.NextId().ToString(),
                    StoreId = temp.StoreId,
                    TableCode = temp.TableCode,
                    ItemCode = temp.ItemCode,
                    SecondCode = temp.SecondCode,
                    ItemName = temp.ItemName,
                    Unit = temp.Unit,
                    Title = temp.Title,
                    Price = temp.Price,
                    ItemType = temp.ItemType,
                    ProducedDepCode = temp.ProducedDepCode,
                    ProducedDepName = temp.ProducedDepName,
                    PrintDepCode = temp.PrintDepCode,
                    PrintDepName = temp.PrintDepName,
                    SpecName = temp.SpecName,
                    IsSpecialMake = temp.IsSpecialMake,
                    SpecialMake = temp.SpecialMake,
                    IsSpecialFlavor = temp.IsSpecialFlavor,
                    SpecialFlavor = temp.SpecialFlavor,
                    TempDish = temp.TempDish,
                    Remark = temp.Remark,
                    CreateOn = DateTime.Now,
                    Number = num,
                    SpecialType = item,
                    SpecCode = temp.SpecCode,
                    CostPrice = temp.CostPrice,
                    CanDiscount = temp.CanDiscount,
                    ComboMenu = temp.ComboMenu,
                    CanMbrDiscount = temp.CanMbrDiscount,
                    IsGive = temp.IsGive
                };
                userTempMenu.Add(packTemp);
                menuDishId = packTemp.Id;
            }
            return userTempMenu;
        }

        public List<UserTempMenu> SpecialAddDish(List<UserTempMenu> userTempMenu,out decimal number,UserTempMenu temp,List<SpecialMake> makeDate, decimal addNum = 1)
        {
            // The new line ids in this method come from a local IdWorker.
            IdWorker idWorker = new IdWorker();
            UserTempMenu matchedLine = new UserTempMenu();
            // With no makes given, the line counts as a plain line. A matching line has addNum
            // added to its count; otherwise temp becomes a new line with no makes or flavours.
            if (makeDate == null) {
                FindSameLine(userTempMenu, temp, out matchedLine, out bool isTrue);
                if (isTrue)
                {
                    userTempMenu = userTempMenu.Where(x => x.Id != matchedLine.Id).ToList();
                    // The matched line is changed in place and re-added at the end of the list.
                    // number returns its new count.
                    matchedLine.Number += addNum;
                    number = matchedLine.Number;
                    userTempMenu.Add(matchedLine);
                }
                else
                {
                    // temp itself is appended after its make and flavour data are cleared and its
                    // count is set to addNum.
                    temp.Id = idWorker.NextId().ToString();
                    temp.IsSpecialMake = false;
                    temp.SpecialMake = new List<SpecialMake>();
                    temp.CreateOn = DateTime.Now;
                    temp.Number = addNum;
                    temp.IsSpecialFlavor = false;
                    temp.SpecialFlavor = new List<SpecialFlavor>();
                    number = temp.Number;
                    userTempMenu.Add(temp);
                }
            }
            else {
                // The makes are put on temp before the search, so only a line with the same make
                // codes can match.
                temp.IsSpecialMake = true;
                temp.SpecialMake = makeDate;
                FindSameLine(userTempMenu, temp,out matchedLine,out bool isTrue);
                if (isTrue)
                {
                    userTempMenu = userTempMenu.Where(x => x.Id != matchedLine.Id).ToList();
                    // Example: a matched line of 2 with addNum 1 becomes 3, and each of its makes
                    // goes up by 1 too.
                    matchedLine.Number += addNum;
                    // Each make on the merged line is counted up by addNum together with the line.
                    foreach (var make in matchedLine.SpecialMake)
                    {
                        make.Number += addNum;
                    }
                    number = matchedLine.Number;
                    userTempMenu.Add(matchedLine);
                }
                else
                {
                    // A new line with makes starts at a count of addNum. The make counts are left
                    // as they come in makeDate.
                    temp.Id = idWorker.NextId().ToString();
                    temp.IsSpecialMake = true;
                    temp.SpecialMake = makeDate;
                    temp.CreateOn = DateTime.Now;
                    temp.Number = addNum;
                    number = temp.Number;
                    userTempMenu.Add(temp);
                }
            }
            // The returned list holds the changed or new line at its end.
            return userTempMenu;
        }
        #endregion
    }
}
