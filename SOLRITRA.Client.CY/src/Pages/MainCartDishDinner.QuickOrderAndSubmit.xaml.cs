/*
 * Adds dishes to the table's stored cart from the code and quantity boxes, and submits that cart
 * as a dinner order. After a dish is chosen, SetSpecialMakeData either opens the special-make
 * popup or puts 1 in the quantity box. Pressing Return there adds the dish: a combo goes through
 * the ComboDish dialog, and any other dish goes through a queued save with the selected special
 * make, if one was picked. Either way the category badges, the dish's ordered count, the cart list
 * and the totals are refreshed. OrderSubmit reloads the cart by ViewModel.MenuId, checks each
 * line, maps it to an order detail and sends the order; on success it deletes the stored cart.
 * ViewModel.MenuId and ViewModel.Carts are the shared state linking these steps, and DishPageQuery
 * rebuilds and rebinds them.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using DService = SOLRITRA.Client.Service.DishService;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDishDinner.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDishDinner : Page
    {
        #region 方法


        /// <summary>
        ///  菜品数量输入框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DishNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return acts here; any other key passes through unhandled, so normal typing into
            // the quantity box is untouched.
            if (e.Key == Key.Return)
            {
                // The dish picked earlier travels as DishCode's DataContext; with none set, Return
                // does nothing and the boxes keep their text.
                QuickOrderView quickOrder = this.DishCode.DataContext as QuickOrderView;
                if (quickOrder == null)
                {
                    return;
                }
                decimal number = 0;

                bool isNull = false;
                List<Menus> lstMenus = new List<Menus>();
                // Only a whole number is taken, e.g. "2" gives 2; empty, decimal or non-numeric
                // text adds nothing.
                int wholeNumber;
                // On a parse failure the key is handled but nothing is cleared, so the user can
                // correct the quantity in place.
                if (!int.TryParse(this.DishNumber.Text, out wholeNumber))
                {
                    e.Handled = true;
                    return;
                }
                // The parsed integer becomes the decimal quantity used for the cart, the ordered
                // count and any special make, e.g. "3" gives 3m.
                decimal dishNumber = wholeNumber;//菜品数量
                // A combo is handed to the ComboDish dialog with the page's ViewModel, current
                // MenuId and quantity. This path runs synchronously, so the input is cleared only
                // after the dialog closes.
                if (quickOrder.OrderItemType == OrderItemType.Combo)
                {
                    ComboDish comboDish = new ComboDish(quickOrder.DishName, quickOrder.DishCode);
                    comboDish.ParentWindows = _parentWins;
                    comboDish.ViewModel = this.ViewModel;
                    comboDish.MenuId = this.ViewModel.MenuId;
                    comboDish.Number = dishNumber;
                    ////显示套餐组数窗体
                    if (comboDish.ShowDialog(_parentWins).Value)
                    {
                        // Only when the dialog returns true are the table's carts reloaded and the
                        // dialog's MenuId adopted, so later lookups by Id find the cart the dialog
                        // used.
                        lstMenus = menuService.Query(BusinessModel.Dinner, this.TableHouseInfo.TableCode);
                        this.ViewModel.Carts = lstMenus;
                        this.ViewModel.MenuId = comboDish.MenuId;
                        //左侧增加数量角标
                        this.SetSecondAngle(false, quickOrder.SecondCode, this.ViewModel.Categorys, true);
                        //选择菜品以后 已点数量增加
                        this.ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == quickOrder.OrderItemType).Where(x => x.DishCode == quickOrder.DishCode).First().HaveSomeNum += dishNumber;
                        // The cart list shows the newest lines first, cut to PageSizeCart entries;
                        // totals below still use every line of the cart.
                        this.lBox_CartDish.ItemsSource = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Take(PageSizeCart).ToList();
                        //计算菜品的总个数与总价
                        SetCollectionContent(lstMenus.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);
                    }
                }
                else
                {
                    // With no option selected in the popup, listSpecial stays null and no special
                    // make is attached. A selected option becomes one SpecialMake whose Number
                    // equals the dish quantity, which OrderSubmit later requires.
                    List<SpecialMake> listSpecial = null;
                    DishSpecialMakeSingleDto dishMake = this.SelectDishList.SelectedItem as DishSpecialMakeSingleDto;
                    if (dishMake != null)
                    {
                        listSpecial = new List<SpecialMake>();
                        listSpecial.Add(new SpecialMake { Code = dishMake.MakeCode, CostPrice = dishMake.CostPrice, Name = dishMake.MakeName, Number = dishNumber, Price = dishMake.Price, SpecialType = ItemType.Default });
                    }
                    // BeginInvoke queues the add-and-save on the dispatcher, so the clearing of
                    // the boxes below runs first. The queued code therefore relies only on the
                    // captured quickOrder, listSpecial and dishNumber, not on the text boxes.
                    var v = this.Dispatcher.BeginInvoke(new Action(delegate
                    {
                        Menus menus = this.helperMenu.AddDishToTempMenus(this, ViewModel, this.ViewModel.MenuId, null, quickOrder.DishCode, out number, BusinessModel.Dinner, quickOrder.OrderItemType, quickOrder.SpecCode, null, listSpecial, dishNumber, TableHouseInfo);
                        // The badge, ordered count and cart reload happen only when Save returns
                        // true; otherwise ViewModel stays as it was.
                        if (this.menuService.Save(menus))
                        {
                            if (ViewModel.MenuId == null || ViewModel.MenuId == "")
                            {
                                isNull = true;
                            }
                            // Adopting the saved cart's Id makes the Completed handler and later
                            // submits look up this cart by MenuId.
                            this.ViewModel.MenuId = menus.Id;
                            //左侧增加数量角标
                            this.SetSecondAngle(false, quickOrder.SecondCode, this.ViewModel.Categorys, true);
                            //选择菜品以后 已点数量增加
                            this.ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == quickOrder.OrderItemType).Where(x => x.DishCode == quickOrder.DishCode).First().HaveSomeNum += dishNumber;
                            lstMenus = menuService.Query(BusinessModel.Dinner, this.TableHouseInfo.TableCode);
                            this.ViewModel.Carts = lstMenus;
                        }
                    }));
                    // Completed fires even when Save returns false; with no cart whose Id
                    // equals MenuId (a table's first dish) there is nothing to show.
                    v.Completed += (s1, e1) =>
                    {
                        if (!this.ViewModel.Carts.Any(x => x.Id == this.ViewModel.MenuId)) return;
                        //计算菜品的总个数与总价
                        SetCollectionContent(this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus);
                        this.lBox_CartDish.ItemsSource = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Take(PageSizeCart).ToList();
                    };
                }

                // Both paths reset the entry: focus returns to the code box, and clearing
                // DataContext makes a second Return without a new dish do nothing.
                this.DishCode.Focus();
                this.DishCode.Text = "";
                this.DishCode.DataContext = null;
                this.DishName.Text = "";
                this.DishNumber.Text = "";
                // Marking Return as handled stops it from being processed further by the page.
                e.Handled = true;
            }

        }
        /// <summary>
        /// 获取菜品规格
        /// </summary>
        /// <param name="dishCode"></param>
        private void SetSpecialMakeData(string dishCode)
        {
            // Special-make options are requested for this store and dish, filtered to
            // ItemType.Default with Status set to DefaultBoolean.False.
            var dtoIn = new StoreDishSpecialMakeListRequestDto
            {
                StoreId = Session.StoreId,
                DishCode = dishCode,
                Token = Session.Token,
                ItemType = ItemType.Default,
                Status = DefaultBoolean.False
            };
            var responseSpecialMake = new DService().GetDishSpecialMakeList(dtoIn);

            // The popup opens only for a successful response with at least one option; a failed
            // call falls through to the plain quantity path.
            if (responseSpecialMake.Status && responseSpecialMake.Data != null && responseSpecialMake.Data.Count > 0)
            {
                SelectDishList.ItemsSource = responseSpecialMake.Data;
                SelectDishList.DisplayMemberPath = "MakeName";
                SelectDishList.SelectedValuePath = "MakeCode";
                this.SelectDish.PlacementTarget = this.DishName;
                this.SelectDish.Placement = PlacementMode.Right;
                // Closing before opening makes an already-open popup reopen with the new items and
                // placement beside the dish name.
                this.SelectDish.IsOpen = false;
                this.SelectDish.IsOpen = true;
                this.DishCode.Focus();
                //判断键盘是否弹出 调整位置
                SetAlignment();
            }
            else
            {
                // Clearing ItemsSource also leaves no selected item, so the next Return adds the
                // dish without a special make. The quantity defaults to 1 and is selected, so
                // typing replaces it.
                SelectDishList.ItemsSource = null;
                this.SelectDish.IsOpen = false;
                this.DishNumber.Text = "1";
                this.DishNumber.Focus();
                this.DishNumber.SelectAll();
            }

        }

        /// <summary>
        /// 提交订单
        /// </summary>
        public void OrderSubmit()
        {
            // Submitting with no cart is refused before the menu is loaded.
            if (this.ViewModel.Carts == null || this.ViewModel.Carts.FirstOrDefault() == null)
            {
                DialogUtil.Toast(_parentWins, "请先点菜", 500);
                return;
            }
            // The cart is reloaded from menuService by MenuId, not taken from ViewModel.Carts, so
            // the order is built from the stored lines.
            var myMenus = menuService.Query(this.ViewModel.MenuId);//加载当前操作菜单
            // The table always has an open cart, so a cart without lines is refused here.
            if (myMenus == null || myMenus.UserTempMenus == null || myMenus.UserTempMenus.Count == 0)
            {
                DialogUtil.Toast(_parentWins, "请先点菜", 500);
                return;
            }
            // The order total adds TotalFee over lines not marked as given, e.g. lines of 30 and
            // 20 where the 20 is given total 30.
            decimal TotalFee = 0;
            foreach (var item in myMenus.UserTempMenus)
            {
                if (!item.IsGive)
                    TotalFee += Convert.ToDecimal(item.TotalFee);
            }
            var request = new StoreDinnerStaffOrderSubmitRequestDto
            {
                BusinessModel = this.BusinessModel,
                StoreId = Session.StoreId,
                PrintSmallTicket = this.ck_PrintSmallTicket.IsChecked.Value,
                ManNumber = this.ViewModel.ManNumber,
                TableCode = this.ViewModel.TableCode,
                StaffCode = Session.StaffCode,
                StaffName = Session.StaffName,
                Token = Session.Token,
                TotalFee = TotalFee,
                Remark = txtRemark.Text.ToString()
            };
            request.Details = new List<UnifyOrderDetailSingle100Dto>();

            foreach (var item in myMenus.UserTempMenus)
            {
                // Each cart line becomes one detail. Nullable names become "" while codes pass as
                // they are, and the three sub-lists start null and are filled below only when they
                // apply.
                UnifyOrderDetailSingle100Dto dto = new UnifyOrderDetailSingle100Dto
                {
                    CanDiscount = (item.CanDiscount == Utils.DefaultBoolean.True ? true : false),
                    CostPrice = item.CostPrice,
                    ItemCode = item.ItemCode,
                    ItemName = item.ItemName,
                    Unit = item.Title,
                    Number = item.Number,
                    Price = item.Price,
                    TotalFee = item.TotalFee,
                    ProducedDepCode = item.ProducedDepCode,
                    ProducedDepName = item.ProducedDepName ?? "",
                    PrintDepCode = item.PrintDepCode,
                    PrintDepName = item.PrintDepName ?? "",
                    Spec = item.SpecName ?? "",
                    TempDish = item.TempDish ? DefaultBoolean.True : DefaultBoolean.False,
                    SpecialMake = item.IsSpecialMake ? DefaultBoolean.True : DefaultBoolean.False,
                    UseTabBillDetailSpecialMakes = null,
                    SpecialFlavor = item.IsSpecialFlavor ? DefaultBoolean.True : DefaultBoolean.False,
                    UseTabBillDetailSpecialFlavors = null,
                    UseTabBillDetailCombos = null,
                    SpecCode = item.SpecCode,
                    Remark = "",
                    CanMbrDiscount = item.CanMbrDiscount == Utils.DefaultBoolean.True ? true : false,
                    IsGive = item.IsGive
                };

                // ItemType maps one-to-one onto DetailType; any other value leaves DetailType at
                // its default.
                switch (item.ItemType)
                {
                    case OrderItemType.Dish:
                        dto.DetailType = DetailType.Dish;
                        break;

                    case OrderItemType.AdditionalItem:
                        dto.DetailType = DetailType.AdditionalItem;
                        break;

                    // A combo line clears its own print and production departments; each
                    // component's departments are sent in UseTabBillDetailCombos instead.
                    case OrderItemType.Combo:
                        dto.DetailType = DetailType.Combo;
                        dto.PrintDepCode = null;
                        dto.PrintDepName = null;
                        dto.ProducedDepCode = null;
                        dto.ProducedDepName = null;
                        break;

                    case OrderItemType.MultSpecDish:
                        dto.DetailType = DetailType.MultSpecDish;
                        break;
                }

                // Every check in this loop returns before anything is sent, so a single bad line
                // blocks the whole order and the stored cart stays unchanged. The log records the
                // full menu as JSON.
                if (dto.DetailType == DetailType.MultSpecDish && string.IsNullOrEmpty(dto.SpecCode))
                {
                    LogHelper.Error("快餐下单失败" + dto.ItemName + "(" + dto.Unit + ")多规格菜品：规格编码为null，菜单：" + NewJsonHelper.ToJson(myMenus));
                    DialogUtil.ShowTips(this, dto.ItemName + "(" + dto.Unit + ")多规格菜品：规格编码为null", DialogIcon.Error);
                    return;
                }

                // A combo line must carry at least one component; an empty or null ComboMenu
                // rejects the order.
                if (dto.DetailType == DetailType.Combo)
                {
                    if (item.ComboMenu == null || item.ComboMenu.Count == 0)
                    {
                        LogHelper.Error("快餐下单失败，菜品类型为套餐，但未包含任务套餐构成，菜品信息：" + NewJsonHelper.ToJson(item) + "，菜单：" + NewJsonHelper.ToJson(myMenus));
                        DialogUtil.ShowTips(this, "套餐最少包含一道明细菜", DialogIcon.Error);
                        return;
                    }
                    dto.UseTabBillDetailCombos = new List<UseTabBillDetailComboSingle100Dto>();
                    foreach (var comboMenu in item.ComboMenu)
                    {
                        dto.UseTabBillDetailCombos.Add(new UseTabBillDetailComboSingle100Dto
                        {
                            ComboCode = comboMenu.ComboCode,
                            ComboName = comboMenu.ComboName,
                            CostPrice = comboMenu.CostPrice,
                            DishCode = comboMenu.DishCode,
                            ComboStructType = comboMenu.ComboStructType,
                            DishName = comboMenu.DishName,
                            StructNumber = comboMenu.StructNumber,
                            Unit = comboMenu.Unit,
                            PrintDepCode = comboMenu.PrintDepCode,
                            PrintDepName = comboMenu.PrintDepName,
                            ProducedDepCode = comboMenu.ProducedDepCode,
                            ProducedDepName = comboMenu.ProducedDepName
                        });
                    }
                }

                // If the special-make flag is set but the list is null, the detail keeps a null
                // special-make list.
                if (item.IsSpecialMake && item.SpecialMake != null)
                {
                    dto.UseTabBillDetailSpecialMakes = new List<UseTabBillDetailSpecialMakeSingle100Dto>();
                    foreach (var specialMake in item.SpecialMake)
                    {
                        // Each special make must match the line quantity, e.g. a dish of 2 with a
                        // make of 1 rejects the order.
                        if (dto.Number != specialMake.Number)
                        {
                            LogHelper.Error("快餐下单失败" + dto.ItemName + "特殊制作数量与菜品数量不相同，菜品数量：" + dto.Number + "，特殊制作：" + specialMake.Name + " 数量是：" + specialMake.Number + "，菜单：" + NewJsonHelper.ToJson(myMenus));
                            DialogUtil.ShowTips(this, dto.ItemName + "特殊制作数量与菜品数量不相同", DialogIcon.Error);
                            return;
                        }
                        dto.UseTabBillDetailSpecialMakes.Add(new UseTabBillDetailSpecialMakeSingle100Dto
                        {
                            MakeCode = specialMake.Code,
                            MakeName = specialMake.Name,
                            Price = specialMake.Price,
                            Number = specialMake.Number,
                            CostPrice = specialMake.CostPrice
                        });
                    }
                }

                // Special flavors follow the same rule: each flavor's Number must equal the line's
                // Number, or the order is refused.
                if (item.IsSpecialFlavor && item.SpecialFlavor != null)
                {
                    dto.UseTabBillDetailSpecialFlavors = new List<UseTabBillDetailSpecialFlavorSingle100Dto>();
                    foreach (var specialFlavor in item.SpecialFlavor)
                    {
                        if (dto.Number != specialFlavor.Number)
                        {
                            LogHelper.Error("扫码点餐用户下单失败" + dto.ItemName + "特殊口味数量与菜品数量不相同，菜品数量：" + dto.Number + "，特殊口味：" + specialFlavor.Name + " 数量是：" + specialFlavor.Number + "，菜单：" + NewJsonHelper.ToJson(myMenus));
                            DialogUtil.ShowTips(this, dto.ItemName + "特殊口味数量与菜品数量不相同", DialogIcon.Error);
                            return;
                        }
                        dto.UseTabBillDetailSpecialFlavors.Add(new UseTabBillDetailSpecialFlavorSingle100Dto
                        {
                            FlavorCode = specialFlavor.Code,
                            FlavorName = specialFlavor.Name,
                            Price = specialFlavor.Price,
                            Number = specialFlavor.Number,
                            FlavorSource = specialFlavor.FlavorType,
                            CostPrice = specialFlavor.CostPrice
                        });
                    }
                }

                request.Details.Add(dto);
            }

            // response stays null if the service call throws, and the null check below reports
            // that case as a failure.
            StoreDinnerStaffOrderSubmitResponseDto response = null;

            // The call runs under a loading message. If it throws, the token is blanked before the
            // request is logged as JSON and then put back.
            DialogUtil.Loading(this, new Action(() =>
            {
                try
                {
                    response = orderManagerService.DinnerStaffOrderSubmit(request);
                }
                catch (Exception ex)
                {
                    string token = request.Token;
                    request.Token = null;
                    LogHelper.ErrorFormat("正餐下单异常，提交数据：{0}，异常：{1}", NewJsonHelper.ToJson(request), ex);
                    request.Token = token;
                }
            }), "订单提交中...", true);

            // A null response, from an exception or from no reply, shows a short toast and keeps
            // the cart for another try.
            if (response == null)
            {
                DialogUtil.Toast(this, "系统错误，下单失败", 500);
                return;
            }

            // A rejection from the server shows its message, and the stored cart is kept.
            if (!response.Status)
            {
                DialogUtil.ShowTips(this, response.Message, DialogIcon.Error);
                return;
            }
            else
            {
                // On success the stored cart is deleted and Carts set to null, so a repeat submit
                // is refused by the first check. The remark is cleared before ReturnTableHouse is
                // called.
                menuService.Delete(this.ViewModel.MenuId);
                this.ViewModel.Carts = null;
                DialogUtil.Toast(_parentWins, "下单成功", 500);
                txtRemark.Text = "";
                ReturnTableHouse();
            }
        }

        /// <summary>
        /// 左侧菜品分类数量显示
        /// </summary>
        /// <param name="isCombo"></param>
        /// <param name="kindsCode"></param>
        /// <param name="listSecond"></param>
        /// <param name="isAdd">是否是加菜</param>
        private void SetSecondAngle(bool isCombo, string kindsCode, List<CategoryViewModel> listSecond, bool isAdd)
        {
            // Each call changes the badge counts by exactly 1: isAdd raises them and its absence
            // lowers them.
            if (isAdd)
            {
                if (isCombo)
                {
                    // For a combo, the "Combo" category changes and, if it has sub-categories, so
                    // does the one whose code is kindsCode; a missing entry is skipped.
                    var fir = listSecond.Where(x => x.Code == "Combo");
                    if (fir != null && fir.Count() > 0)
                    {
                        listSecond.Where(x => x.Code == "Combo").First().Summary += 1;
                        if (fir.First().HasSub)//当有子菜品
                        {
                            var sec = fir.First().SubCategorys.Where(x => x.Code == kindsCode);
                            if (sec != null && sec.Count() > 0)
                            {
                                sec.First().Summary += 1;
                            }
                        }
                    }
                }
                else
                {
                    // For a non-combo, an empty kindsCode changes nothing; otherwise First throws
                    // when no category has that code.
                    if (kindsCode != "")
                    {
                        listSecond.Where(x => x.Code == kindsCode).First().Summary += 1;
                    }
                }
            }
            else//减菜
            {
                if (isCombo)
                {
                    var fir = listSecond.Where(x => x.Code == "Combo");
                    if (fir != null && fir.Count() > 0)
                    {
                        listSecond.Where(x => x.Code == "Combo").First().Summary -= 1;
                        if (fir.First().HasSub)//当有子菜品
                        {
                            var sec = fir.First().SubCategorys.Where(x => x.Code == kindsCode);
                            if (sec != null && sec.Count() > 0)
                            {
                                sec.First().Summary -= 1;
                            }
                        }
                    }
                }
                else
                {
                    if (kindsCode != "")
                    {
                        listSecond.Where(x => x.Code == kindsCode).First().Summary -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// 合计菜品
        /// </summary>
        private void SetCollectionContent(List<UserTempMenu> lst)
        {
            // Given lines are left out of the price but still counted in the quantity: lines of 2
            // and 1 with the second given show "3份" while the price is the first line's fee alone.
            decimal TotalPrice = 0;
            foreach (UserTempMenu menu in lst)
            {
                if (!menu.IsGive)
                    TotalPrice += Convert.ToDecimal(menu.TotalFee);
            }
            this.DishNum.Text = lst.Sum(x => x.Number) + "份";
            // The price is shown with a "￥" prefix and the same total is sent to the customer
            // display.
            this.DishTotalFee.Text = "￥" + TotalPrice;
            //动态更新客显合计金额
            CustomerDisplayService.Display(Tools.CustomerDisplayType.TotalFee, TotalPrice);
        }

        /// <summary>
        /// 菜品信息查询
        /// </summary>
        /// <param name="Lst">没有数据时，查询一次</param>
        /// <param name="isRefresh">是否重新加载基础数据</param>
        public void DishPageQuery(List<InnerDishViewModel> Lst, bool isRefresh = false, bool isRefreshRbtn = false)
        {
            // The reload runs under a waiting box, and every control update is sent through
            // Dispatcher.Invoke.
            WaitingBox.Loading(_parentWins, new Action(() =>
            {
                // On refresh, ViewModel is rebuilt by GetBasicData with the chosen SecondKindsCode
                // kept. The passed Lst is replaced by the fresh dish list.
                if (isRefresh)
                {
                    string secondKindsCode = "";
                    if (this.ViewModel != null)
                    {
                        secondKindsCode = this.ViewModel.SecondKindsCode;
                    }
                    this.ViewModel = GetBasicData();
                    this.ViewModel.SecondKindsCode = secondKindsCode;
                    Lst = this.ViewModel.InnerDishViewModels;
                }
                // The list being shown, either the caller's Lst or the fresh one, is kept as
                // TempInnerDishViewModels.
                this.ViewModel.TempInnerDishViewModels = Lst;

                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.MainGrid.DataContext = this.ViewModel;
                    this.lBox_SecondKinds.ItemsSource = this.ViewModel.Categorys;
                    // The cart list and totals are filled only when a cart with the current MenuId
                    // exists and has lines; otherwise they keep their earlier content.
                    var sData = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId);
                    if (sData != null && sData.Count() != 0)
                    {
                        if (sData.First().UserTempMenus != null)
                        {
                            List<UserTempMenu> cartLines = sData.First().UserTempMenus;
                            this.lBox_CartDish.ItemsSource = cartLines.OrderByDescending(x => x.CreateOn).Take(PageSizeCart).ToList();
                            SetCollectionContent(cartLines);
                        }
                    }
                    // Paging uses the shown list Lst, while GetCanvasDish receives the full
                    // InnerDishViewModels starting from 0.
                    SetPageCode(Lst, isRefreshRbtn);
                    GetCanvasDish(ViewModel.InnerDishViewModels, 0);
                }));
            }), "正在加载菜品数据", true);
        }
        #endregion
    }
}
