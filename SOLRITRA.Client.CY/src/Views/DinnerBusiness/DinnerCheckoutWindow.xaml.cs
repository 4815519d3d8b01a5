/*
 * Runs the checkout dialog for a dine-in table bill. On load, Init fetches table info, payment
 * methods and discount schemes in parallel, reads the QR-pay system parameters and builds a
 * DinnerCheckoutViewModel that becomes the DataContext. The renew branch of Init works out the
 * amount still to collect or refund and, when nothing more can be collected, builds refund rows
 * from the last payment. The confirm and pre-checkout handlers each build a request from the
 * model, send it under a loading indicator and, depending on QrCodePayMode, show an auth-code
 * window before sending or a QR payment window after. Clear-checkout resets the table's payment on
 * the server and reloads the model; the remaining handlers filter text-box input.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// 正餐结账窗口
    /// </summary>
    public partial class DinnerCheckoutWindow
    {
        /// <summary>
        /// Set once by the constructor and sent as-is in the clear-checkout and table-info
        /// requests; the checkout requests instead take TableCode from the loaded model and BillNo
        /// from this field.
        /// </summary>
        string TableCode = null;
        string BillNo = null;
        /// <summary>
        /// Read from the store's system parameters in Init. A value of 1 makes btnConfirm_Click ask
        /// for an auth code before sending a request that involves network pay. A value of 0 makes
        /// both checkout handlers show a QR payment window when the response reports network pay.
        /// </summary>
        int QrCodePayMode = 0;
        /// <summary>
        /// Only used when QrCodePayMode is 0. A value of 1 asks the server to print the pay QR code
        /// on the pre-checkout ticket and picks QrCodePayCheckV1Window; 0 picks
        /// QrCodePayCheckWindow.
        /// </summary>
        int QrCodePayShowMode = 0;

        /// <summary>
        /// 预结账界面结账完成后调用的方法
        /// </summary>
        Action ClearCheckoutAction = null;

        /// <summary>
        /// Holds this window so Init can pass an owner to error dialogs from inside the Loading
        /// callback.
        /// </summary>
        Window CurrentWindow = null;//当前窗口对象
        /// <summary>
        /// 缓存改变选择之前的项
        /// </summary>
        StorePayMethodSingle BeforeSelectedItem = null;

        /// <summary>
        /// Only stores the arguments here; no data is fetched until Window_Loaded runs Init.
        /// </summary>
        public DinnerCheckoutWindow(string tableCode, string billNo, Action clearCheckoutAction)
        {
            TableCode = tableCode;
            BillNo = billNo;
            ClearCheckoutAction = clearCheckoutAction;

            CurrentWindow = this;

            InitializeComponent();
        }

        #region 获取数据
        /// <summary>
        /// Init blocks on three service calls, so it runs inside DialogUtil.Loading, which shows a
        /// busy indicator while it works.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DialogUtil.Loading(this, () =>
            {
                Init(true);
            });
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        void Init(bool isFirstLoad)
        {
            // One service instance is shared by the pay-method task and the discount task.
            StoreManagerService service = new StoreManagerService();

            //桌台信息
            Task<StoreTableInfoResponseDto> taskTableInfo = new Task<StoreTableInfoResponseDto>(() =>
            {
                // Each request asks for the last account info so the renew branch below can
                // compute the difference from what was already paid.
                TableService tableService = new TableService();
                return tableService.TableInfo(new StoreTableInfoRequestDto()
                {
                    StoreId = Session.StoreId,
                    TableCode = TableCode,
                    ReturnLastAccountInfo = true,
                    Token = Session.Token,
                    StaffCode = Session.StaffCode
                });
            });
            //支付方式
            Task<StorePayMethodListResponseDto> taskPayMethodList = new Task<StorePayMethodListResponseDto>(() =>
            {
                return service.GetPayMethodList(new StorePayMethodListRequestDto()
                {
                    StoreId = Session.StoreId,
                    Token = Session.Token,
                    Disabled = DefaultBoolean.False
                });
            });
            //折扣方案
            Task<StoreDiscountListResponseDto> taskDiscountList = new Task<StoreDiscountListResponseDto>(() =>
            {
                return service.GetDiscountList(new StoreDiscountListRequestDto()
                {
                    StoreId = Session.StoreId,
                    Token = Session.Token
                });
            });

            // Tasks built with the Task constructor are cold and do nothing until Start; all three
            // are started before the wait, so the requests overlap.
            taskTableInfo.Start();
            taskPayMethodList.Start();
            taskDiscountList.Start();

            // If any task faulted, WaitAll throws an AggregateException, and that exception leaves
            // Init because nothing here catches it.
            Task.WaitAll(taskTableInfo, taskPayMethodList, taskDiscountList);//阻塞主线程，等待所有异步线程完成

            SysParamService sysParamService = new SysParamService();
            // These parameter reads happen after the wait, one after another, and set the fields
            // the confirm and pre-checkout handlers test later.
            QrCodePayMode = sysParamService.GetValue<int>(Session.StoreId, "QrCodePayMode");
            QrCodePayShowMode = sysParamService.GetValue<int>(Session.StoreId, "QrCodePayShowMode");

            #region 绑定数据

            // The model is filled completely and only then assigned to DataContext, so bindings
            // see the finished state in one step.
            var model = new DinnerCheckoutViewModel();

            //桌台信息
            if (!taskTableInfo.Result.Status)
            {
                // On failure the error is shown, then the window is closed through the dispatcher;
                // return skips the binding, so DataContext stays unset.
                DialogUtil.ShowError(CurrentWindow, taskTableInfo.Result.Message);
                Dispatcher.Invoke(new Action(() =>
                {
                    this.Close();
                }));
                return;
            }
            // Only a table that is in use or being renewed can be checked out; any other status
            // closes the window the same way.
            if (taskTableInfo.Result.TableStatus != HouseTableStatus.InUse && taskTableInfo.Result.TableStatus != HouseTableStatus.Renew)
            {
                DialogUtil.ShowError(CurrentWindow, "桌台状态必须为[在用]或[续单]");
                Dispatcher.Invoke(new Action(() =>
                {
                    this.Close();
                }));
                return;
            }
            model.BillNo = BillNo;
            // Stored on the model before any amounts are computed, because SysAccountCalc uses it
            // at the end of Init.
            model.SystemAccountCalcMethod = sysParamService.GetValue<SystemAccountCalcMethod>(Session.StoreId, "SystemAccountCalcMethod");

            model.BillInfo = taskTableInfo.Result.BillInfo;
            model.LastAccountInfo = taskTableInfo.Result.LastAccountInfo;
            model.LastAccountDetails = taskTableInfo.Result.LastAccountDetails;
            model.CheckoutMemberInfo = taskTableInfo.Result.LastCheckoutMemberInfo;
            model.LastCheckoutOnCreditInfo = taskTableInfo.Result.LastCheckoutOnCreditInfo;
            // A missing total from the server becomes 0.
            model.TotalFee = (taskTableInfo.Result.TotalFee.HasValue ? taskTableInfo.Result.TotalFee.Value : 0M);
            model.DinnerMinConsumeResponse = taskTableInfo.Result.DinnerMinConsumeResponse;

            model.TableName = taskTableInfo.Result.TableName;
            model.TableNumber = taskTableInfo.Result.TableNumber;
            model.TableStatus = taskTableInfo.Result.TableStatus;
            model.TableCode = taskTableInfo.Result.TableCode;
            model.TableStatusDesc = Tools.GetDesc.Description(taskTableInfo.Result.TableStatus);
            // Both amounts start as the full bill. The renew branch replaces them with the
            // difference from the last payment.
            model.CheckoutReceiveAmounts = model.TotalFee;
            model.RealTotalFee = model.TotalFee;

            //选择支付方式 
            if (!taskPayMethodList.Result.Status)
            {
                DialogUtil.ShowError(CurrentWindow, taskPayMethodList.Result.Message);
            }
            else
            {
                if (taskPayMethodList.Result.Data != null)
                {
                    // Copied into an ObservableCollection so the two built-in entries inserted
                    // below show up in the bound combo box.
                    model.PayMethods = new ObservableCollection<StorePayMethodSingle>(taskPayMethodList.Result.Data);
                }
            }
            // PayMethods is non-null from here on, even when the request failed or returned no
            // data, so the inserts below cannot throw.
            if (model.PayMethods == null) { model.PayMethods = new ObservableCollection<StorePayMethodSingle>(); }
            // Both entries go to index 0, so the list ends up as networkpay, memberpay, then the
            // server's methods in their original order.
            model.PayMethods.Insert(0, new StorePayMethodSingle() { PayCode = "memberpay", PayName = "储值卡" });
            model.PayMethods.Insert(0, new StorePayMethodSingle() { PayCode = "networkpay", PayName = "网络支付" });
            // The server method with code "001" is preselected when present; otherwise First()
            // picks the networkpay entry, which is first after the two inserts.
            if (model.PayMethods.Any(x => x.PayCode == "001"))
            {
                model.SelectedPayMethod = model.PayMethods.Where(x => x.PayCode == "001").First();
            }
            else
            {
                model.SelectedPayMethod = model.PayMethods.First();
            }

            //折扣方案
            if (!taskDiscountList.Result.Status)
            {
                DialogUtil.ShowError(CurrentWindow, taskDiscountList.Result.Message);
            }
            else
            {
                if (taskDiscountList.Result.Data != null)
                {
                    model.DiscountSchemes = new ObservableCollection<DiscountSchemeSingleDto>(taskDiscountList.Result.Data);
                }
            }
            if (model.DiscountSchemes == null) { model.DiscountSchemes = new ObservableCollection<DiscountSchemeSingleDto>(); }
            // The placeholder has an empty DiscountId. Both request builders test for an empty
            // DiscountId, so leaving the placeholder selected sends no scheme discount.
            model.DiscountSchemes.Insert(0, new DiscountSchemeSingleDto() { Name = "选择折扣", DiscountId = "" });
            model.SelectedDiscountScheme = model.DiscountSchemes.First();

            //实物券
            model.Coupons = new ObservableCollection<CouponViewModel>(){
                new CouponViewModel(){Code=CouponType.InKind,Name="实体券"}
            };
            // Only the in-kind coupon type is offered; the request builders map any other code to
            // Virtual.
            model.SelectedCoupon = model.Coupons.First();

            //如果是续单  且 最后一次消费记录不为空
            if (model.TableStatus == HouseTableStatus.Renew && model.LastAccountInfo != null)
            {
                // Renew means part of the bill was already settled, so the view shows a button
                // that opens the previous payment details.
                model.LastAccountInfoViewButton = Visibility.Visible;//显示查看消费详情的按钮
                //待收金额=最后一次实际付款金额(前端右边)-桌台最后一次消费记录的已收
                model.CheckoutReceiveAmounts = model.TotalFee - model.LastAccountInfo.TotalFee;
                // The signed difference decides whether money is collected or refunded, and its
                // absolute value is what gets displayed. For example, TotalFee 120 with 100
                // already paid gives 20 to collect; TotalFee 80 with 100 paid gives -20, and
                // RealTotalFee is 20.
                model.RealTotalFee = Math.Abs(model.TotalFee - model.LastAccountInfo.TotalFee);

                // A member attached to the earlier payment stays fixed; SelectMember checks this
                // flag and refuses to change the member.
                if (model.CheckoutMemberInfo != null) { model.AllowChangeMember = false; }//如果会员不为空则不允许更换，反之允许

                // The refund rows built here are what btnConfirm_Click and btnPreCheckout_Click
                // send when AmountType is Refund.
                if (!model.HasColl)//当本单不允许再收款时生成退款方式
                {
                    model.RefundAccountDetails = new ObservableCollection<DinnerRefundMethod>();

                    // Each of the three fixed channels becomes a refund row only if the last
                    // payment used it with a positive amount. RefundFee starts empty for the
                    // cashier to fill in; an empty value is later parsed as 0.
                    decimal temp = model.LastAccountInfo.WeChatPay;
                    if (temp > 0M)
                    {
                        model.RefundAccountDetails.Add(new DinnerRefundMethod()//微信
                        {
                            PayTags = "wechatpay",//兼容原始数据
                            PayName = "微信",
                            RefundFee = "",
                            TotalFee = temp
                        });
                    }
                    temp = model.LastAccountInfo.Alipay;
                    if (temp > 0M)
                    {
                        model.RefundAccountDetails.Add(new DinnerRefundMethod()//支付宝
                        {
                            PayTags = "alipay",//兼容原始数据
                            PayName = "支付宝",
                            RefundFee = "",
                            TotalFee = temp
                        });
                    }
                    temp = model.LastAccountInfo.MemberPay;
                    if (temp > 0M)
                    {
                        model.RefundAccountDetails.Add(new DinnerRefundMethod()//会员支付
                        {
                            PayTags = "memberpay",//兼容原始数据
                            PayName = "会员支付",
                            RefundFee = "",
                            TotalFee = temp
                        });
                    }
                    // Other channels from the last payment are matched to the loaded pay methods
                    // by display name, and the first match's PayCode becomes the row's PayTags. A
                    // detail with no matching name or a zero fee gets no refund row.
                    if (model.LastAccountDetails != null && model.PayMethods != null)
                        model.LastAccountDetails.ForEach(x =>
                        {
                            if (
                                x.TotalFee > 0M &&
                                model.PayMethods.Any(y => y.PayName == x.PayName)
                            )
                            {
                                model.RefundAccountDetails.Add(new DinnerRefundMethod()
                                {
                                    PayTags = model.PayMethods.Where(y => y.PayName == x.PayName).First().PayCode,
                                    PayName = x.PayName,
                                    RefundFee = "",
                                    TotalFee = x.TotalFee
                                });
                            }
                        });
                    // With exactly one refund channel there is only one place the money can go, so
                    // that row is prefilled with the full amount. For example, a difference of -20
                    // becomes "20.00".
                    if (model.RefundAccountDetails.Count == 1)
                    {
                        model.RefundAccountDetails.First().RefundFee = Math.Abs(model.CheckoutReceiveAmounts).ToString("F2");
                    }
                }

                //不允许再改变的折扣数据
                if (model.LastAccountInfo.DiscountType == DiscountType.DiscountScheme)
                {
                    // The scheme used last time is reselected if it still exists in the loaded
                    // list; otherwise the placeholder stays selected.
                    if (model.DiscountSchemes != null && model.DiscountSchemes.Any(x => x.DiscountId == model.LastAccountInfo.DiscountId))
                        model.SelectedDiscountScheme = model.DiscountSchemes.Where(x => x.DiscountId == model.LastAccountInfo.DiscountId).First();
                }
                else if (model.LastAccountInfo.DiscountType == DiscountType.GlobalDiscount)
                {
                    // The stored rate is converted back to the discount figure shown in the text
                    // box, with two decimals. A non-empty DiscountGlobalRate takes priority over a
                    // scheme in both request builders.
                    model.DiscountGlobalRate = Tools.Util.RateToDiscount(model.LastAccountInfo.DiscountRate).ToString("F2");
                }
            }

            // The amount to collect is passed through SysAccountCalc, which uses the calculation
            // method loaded above; RealTotalFee is computed from the value that was just adjusted.
            if (model.HasColl)//如果可以继续结账则进行处理
            {
                model.CheckoutReceiveAmounts = model.SysAccountCalc(model.CheckoutReceiveAmounts);
                model.RealTotalFee = model.SysAccountCalc(model.CheckoutReceiveAmounts);
            }

            // DataContext is set through the dispatcher so the assignment happens on the window's
            // thread, whichever thread runs Init.
            Dispatcher.Invoke(new Action(() =>
            {
                this.DataContext = model;
            }));

            #endregion
        }

        #endregion

        #region Event

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Handles the close command bound in the window's markup.
            this.Close();
        }

        /// <summary>
        /// 发送模拟按键
        /// </summary>
        private void Button_PressKey(object sender, RoutedEventArgs e)
        {
            // The button's Tag holds key codes separated by commas, pressed in order; for example,
            // a Tag of "1,2" sends two presses. A part that fails to parse leaves kcode as 0,
            // which is still sent.
            var btn = sender as Button;

            if (btn.Tag == null || string.IsNullOrEmpty(btn.Tag.ToString())) return;
            var arrPressKeys = btn.Tag.ToString().Split(',');
            int kcode;
            foreach (var code in arrPressKeys)
            {
                int.TryParse(code, out kcode);
                KeyboardUtil.PressKeyOne(kcode);
            }
        }

        /// <summary>
        /// 选择支付方式
        /// </summary>
        private void ComboBoxPayMethod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The model's SelectedPayMethod has already changed when this event fires, so the code
            // checks the new choice and may restore the earlier one.
            DinnerCheckoutViewModel model = this.DataContext as DinnerCheckoutViewModel;
            bool goback = false;

            //如果本次的支付方式是储值卡，那么检查是否已经选择会员，如果没有会员就要求选择会员
            if (model.SelectedPayMethod != null &&
                model.SelectedPayMethod.PayCode == "memberpay" &&
                model.CheckoutMemberInfo == null)
            {
                // Stored-value payment needs a card, so choosing it with no member opens member
                // selection. A refusal or a cancelled dialog restores the previous method.
                if (!SelectMember())//设置会员失败也应该回到上个支付方式
                {
                    goback = true;
                }
            }

            if (goback)
            {
                // BeforeSelectedItem is null until a selection has been accepted once, so a revert
                // before that clears the selection.
                model.SelectedPayMethod = BeforeSelectedItem;
            }
            else
            {
                // The accepted choice is cached so a later failed memberpay selection can go back
                // to it.
                BeforeSelectedItem = model.SelectedPayMethod;

                #region 根据支付方式设置对应的付款金额

                // The payment box is prefilled with the total already recorded under this pay
                // code, written with decimal.ToString and no format; for example, entries of 30
                // and 20 give "50". A code with no entries clears the box.
                if (model.AlreadyUsedPayMethodList != null && model.AlreadyUsedPayMethodList.Any(x => x.PayCode == model.SelectedPayMethod.PayCode))
                {
                    model.GuestPayment = model.AlreadyUsedPayMethodList.Where(x => x.PayCode == model.SelectedPayMethod.PayCode).Sum(x => x.TotalFee).ToString();
                }
                else
                {
                    model.GuestPayment = null;
                }
                #endregion
            }
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        private void btnSelectMember_Click(object sender, RoutedEventArgs e)
        {
            // The success result is ignored here; only the combo-box handler uses it to decide
            // whether to revert.
            SelectMember();
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        private bool SelectMember()
        {
            var model = this.DataContext as DinnerCheckoutViewModel;
            // AllowChangeMember is set to false in Init when a renewed bill already has a member.
            if (!model.AllowChangeMember)
            {
                DialogUtil.Toast(this, "不允许更改会员", 500);
                return false;
            }
            SelectMemberWindow window = new SelectMemberWindow(true, "查找会员");
            // On confirm, the picked card's fields are copied into a new CheckoutMemberResponseDto
            // on the model, and the pay password entered in the dialog is kept for the checkout
            // request.
            if (window.ShowDialog(this).Value)
            {
                model.CheckoutMemberInfo = new CheckoutMemberResponseDto()
                {
                    Balance = window.SelectedItem.Balance,
                    CardId = window.SelectedItem.CardId,
                    CardNo = window.SelectedItem.CardNo,
                    Inegral = window.SelectedItem.Integral,
                    Name = window.SelectedItem.Name,
                    GradeName = window.SelectedItem.GradeName
                };
                model.PayPassword = window.PayPassword;

                return true;
            }

            return false;
        }

        /// <summary>
        /// 清空当前文本框值
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Only a focused TextBox is cleared; any other focused element is left alone.
            var FocusControl = FocusManager.GetFocusedElement(this);
            if (FocusControl is TextBox)
            {
                (FocusControl as TextBox).Text = null;
            }
        }

        #region 快捷输入金额

        /// <summary>
        /// 点击快捷输入金额的按钮
        /// </summary>
        private void ButtonShortcutInputAmount_Click(object sender, RoutedEventArgs e)
        {
            //获取按钮
            var button = sender as Button;

            //获取按钮要输入的金额
            decimal totalFee = 0.00M;
            if (button != null)
            {
                // The button's caption is the amount. A caption that does not parse, or a sender
                // that is not a Button, adds 0.
                decimal.TryParse(button.Content.ToString(), out totalFee);
            }

            AddPayMethodItem(totalFee);
        }

        /// <summary>
        /// 追加已使用的付款方式
        /// </summary>
        /// <param name="totalFee">付款金额</param>
        private void AddPayMethodItem(decimal totalFee)
        {
            DinnerCheckoutViewModel model = this.DataContext as DinnerCheckoutViewModel;
            // Nothing is added when the model cannot collect more.
            if (!model.HasColl)
            {
            }
            else
            {
                #region 添加数据
                // Both lists are created on first use so later code that reads them finds them
                // non-null.
                if (model.AlreadyUsedPayMethodList == null)
                {
                    model.AlreadyUsedPayMethodList = new ObservableCollection<AlreadyUsedPayMethod>();
                }
                if (model.ReceivedTotalFee == null)
                {
                    model.ReceivedTotalFee = new ObservableCollection<AlreadyUsedPayMethod>();
                }
                if (model.SelectedPayMethod == null)
                {
                    // The toast is shown with a null owner.
                    DialogUtil.Toast(null, "请选择支付方式", 500);
                    return;
                }
                // Input is refused once nothing is left to collect, which includes refund cases
                // where the amount is negative.
                if (model.CheckoutReceiveAmounts <= 0M)
                {
                    DialogUtil.Toast(null, "本单不允许再收款", 500);
                    return;
                }

                // Quick amounts add up in the payment box. Starting empty, 50 gives "50.00", and a
                // further 20 gives "70.00"; GetNumberic reads the current text back as a number.
                if (string.IsNullOrEmpty(model.GuestPayment))
                {
                    model.GuestPayment = totalFee.ToString("F2");
                }
                else
                {
                    model.GuestPayment = (model.GetNumberic(model.GuestPayment) + totalFee).ToString("F2");
                }
                #endregion
            }
        }

        #endregion

        #region 结账

        /// <summary>
        /// 结账
        /// </summary>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is sent unless the cashier confirms.
            if (!DialogUtil.Confirm(this, "确定结账吗？"))
            {
                return;
            }

            DinnerCheckoutViewModel model = this.DataContext as DinnerCheckoutViewModel;

            // In auth-code mode, a collection that involves network pay, either selected now or
            // already in the used list, first needs a code from the micro-pay window. A cancelled
            // window or an empty code aborts before any request is built.
            if (QrCodePayMode == 1
                && model.HasColl
                && ((model.SelectedPayMethod != null && model.SelectedPayMethod.PayCode == "networkpay")
                    ||
                    (model.AlreadyUsedPayMethodList != null && model.AlreadyUsedPayMethodList.Any(x => x.PayCode == "networkpay"))
                  )
            )
            {
                var microPayWindow = new DinnerMicroPayWindow();
                if (!microPayWindow.ShowDialog(this).Value
                    || string.IsNullOrEmpty(microPayWindow.AuthCode))
                {
                    return;
                }
                // Kept on the model so the request below carries it.
                model.AuthCode = microPayWindow.AuthCode;
            }

            try
            {
                // Free, GZArchivesId and IsPointDeductible are always sent as false or null.
                // ManualDerate and ReceiptFee are read from their text with GetNumberic.
                StoreDinnerCheckoutRequestDto request = new StoreDinnerCheckoutRequestDto()
                {
                    StoreId = Session.StoreId,
                    BillNo = BillNo,
                    TableCode = model.TableCode,
                    Token = Session.Token,
                    AuthCode = model.AuthCode,
                    AmountType = model.HasColl ? CheckoutReceive.Coll : CheckoutReceive.Refund,
                    AutoDerate = model.AutoDerate,
                    CardId = model.CheckoutMemberInfo != null ? model.CheckoutMemberInfo.CardId : null,
                    PayPassword = model.PayPassword,
                    CurrentCode = model.SelectedPayMethod != null ? model.SelectedPayMethod.PayCode : null,
                    Free = false,
                    GZArchivesId = null,
                    IsPointDeductible = false,
                    ManualDerate = model.GetNumberic(model.ManualDerate),
                    PrintSmallTicket = model.PrintSmallTicket,
                    ReceiptFee = model.GetNumberic(model.ReceiptFee),
                    StaffCode = Session.StaffCode,
                };

                // For a collection, each used pay method is sent as code, name and amount. If no
                // method was ever recorded, PayMethods is left unset.
                if (request.AmountType == CheckoutReceive.Coll)
                {
                    if (model.AlreadyUsedPayMethodList != null)
                    {
                        request.PayMethods = new List<KeyValueOptionDtoExt<string, string, decimal>>();
                        foreach (var item in model.AlreadyUsedPayMethodList)
                        {
                            request.PayMethods.Add(new KeyValueOptionDtoExt<string, string, decimal>()
                            {
                                Key = item.PayCode,
                                Value = item.PayName,
                                Remark = item.TotalFee
                            });
                        }
                    }
                }
                else//退款
                {
                    // For a refund, each row's RefundFee text is parsed; TryParse sets refundNum
                    // to 0 on empty or invalid text, so a row left blank sends 0.
                    if (model.RefundAccountDetails != null)
                    {
                        request.PayMethods = new List<KeyValueOptionDtoExt<string, string, decimal>>();
                        decimal refundNum = 0M;
                        foreach (var item in model.RefundAccountDetails)
                        {
                            decimal.TryParse(item.RefundFee, out refundNum);

                            request.PayMethods.Add(new KeyValueOptionDtoExt<string, string, decimal>()
                            {
                                Key = item.PayTags,
                                Value = item.PayName,
                                Remark = refundNum
                            });
                        }
                    }
                }

                // A coupon is sent only when its amount text is not blank.
                if (!string.IsNullOrWhiteSpace(model.CouponFee) && model.SelectedCoupon != null)
                {
                    request.Coupon = new CouponRequestDto()
                    {
                        FaceValue = model.GetNumberic(model.CouponFee),
                        Type = ((model.SelectedCoupon.Code == CouponType.InKind) ? CouponType.InKind : CouponType.Virtual)
                    };
                }

                // A global rate, typed in or restored by Init, wins over any selected scheme. A
                // scheme is sent only when it is not the empty-id placeholder.
                if (!string.IsNullOrEmpty(model.DiscountGlobalRate))
                {
                    request.Discount = new DiscountRequestDto()
                    {
                        Type = DiscountType.GlobalDiscount,
                        Rate = Tools.Util.DiscountToRate(model.GetNumberic(model.DiscountGlobalRate))
                    };
                }
                else if (model.SelectedDiscountScheme != null && model.SelectedDiscountScheme.DiscountId != "")
                {
                    request.Discount = new DiscountRequestDto()
                    {
                        DiscountId = model.SelectedDiscountScheme.DiscountId,
                        SchemeName = model.SelectedDiscountScheme.Name,
                        Type = DiscountType.DiscountScheme
                    };
                }

                OrderManagerService orderManagerService = new OrderManagerService();
                StoreDinnerCheckoutResponseDto response = null;
                // The call runs under the loading indicator. An exception is logged inside and
                // leaves response null, which the next check reports as a system error.
                DialogUtil.Loading(this, () =>
                {
                    try
                    {
                        response = orderManagerService.DinnerCheckout(request);
                    }
                    catch (Exception ex)
                    {
                        Tools.LogHelper.ErrorFormat("正餐结账异常，单号：{0}，桌台：{1}，异常：{2}", request.BillNo, request.TableCode, ex);
                    }
                }, "正在结账...");
                if (response == null)
                {
                    DialogUtil.Toast(this, "系统错误，结账失败");
                    return;
                }

                if (!response.Status)
                {
                    DialogUtil.ShowTips(this, response.Message);
                    return;
                }

                // In QR mode the server returns a QR code to pay. If that window is closed without
                // success, the handler returns and DialogResult stays unset, so this window
                // remains open.
                if (QrCodePayMode == 0 && response.HasNetworkPay)
                {//显示付款二维码窗口
                    var qrCodeWindow = new QrCodePayCheckWindow(new QrCodePayCheckViewModel()
                    {
                        BillNo = request.BillNo,
                        TableCode = request.TableCode,
                        PayId = response.PayId,
                        PayTotalFee = response.NetworkPayFee,
                        QrCodeUrl = response.QrCodeUrl
                    });
                    if (!qrCodeWindow.ShowDialog(this).Value)
                    {
                        return;
                    }
                }

                // Both result codes mean checkout succeeded, and the messages report how the
                // network-pay refunds went; any other code shows no extra message.
                if (response.ResultCode == "02")
                {
                    DialogUtil.ShowTips(this, "结账成功，部分网络支付退款失败，为避免账目错误，请手动完成退款");
                }
                else if (response.ResultCode == "03")
                {
                    DialogUtil.ShowTips(this, "结账成功，所有网络支付退款已原路退回");
                }

                // For a window shown as a dialog, setting DialogResult closes it and reports
                // success to the caller.
                this.DialogResult = true;

            }
            catch (Exception ex)
            {
                // Covers request building and the dialogs; the service call itself has its own
                // catch inside the loading callback.
                Tools.LogHelper.Error("正餐结账异常：", ex);
                DialogUtil.ShowTips(this, ex.Message);
            }
        }

        #endregion

        #region 结账 面板上面的付款金额(推荐使用)

        /// <summary>
        /// 移除支付方式
        /// </summary>
        private void btnRemovePayMethod_Click(object sender, RoutedEventArgs e)
        {
            // Each row's button inherits the row item as its DataContext, which identifies the
            // entry to remove.
            Button btnRemovePayMethod = sender as Button;
            var payMethod = btnRemovePayMethod.DataContext as AlreadyUsedPayMethod;

            if (payMethod != null)
            {
                DinnerCheckoutViewModel model = this.DataContext as DinnerCheckoutViewModel;
                // The entry is removed by reference from both lists. The loop then scans
                // ReceivedTotalFee from the end and removes at most one more entry with the same
                // PayCode.
                model.AlreadyUsedPayMethodList.Remove(payMethod);
                model.ReceivedTotalFee.Remove(payMethod);//已收金额列表也需要移除

                //已收金额列表有数据才需要计算
                for (int i = model.ReceivedTotalFee.Count - 1; i >= 0; i--)
                {
                    if (model.ReceivedTotalFee[i].PayCode == payMethod.PayCode)
                    {
                        model.ReceivedTotalFee.RemoveAt(i);
                        break;
                    }
                }

                // The removed amount goes back to the amount still to collect. For example, 20
                // outstanding plus a removed 30 gives 50.
                model.CheckoutReceiveAmounts += payMethod.TotalFee;

                // If the payment box was showing this code's total, it is cleared so it does not
                // show a removed amount.
                if (model.SelectedPayMethod.PayCode == payMethod.PayCode)
                {
                    model.GuestPayment = null;
                }
            }
        }

        #endregion

        #region 预结账

        /// <summary>
        /// 预结账
        /// </summary>
        private void btnPreCheckout_Click(object sender, RoutedEventArgs e)
        {
            // Builds the same totals as checkout so the printed pre-bill matches; no auth code or
            // pay password is sent.
            if (!DialogUtil.Confirm(this, "确定打印预结账单吗？"))
            {
                return;
            }

            DinnerCheckoutViewModel model = this.DataContext as DinnerCheckoutViewModel;

            try
            {
                // Apart from AuthCode and PayPassword, the fields are filled exactly as in
                // btnConfirm_Click, so changes to one builder usually belong in both.
                StoreDinnerPreCheckoutRequestDto request = new StoreDinnerPreCheckoutRequestDto()
                {
                    StoreId = Session.StoreId,
                    BillNo = BillNo,
                    TableCode = model.TableCode,
                    Token = Session.Token,
                    AmountType = model.HasColl ? CheckoutReceive.Coll : CheckoutReceive.Refund,
                    AutoDerate = model.AutoDerate,
                    CardId = model.CheckoutMemberInfo != null ? model.CheckoutMemberInfo.CardId : null,
                    CurrentCode = model.SelectedPayMethod != null ? model.SelectedPayMethod.PayCode : null,
                    Free = false,
                    GZArchivesId = null,
                    IsPointDeductible = false,
                    ManualDerate = model.GetNumberic(model.ManualDerate),
                    PrintSmallTicket = model.PrintSmallTicket,
                    ReceiptFee = model.GetNumberic(model.ReceiptFee),
                    StaffCode = Session.StaffCode,
                };

                // Collection and refund rows are built the same way as in the checkout request,
                // including the 0 sent for blank refund text.
                if (request.AmountType == CheckoutReceive.Coll)
                {
                    if (model.AlreadyUsedPayMethodList != null)
                    {
                        request.PayMethods = new List<KeyValueOptionDtoExt<string, string, decimal>>();
                        foreach (var item in model.AlreadyUsedPayMethodList)
                        {
                            request.PayMethods.Add(new KeyValueOptionDtoExt<string, string, decimal>()
                            {
                                Key = item.PayCode,
                                Value = item.PayName,
                                Remark = item.TotalFee
                            });
                        }
                    }
                }
                else//退款
                {
                    if (model.RefundAccountDetails != null)
                    {
                        request.PayMethods = new List<KeyValueOptionDtoExt<string, string, decimal>>();
                        decimal refundNum = 0M;
                        foreach (var item in model.RefundAccountDetails)
                        {
                            decimal.TryParse(item.RefundFee, out refundNum);

                            request.PayMethods.Add(new KeyValueOptionDtoExt<string, string, decimal>()
                            {
                                Key = item.PayTags,
                                Value = item.PayName,
                                Remark = refundNum
                            });
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(model.CouponFee) && model.SelectedCoupon != null)
                {
                    request.Coupon = new CouponRequestDto()
                    {
                        FaceValue = model.GetNumberic(model.CouponFee),
                        Type = ((model.SelectedCoupon.Code == CouponType.InKind) ? CouponType.InKind : CouponType.Virtual)
                    };
                }

                if (!string.IsNullOrEmpty(model.DiscountGlobalRate))
                {
                    request.Discount = new DiscountRequestDto()
                    {
                        Type = DiscountType.GlobalDiscount,
                        Rate = Tools.Util.DiscountToRate(model.GetNumberic(model.DiscountGlobalRate))
                    };
                }
                else if (model.SelectedDiscountScheme != null && model.SelectedDiscountScheme.DiscountId != "")
                {
                    request.Discount = new DiscountRequestDto()
                    {
                        DiscountId = model.SelectedDiscountScheme.DiscountId,
                        SchemeName = model.SelectedDiscountScheme.Name,
                        Type = DiscountType.DiscountScheme
                    };
                }

                // With a QR shown after the response and show mode 1, the server is asked to print
                // the pay QR code on the pre-checkout ticket.
                if (QrCodePayMode == 0
                    && QrCodePayShowMode == 1)
                {
                    request.IsPrintPayQrCode = true;
                }

                OrderManagerService orderManagerService = new OrderManagerService();
                StoreDinnerPreCheckoutResponseDto response = null;
                // As in checkout, a service exception is logged inside and leaves response null
                // for the next check.
                DialogUtil.Loading(this, () =>
                {
                    try
                    {
                        response = orderManagerService.DinnerPreCheckout(request);
                    }
                    catch (Exception ex)
                    {
                        Tools.LogHelper.ErrorFormat("正餐预结账异常，单号：{0}，桌台：{1}，异常：{2}", request.BillNo, request.TableCode, ex);
                    }
                }, "预结账中...");
                if (response == null)
                {
                    DialogUtil.Toast(this, "系统错误，预结账失败");
                    return;
                }

                if (!response.Status)
                {
                    DialogUtil.ShowTips(this, response.Message);
                    return;
                }

                // Show mode 0 uses QrCodePayCheckWindow and any other value uses
                // QrCodePayCheckV1Window. Either one, if it reports success, sets DialogResult and
                // closes this window.
                if (QrCodePayMode == 0 && response.HasNetworkPay)
                {
                    var qrCodeViewModel = new QrCodePayCheckViewModel()
                    {
                        BillNo = request.BillNo,
                        TableCode = request.TableCode,
                        PayId = response.PayId,
                        PayTotalFee = response.NetworkPayFee,
                        QrCodeUrl = response.QrCodeUrl
                    };
                    if (QrCodePayShowMode == 0)
                    {
                        QrCodePayCheckWindow pay = new QrCodePayCheckWindow(qrCodeViewModel);
                        if (pay.ShowDialog(this).Value)
                        {
                            this.DialogResult = true;
                        }
                    }
                    else
                    {
                        QrCodePayCheckV1Window pay = new QrCodePayCheckV1Window(qrCodeViewModel);
                        if (pay.ShowDialog(this).Value)
                        {
                            this.DialogResult = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures while building the request or showing the windows; the cashier
                // sees the exception message.
                Tools.LogHelper.Error("正餐预结账异常：", ex);
                DialogUtil.ShowTips(this, ex.Message);
            }
        }

        #endregion

        #region  清除结账

        /// <summary>
        /// 清除结账
        /// </summary>
        private void btnClearCheckout_Click(object sender, RoutedEventArgs e)
        {
            // The warning must be accepted, because clearing sends network payments back to the
            // guest.
            if (!DialogUtil.Confirm(this, "清除结帐会导致微信、支付宝等网络支付款原路退回，客人已离店时请勿操作!", "警告", DialogIcon.Warning)) return;
            TableService tableService = new TableService();
            StoreTableClearCheckoutResponseDto response = null;

            DialogUtil.Loading(this, () =>
            {
                try
                {
                    // Sends the constructor's table code and bill number, not the model's values.
                    response = tableService.TableClearCheckout(new StoreTableClearCheckoutRequestDto()
                    {
                        StoreId = Session.StoreId,
                        TableCode = TableCode,
                        BillNo = BillNo,
                        StaffCode = Session.StaffCode,
                        Token = Session.Token
                    });
                }
                catch (Exception ex)
                {
                    Tools.LogHelper.ErrorFormat("清除结账异常，异常：{0}", ex);
                }
            });


            // A null response means the call threw and the exception was already logged inside the
            // loading callback.
            if (response == null)
            {
                DialogUtil.Toast(this, "系统错误，清除结账失败");
            }
            else if (!response.Status)
            {
                DialogUtil.ShowTips(this, response.Message);
            }
            else
            {
                //异步刷新界面
                Task task = new Task(() => { Init(false); });
                // A reload runs on a background task while the handler continues.
                task.Start();

                if (ClearCheckoutAction != null)
                {
                    // BeginInvoke queues the caller's callback on the dispatcher, so it runs after
                    // this handler returns instead of inside it.
                    Dispatcher.BeginInvoke(ClearCheckoutAction);
                }

                string msg = "操作成功";
                // Result code "02" adds a note that some refunds need manual handling.
                if (response.ResultCode == "02")
                {
                    msg += ",有部分退款失败，需要手动完成退款";
                }

                DialogUtil.ShowTips(this, msg);

                // Init is also run directly on this thread, where its WaitAll blocks until the
                // three requests return.
                Init(false);// 刷新界面
            }
        }

        #endregion

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 判断输入是否含所有数字，小数点
        /// </summary>
        public static bool isNumberic(string oldText, string newText)
        {
            // Checks the characters to insert against the current text, not the text that would
            // result. For example, old "" with new "." is refused, old "12" with new "." is
            // allowed, old "12.5" with new "3" is allowed, and old "12.50" refuses any input. Only
            // digits and dots pass.
            if (string.IsNullOrEmpty(newText)) return false;
            foreach (var chr in newText)
            {
                if (!char.IsDigit(chr) && chr != '.') return false;
            }

            if (string.IsNullOrWhiteSpace(oldText) && newText.StartsWith(".")) //首次输入小数点
            {
                return false;
            }
            // A dot is refused when the current text already contains one.
            if (!string.IsNullOrEmpty(oldText) && newText.StartsWith("."))//输入过一次小数点了
            {
                if (oldText.IndexOf(".") > -1)
                {
                    return false;
                }
            }

            //如果不为空，且旧字符串包含小数点
            if (!string.IsNullOrWhiteSpace(oldText) && oldText.IndexOf(".") > -1)
            {
                //验证小数点后的位数，如果长度已经为2，则不允许输入（只允许输入两位小数）
                if (oldText.Substring(oldText.IndexOf(".") + 1).Length == 2)
                {
                    // Once two decimals exist, every further character is refused, wherever the
                    // caret is.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 只允许输入数字
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var txt = sender as TextBox;
            var oldText = txt.Text;
            // Setting Handled to true drops the typed text.
            if (!isNumberic(oldText, e.Text))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
                //判断输入是否在范围内
                if (!string.IsNullOrEmpty(oldText) && txt.Tag != null && !string.IsNullOrEmpty(txt.Tag.ToString()))
                {
                    //逗号前面的为最小的，逗号后面的为最大的
                    var arr = txt.Tag.ToString().Split(',');
                    // Tag must be "min,max", and the test uses the text before this keystroke with
                    // strict bounds. With Tag "0,100", current text "50" allows typing and "100"
                    // blocks it; empty text skips the check.
                    if (arr.Length == 2)
                    {
                        decimal min;
                        decimal.TryParse(arr[0], out min);

                        decimal max;
                        decimal.TryParse(arr[1], out max);

                        decimal now;
                        decimal.TryParse(oldText, out now);
                        if (now <= min || now >= max)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 禁止输入空格
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is not delivered through PreviewTextInput, so it is blocked here on key down.
            if (e.Key == Key.Space) e.Handled = true;
        }

        /// <summary>
        /// 禁止粘贴和拖拽
        /// </summary>
        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pasted text must pass the same character rules as typing, checked against the
            // current text; non-text data is always cancelled. The min and max range from Tag is
            // not checked on paste.
            string str = (sender as TextBox).Text;

            string strPaste;
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                strPaste = (String)e.DataObject.GetData(typeof(String));
                if (!isNumberic(str, strPaste))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// 查看上一次结账信息
        /// </summary>
        private void btnViewLastAccountInfo_Click(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as DinnerCheckoutViewModel;

            // Opens the previous payment's header and detail lines taken from the model that Init
            // built.
            LastAccountInfoWindow window = new LastAccountInfoWindow(model.LastAccountInfo, model.LastAccountDetails);
            window.ShowDialog(this); 
        }
        #endregion
    }
}
