/*
 * Runs the settlement dialog for one stored fast-food menu, identified by MenuId. Window_Loaded
 * fetches the store's enabled pay methods and puts three built-in ones in front of them. It then
 * loads the menu, totals it, and binds a SettleViewModel as DataContext; every handler reads and
 * writes that shared model. btnConfirm_Click checks the model and builds a
 * FastUnifyOrderRequest100Dto with one detail per menu line, then submits it under a loading
 * dialog. For WeChat or Alipay it then waits on a micro-pay or QR-code payment dialog; once that
 * succeeds it deletes the menu, commits the dinner card number and closes with DialogResult true.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Request.Order;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using Tools;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// 结算，确定支付
    /// </summary>
    public partial class SettleWindow : Window
    {
        /// <summary>
        /// Key of the stored menu: Window_Loaded passes it to menuService.Query, and it is passed
        /// to Delete only after a settlement succeeds.
        /// </summary>
        private string MenuId;
        /// <summary>
        /// 会员卡选择更改事件
        /// </summary>
        public Action<MemberSingleDtoExtend> MemberSelectChanged;



        /// <summary>
        /// Set to true only by a confirmed whole-order cancel, so a caller can tell that apart from
        /// an ordinary close when ShowDialog returns false.
        /// </summary>
        public bool MenuCancel { get; private set; }


        /// <summary>
        /// 备份的原始选中值，如果会冲检测验证不通过，将该值设置为选中值
        /// </summary>
        private StorePayMethodSingle BeforeSelectedItem = null;
        /// <summary>
        /// 点菜服务
        /// </summary>
        private MenuService menuService = new MenuService();
        /// <summary>
        /// 系统服务
        /// </summary>
        private SysParamService sysService = new SysParamService();

        /// <summary>
        /// Leaves MemberSelectChanged null, so SelectMember skips the notification.
        /// </summary>
        public SettleWindow(string menuId)
        {
            InitializeComponent();
            this.MenuId = menuId;
        }

        /// <summary>
        /// Same as the single-argument constructor, but memberSelectChanged is called each time a
        /// member is confirmed in SelectMember.
        /// </summary>
        public SettleWindow(string menuId, Action<MemberSingleDtoExtend> memberSelectChanged)
        {
            InitializeComponent();
            this.MenuId = menuId;
            this.MemberSelectChanged = memberSelectChanged;
        }

        /// <summary>
        /// Shows the order total on the customer display again before closing. If the DataContext
        /// is not a SettleViewModel yet, the display is left as it is.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var model = this.DataContext as SettleViewModel;
            if (model != null)
            {
                CustomerDisplayService.Display(CustomerDisplayType.TotalFee, model.TotalFee);
            }
            this.Close();
        }

        private void Button_PressKey(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // Buttons with no Tag, or an empty Tag, do nothing.
            if (button.Tag == null || string.IsNullOrEmpty(button.Tag.ToString())) return;

            // Focus moves first so that the simulated key presses land in the guest payment box.
            txtGuestPayment.Focus();

            // Tag holds comma-separated key codes, pressed one after another in order; a Tag with
            // two codes sends two key presses.
            var keys = button.Tag.ToString().Split(',');
            int vk;
            foreach (var key in keys)
            {
                // A part that does not parse leaves vk at 0, and that value is still passed to
                // PressKeyOne.
                int.TryParse(key, out vk);
                KeyboardUtil.PressKeyOne(vk);
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            SettleViewModel vmodel = this.DataContext as SettleViewModel;
            // An empty string later parses to a CustomerPayAmount of 0 in btnConfirm_Click.
            vmodel.GuestPayment = "";
        }

        /// <summary>
        /// Validates the model, builds and submits the order, runs any QR or micro-pay step, and
        /// only then clears the menu and commits the dinner card number. Each early return leaves
        /// the window open and the stored menu unchanged.
        /// </summary>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // One instance serves both reading the current dinner card number and committing it
            // once payment succeeds.
            DinnerCardNoService dinnerCardNoService = new DinnerCardNoService();

            SettleViewModel vmodel = this.DataContext as SettleViewModel;

            //菜单为null  或者  菜单明细(点菜)中数量为0 ，提示请您先点菜
            if (vmodel.Menus == null || vmodel.Menus.UserTempMenus == null || vmodel.Menus.UserTempMenus.Count == 0)
            {
                DialogUtil.Toast(this, "请您先点菜");
                return;
            }
            //判断选中的支付方式
            if (vmodel.SelectedPayMethod == null)
            {
                DialogUtil.Toast(this, "请选择付款方式");
                return;
            }

            // A table code is required even on the default table, because it is sent as
            // request.TableCode.
            if (string.IsNullOrEmpty(vmodel.TableCode))
            {
                DialogUtil.Toast(this, "桌台不能为空");
                return;
            }

            decimal guestPayment;
            decimal.TryParse(vmodel.GuestPayment, out guestPayment);

            // An empty or non-numeric GuestPayment gives 0. TotalFee skips gifted lines; for
            // example, 12.00 plus a gifted 8.00 gives 12.00. Any PayCode other than the three
            // built-in ones maps to PayMethod100.Custom.
            FastUnifyOrderRequest100Dto request = new FastUnifyOrderRequest100Dto
            {
                BusinessModel = sysService.GetValue<BusinessModel>(Session.StoreId, "ManagementModel"),
                PayMethod100 = vmodel.SelectedPayMethod.PayCode == "wechatpay" ? PayMethod100.WxPay
                    : vmodel.SelectedPayMethod.PayCode == "alipay" ? PayMethod100.Alipay
                    : vmodel.SelectedPayMethod.PayCode == "memberpay" ? PayMethod100.MemberPay
                    : PayMethod100.Custom,
                CustomerPayAmount = guestPayment,   //顾客付款金额
                TotalFee = vmodel.Menus.UserTempMenus.Where(x => !x.IsGive).Sum(x => x.TotalFee),
                DerateFee = 0,
                DinnerCardNo = vmodel.DinnerCardNo,
                ManNumber = 1,
                Remark = "",
                StaffCode = Session.StaffCode,
                StaffName = Session.StaffName,
                StoreId = Session.StoreId,
                TableCode = vmodel.TableCode,
                Token = Session.Token,
                PrintSmallTicket = vmodel.PrintSmallTicket,
                CardId = vmodel.CardId,
                PayPassword = vmodel.PayPassword
            };

            // TradeType is set only for Alipay and WechatPay. QrCodePayMode "1" picks MICROPAY,
            // which opens MicroPayWindow below; any other value picks NATIVE, which opens
            // QrCodePayWindow.
            if (request.PayMethod100 == PayMethod100.Alipay || request.PayMethod100 == PayMethod100.WxPay)
            {
                if (sysService.GetValue<string>(Session.StoreId, "QrCodePayMode") == "1")
                {
                    request.TradeType = TradeType.MICROPAY;
                }
                else
                {
                    request.TradeType = TradeType.NATIVE;
                }
            }

            // Holds the number read from the service so that the same value can be committed after
            // payment. For example, if 15 is read, the request carries "15" and
            // UpdateDinnerCardNo(15) runs at the end.
            int? dinnerCardNoTemp = null;
            // Auto numbering applies only to the default table. In every other case the
            // DinnerCardNo from the model is kept: either the menu's BrandCode or a value set by
            // hand.
            if (vmodel.TableCode == Session.TableInfo.DefaultTableCode && vmodel.IsAutoDinnerCardNo)
            {
                dinnerCardNoTemp = dinnerCardNoService.GetDinnerCardNoCurrent();
                if (dinnerCardNoTemp.HasValue)
                    request.DinnerCardNo = dinnerCardNoTemp.Value.ToString();
            }

            // A single entry carries the selected method with the full non-gifted TotalFee,
            // whatever the method is.
            request.CustomPayMethods = new List<CustomPayMethodDto>() {
                            new CustomPayMethodDto() {
                                 PayCode=vmodel.SelectedPayMethod.PayCode,
                                  PayName=vmodel.SelectedPayMethod.PayName,
                                TotalFee=request.TotalFee
                            }           
            };
            // Gifted lines are still sent as details, with IsGive carried over, even though they
            // are left out of TotalFee.
            request.Details = new List<UnifyOrderDetailSingle100Dto>();
            foreach (var item in vmodel.Menus.UserTempMenus)
            {
                // Null department and spec names become "". The three sub-lists start as null and
                // are filled below only when they apply.
                UnifyOrderDetailSingle100Dto d = new UnifyOrderDetailSingle100Dto()
                {
                    CanDiscount = (item.CanDiscount == DefaultBoolean.True) ? true : false,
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
                    CanMbrDiscount = (item.CanMbrDiscount == DefaultBoolean.True) ? true : false,
                    IsGive = item.IsGive
                };

                // An ItemType outside these four cases leaves DetailType at its default. For a
                // combo, the parent detail's department fields are cleared, because each combo
                // part carries its own.
                switch (item.ItemType)
                {
                    case OrderItemType.Dish:
                        d.DetailType = DetailType.Dish;
                        break;
                    case OrderItemType.MultSpecDish:
                        d.DetailType = DetailType.MultSpecDish;
                        break;
                    case OrderItemType.Combo:
                        d.DetailType = DetailType.Combo;
                        d.PrintDepCode = null;
                        d.PrintDepName = null;
                        d.ProducedDepCode = null;
                        d.ProducedDepName = null;
                        break;
                    case OrderItemType.AdditionalItem:
                        d.DetailType = DetailType.AdditionalItem;
                        break;
                }

                // A multi-spec dish without a SpecCode stops the whole submission; the menu JSON
                // is logged to help trace it.
                if (d.DetailType == DetailType.MultSpecDish && string.IsNullOrEmpty(d.SpecCode))
                {
                    LogHelper.Error("快餐下单失败" + d.ItemName + "(" + d.Unit + ")多规格菜品：规格编码为null，菜单：" + JsonHelper.ToJson(vmodel.Menus));
                    DialogUtil.ShowTips(this, (d.ItemName + "(" + d.Unit + ")多规格菜品：规格编码为null"));
                    return;
                }
                if (d.DetailType == DetailType.Combo)//套餐
                {
                    // A combo line needs at least one component, or nothing is submitted.
                    if (item.ComboMenu == null || item.ComboMenu.Count == 0)
                    {
                        LogHelper.Error("快餐下单失败，菜品类型为套餐，但未包含任务套餐构成，菜品信息：" + JsonHelper.ToJson(item) + "，菜单：" + JsonHelper.ToJson(vmodel.Menus));
                        DialogUtil.ShowTips(this, "套餐最少包含一道明细菜");
                        return;
                    }

                    // Each ComboMenu entry is copied field by field, including its own print and
                    // production departments.
                    d.UseTabBillDetailCombos = new List<UseTabBillDetailComboSingle100Dto>();
                    foreach (var combo in item.ComboMenu)
                    {
                        d.UseTabBillDetailCombos.Add(new UseTabBillDetailComboSingle100Dto
                        {
                            ComboCode = combo.ComboCode,
                            ComboName = combo.ComboName,
                            ComboStructType = combo.ComboStructType,
                            CostPrice = combo.CostPrice,
                            PrintDepCode = combo.PrintDepCode,
                            PrintDepName = combo.PrintDepName,
                            ProducedDepCode = combo.ProducedDepCode,
                            ProducedDepName = combo.ProducedDepName,
                            DishCode = combo.DishCode,
                            DishName = combo.DishName,
                            StructNumber = combo.StructNumber,
                            Unit = combo.Unit
                        });
                    }
                }

                // Special make data is sent only when the flag is set and the list is non-null.
                // Every entry's Number must equal the dish Number: two dishes with a make quantity
                // of 1 stop the submission before anything is sent.
                if (item.IsSpecialMake && item.SpecialMake != null)
                {
                    d.UseTabBillDetailSpecialMakes = new List<UseTabBillDetailSpecialMakeSingle100Dto>();
                    foreach (var special in item.SpecialMake)
                    {
                        if (d.Number != special.Number)
                        {
                            LogHelper.Error("快餐下单失败" + d.ItemName + "特殊制作数量与菜品数量不相同，菜品数量：" + d.Number + "，特殊制作：" + special.Name + " 数量是：" + special.Number + "，菜单：" + JsonHelper.ToJson(vmodel.Menus));
                            DialogUtil.ShowTips(this, d.ItemName + "特殊制作数量与菜品数量不相同");
                            return;
                        }

                        d.UseTabBillDetailSpecialMakes.Add(new UseTabBillDetailSpecialMakeSingle100Dto
                        {
                            MakeCode = special.Code,
                            MakeName = special.Name,
                            Price = special.Price,
                            Number = special.Number,
                            CostPrice = special.CostPrice
                        });
                    }
                }
                // Same rule as for special make: each flavor's Number must match the dish Number,
                // or the order is abandoned before submission.
                if (item.IsSpecialFlavor && item.SpecialFlavor != null)
                {
                    d.UseTabBillDetailSpecialFlavors = new List<UseTabBillDetailSpecialFlavorSingle100Dto>();
                    foreach (var flavor in item.SpecialFlavor)
                    {
                        if (d.Number != flavor.Number)
                        {
                            LogHelper.Error("扫码点餐用户下单失败" + d.ItemName + "特殊口味数量与菜品数量不相同，菜品数量：" + d.Number + "，特殊口味：" + flavor.Name + " 数量是：" + flavor.Number + "，菜单：" + JsonHelper.ToJson(vmodel.Menus));
                            DialogUtil.ShowTips(this, d.ItemName + "特殊口味数量与菜品数量不相同");
                            return;
                        }


                        d.UseTabBillDetailSpecialFlavors.Add(new UseTabBillDetailSpecialFlavorSingle100Dto
                        {
                            FlavorCode = flavor.Code,
                            FlavorName = flavor.Name,
                            Price = flavor.Price,
                            Number = flavor.Number,
                            FlavorSource = flavor.FlavorType,
                            CostPrice = flavor.CostPrice
                        });
                    }
                }

                // A detail is added only after all of its checks pass.
                request.Details.Add(d);
            }


            // Stays null if FastUnifyOrder100 throws, and the null check below reports that case.
            FastUnifyOrderResponse100Dto response = null;
            OrderManagerService orderManagerService = new OrderManagerService();
            DialogUtil.Loading(this, () =>
            {
                try
                {
                    response = orderManagerService.FastUnifyOrder100(request);
                }
                catch (Exception ex)
                {
                    // The pay password is blanked only while the request is serialized for the
                    // log, then put back, so it is kept out of the log text and the request is
                    // left as it was.
                    var payPassword = request.PayPassword;
                    request.PayPassword = null;
                    LogHelper.ErrorFormat("快餐订单提交异常，提交数据：{0}，异常：{1}", NewJsonHelper.ToJson(request), ex);
                    request.PayPassword = payPassword;
                }
            }, "订单提交中...", true);


            // Null here means the call threw inside the loading action.
            if (response == null)
            {
                DialogUtil.Toast(this, "系统错误，订单提交失败");
                return;
            }
            // A server-side rejection shows the server's message and keeps the window open for
            // another try.
            if (!response.Status)
            {
                DialogUtil.ShowTips(this, response.Message);
                return;
            }

            //微信/支付宝扫码支付
            if (request.PayMethod100 == PayMethod100.WxPay || request.PayMethod100 == PayMethod100.Alipay)
            {
                // MICROPAY was chosen when QrCodePayMode is "1". ExpiresIn from the response is
                // multiplied by 60, so 5 becomes 300.
                if (request.TradeType == TradeType.MICROPAY)
                {
                    MicroPayViewModel apvmodel = new MicroPayViewModel
                    {
                        Scene = "FAST_SETTLEMENT",
                        ExpiresIn = response.ExpiresIn * 60,
                        UnifyOrderId = response.UnifyOrderId,
                        PayTotalFee = response.TotalFee,
                        PayName = vmodel.SelectedPayMethod.PayName,
                        PayMethod = request.PayMethod100 == PayMethod100.WxPay ? "WXPAY" : "ALIPAY"
                    };
                    var micropayWin = new MicroPayWindow(apvmodel);
                    // If the payment dialog is not confirmed, the method returns before the menu
                    // is deleted or the card number committed.
                    if (!micropayWin.ShowDialog(this).Value)
                    {
                        return;
                    }
                }
                else if (request.TradeType == TradeType.NATIVE)
                {
                    QrCodePayViewModel apvmodel = new QrCodePayViewModel
                    {
                        ExpiresIn = response.ExpiresIn * 60,
                        QrCodeUrl = response.QrCodeUrl,
                        UnifyOrderId = response.UnifyOrderId,
                        PayTotalFee = response.TotalFee,
                        PayName = vmodel.SelectedPayMethod.PayName
                    };
                    // NATIVE shows the QrCodeUrl returned by the server; cancelling it also skips
                    // the clean-up steps below.
                    var qrCodeWin = new QrCodePayWindow(apvmodel);
                    if (!qrCodeWin.ShowDialog(this).Value)
                    {
                        return;
                    }
                }
                else
                {
                    // Both branches above cover every value TradeType is given for these two
                    // methods.
                    return;
                }
            }

            // Reached for non-QR methods as soon as the server accepts the order, and for QR
            // methods only after the payment dialog succeeds.
            this.menuService.Delete(this.MenuId);
            // The number is committed only when it was taken from the service earlier in this
            // call.
            if (vmodel.TableCode == Session.TableInfo.DefaultTableCode && vmodel.IsAutoDinnerCardNo && dinnerCardNoTemp.HasValue)
            {
                dinnerCardNoService.UpdateDinnerCardNo(dinnerCardNoTemp.Value);
            }

            // Clears the customer display only on success; a failure or cancelled payment leaves
            // it as it was.
            CustomerDisplayService.ClearDisplay();

            //返回成功，关闭窗口
            this.DialogResult = true;
        }

        /// <summary>
        /// Builds a fresh SettleViewModel inside a loading dialog and binds it to the window.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            StoreManagerService storeManagerService = new StoreManagerService();

            DialogUtil.Loading(this, () =>
            {
                //查询门店支付方式
                var response = storeManagerService.GetPayMethodList(new StorePayMethodListRequestDto { StoreId = Session.StoreId, Token = Session.Token, Disabled = DefaultBoolean.False });
                SettleViewModel vModel = new SettleViewModel();

                // A failed query shows the error, but the list is still built from the built-in
                // methods alone.
                if (!response.Status)
                {
                    DialogUtil.ShowError(null, response.Message);
                }
                else
                {
                    if (response.Data != null)
                    {
                        vModel.PayMethods = AutoMapperHelper.MapToList<StorePayMethodSingle>(response.Data);
                    }
                }
                if (vModel.PayMethods == null) vModel.PayMethods = new List<StorePayMethodSingle>();
                // Each insert goes to index 0, so the order ends up as wechatpay, alipay,
                // memberpay, followed by the store's own methods.
                vModel.PayMethods.Insert(0, new StorePayMethodSingle { PayCode = "memberpay", PayName = "储值卡" });
                vModel.PayMethods.Insert(0, new StorePayMethodSingle { PayCode = "alipay", PayName = "支付宝" });
                vModel.PayMethods.Insert(0, new StorePayMethodSingle { PayCode = "wechatpay", PayName = "微信支付" });

                // A store method with code "001" is the default when one exists; otherwise the
                // first entry, wechatpay, is chosen.
                if (vModel.PayMethods.Any(x => x.PayCode == "001"))
                {
                    vModel.SelectedPayMethod = vModel.PayMethods.Where(x => x.PayCode == "001").First();
                }
                else
                {
                    vModel.SelectedPayMethod = vModel.PayMethods.First();
                }

                var menus = this.menuService.Query(this.MenuId);
                vModel.Menus = menus;

                // A missing or empty menu only shows a toast; TotalFee keeps its default, and
                // btnConfirm_Click blocks submission later.
                if (menus == null)
                {
                    DialogUtil.Toast(null, "未找到点菜信息");
                }
                else if (menus.UserTempMenus == null || menus.UserTempMenus.Count == 0)
                {
                    DialogUtil.Toast(null, "请您先点菜");
                }
                else
                {
                    // Gifted lines are left out: 12.00 plus a gifted 8.00 gives 12.00. RealFee
                    // starts out equal to the total.
                    vModel.TotalFee = menus.UserTempMenus.Where(x => !x.IsGive).Sum(x => x.TotalFee);
                    vModel.RealFee = vModel.TotalFee;
                }


                // Table and dinner card data are taken from any menu that was found, even one with
                // no lines.
                if (menus != null)
                {
                    vModel.TableName = menus.TableName;
                    vModel.TableCode = menus.TableCode;
                    // Sets the starting value of auto numbering; btnSetDinnerCardNo_Click can
                    // override it.
                    vModel.IsAutoDinnerCardNo = new SysParamService().GetValue<bool>(Session.StoreId, "AutoDinnerCardNo");
                    vModel.DinnerCardNo = menus.BrandCode;
                }
                vModel.PrintSmallTicket = true;

                // Dispatcher.Invoke runs the assignment on the window's thread, because
                // DataContext belongs to the UI element.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.DataContext = vModel;
                }));

                // GuestPayment is reset only after the model has been bound.
                vModel.GuestPayment = "";
            }, "请稍后...", true);

        }

        /// <summary>
        /// 点击设置叫号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetDinnerCardNo_Click(object sender, RoutedEventArgs e)
        {
            // Both the auto flag and the number are replaced only if the input dialog is
            // confirmed.
            SettleViewModel vModel = this.DataContext as SettleViewModel;
            InputDinnerCardNoWindow win = new InputDinnerCardNoWindow(vModel.DinnerCardNo);
            if (win.ShowDialog(this).Value)
            {
                vModel.IsAutoDinnerCardNo = win.IsAutoDinnerCardNo;
                vModel.DinnerCardNo = win.DinnerCardNo;
            }
        }


        /// <summary>
        /// 整单取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMenuCancel_Click(object sender, RoutedEventArgs e)
        {
            // MenuCancel is set before DialogResult, because setting DialogResult to false closes
            // the window.
            if (DialogUtil.Confirm(this, "确定整单取消吗？"))
            {
                CustomerDisplayService.ClearDisplay();
                this.MenuCancel = true;
                this.DialogResult = false;
            }
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectMember_Click(object sender, RoutedEventArgs e)
        {
            SelectMember();
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        /// <returns></returns>
        private bool SelectMember()
        {
            // On confirmation, the member's CardId and PayPassword are stored in the model;
            // btnConfirm_Click later copies them into the request. Returns whether a member was
            // chosen.
            SelectMemberWindow win = new SelectMemberWindow(true, "查找会员");
            if (win.ShowDialog(this).Value)
            {
                SettleViewModel vmodel = this.DataContext as SettleViewModel;
                vmodel.CardId = win.SelectedItem.CardId;
                vmodel.PayPassword = win.PayPassword;

                // The callback receives the selected member object, not just its CardId.
                if (this.MemberSelectChanged != null)
                {
                    this.MemberSelectChanged(win.SelectedItem);
                }

                return true;
            }
            return false;
        }


        /// <summary>
        /// Choosing member pay with no card yet opens member selection. If that is cancelled, the
        /// selection goes back to BeforeSelectedItem, which is null until a change has been
        /// accepted once.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SettleViewModel vmodel = this.DataContext as SettleViewModel;
            bool revertSelection = false;
            if (vmodel.SelectedPayMethod != null && vmodel.SelectedPayMethod.PayCode == "memberpay")
            {
                // After a card has been chosen, member pay can be selected again without being
                // asked a second time.
                if (string.IsNullOrEmpty(vmodel.CardId))
                {
                    if (!SelectMember())
                    {
                        revertSelection = true;
                    }
                }
            }

            if (revertSelection)
            {
                vmodel.SelectedPayMethod = this.BeforeSelectedItem;
            }
            else
            {
                // Every accepted selection becomes the fallback used by the next revert.
                this.BeforeSelectedItem = vmodel.SelectedPayMethod;
            }


        }




    }
}
