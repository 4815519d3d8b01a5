/*
 * Tops up a member's balance. On load the window shows the member from ViewModel and loads the
 * store's pay methods, adding client-side "wechat" and "alipay" entries, and then loads the
 * recharge gift rules. Confirm_Click validates the amount and pay method and sends the recharge.
 * For the two scan codes, the store's QrCodePayMode parameter chooses the trade type, and the
 * server reply decides whether a QR code window, a customer-scan window or a plain success message
 * follows. The loaded gift rules drive the bonus preview on the amount box and are handed on to
 * RulesWindow.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Tools;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// RechargeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RechargeWindow : Window
    {

        #region  Props

        public MemberSingleDtoExtend ViewModel { get; set; }
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        /// <summary>
        /// Gift rules from GetGiftRuleList. This stays null until that call succeeds, and the bonus
        /// preview handlers do nothing while it is null.
        /// </summary>
        private List<MemberGiftRuleSingleDto> LstmemberSingleDto = null;

        #endregion Props

        #region  Fields

        private MemberManageWindow _parentWins;

        #endregion Fields

        #region  Construtors

        public RechargeWindow()
        {
            this.InitializeComponent();

            // The embedded keyboard is created in number mode, for typing the amount.
            this.Frame_pnlKeyboard.Content = new FullKeyboard(SOLRITRA.Client.DtoModel.VirtualKeyboard.KeyboardStatus.Number);
        }

        #endregion Construtors

        #region  Methods

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            var sysparamSvc = new SysParamService();
            decimal amount;
            // Any text decimal.TryParse accepts passes this check, including "0" or "-5". Text
            // such as "abc" or an empty box stops here with a toast.
            if (StrHelper.IsNull(txt_Amount.Text) || !decimal.TryParse(txt_Amount.Text, out amount))
                DialogUtil.Toast(null, "请填写充值金额", 500);
            // SelectedValue is null if the pay-method list failed to load.
            else if (combox_PayType.SelectedValue == null)
                DialogUtil.Toast(null, "请选择支付方式", 500);
            else
            {
                #region Request
                string payCode = combox_PayType.SelectedValue.ToString();
                MemberRechargeRequestDto request = new MemberRechargeRequestDto
                {
                    StoreId = Session.StoreId,
                    Token = Session.Token,
                    MemberId = ViewModel.Id,
                    Money = amount,
                    Paycode = payCode,
                    StaffCode = Session.StaffCode,
                    StaffName = Session.StaffName,
                };
                // Only these two codes take the scan path. They are the entries that
                // GetPayMethodList appends to the server list, so every other code goes to the
                // plain branch below.
                if (payCode == "wechat" || payCode == "alipay") //是微信或者支付宝支付
                {
                    #region 扫码支付
                    // "0" gives TradeType.NATIVE and "1" gives TradeType.MICROPAY. Any other
                    // value, including a missing parameter, aborts before a request is sent.
                    string qrCodePayMode = sysparamSvc.GetValue<string>(Session.StoreId, "QrCodePayMode");
                    if (qrCodePayMode == "0")  // 二维码收款
                        request.TradeType = TradeType.NATIVE;
                    else if (qrCodePayMode == "1")  //反扫支付模式
                        request.TradeType = TradeType.MICROPAY;
                    else
                    {
                        DialogUtil.Toast(null, "支付方式错误", 500);
                        return;
                    }
                    #endregion
                #endregion Request

                    var memberService = new MemberService();
                    // The request is sent only after TradeType has been set, so the server
                    // receives the chosen scan mode.
                    MemberRechargeResponseDto memberRechargeRes = memberService.MemberRecharge(request);
                    if (memberRechargeRes.Status)
                    {
                        // A successful status without Info is treated as an error, and the window
                        // stays open.
                        if (memberRechargeRes.Info == null)
                        {
                            DialogUtil.Toast(null, "返回数据有误", 500);
                            return;
                        }
                        else
                        {
                            // The server's ShowQrCode flag is checked before the trade type, so a
                            // QR window can appear even in MICROPAY mode.
                            if (memberRechargeRes.Info.ShowQrCode)
                            {
                                //直接显示二维码
                                InfoDto memberRechargeResSingle = memberRechargeRes.Info;
                                // ExpiresIn is multiplied by 60 before it is passed on; a reply of
                                // 5 becomes 300.
                                QrCodePayWindow qrWindow = new QrCodePayWindow(new QrCodePayViewModel
                                {
                                    ExpiresIn = memberRechargeResSingle.ExpiresIn * 60,
                                    QrCodeUrl = memberRechargeResSingle.QrCodeUrl,
                                    UnifyOrderId = memberRechargeResSingle.OrderNo,
                                    PayTotalFee = memberRechargeResSingle.TotalFee,
                                    PayName = memberRechargeResSingle.PayName,
                                });
                                // If the QR dialog is not confirmed, this window stays open.
                                // Setting DialogResult to true closes a modally shown window and
                                // reports success to its caller.
                                if (!qrWindow.ShowDialog(this).Value) return;
                                this.DialogResult = true;
                            }
                            else
                            {
                                // In customer-scan mode, the scan window takes the order number
                                // with scene "MEMBER_RECHARGE". The pay code is mapped so that
                                // "wechat" becomes "WXPAY" and anything else, here "alipay",
                                // becomes "ALIPAY".
                                if (request.TradeType == TradeType.MICROPAY)  //调用反扫接口 
                                {
                                    InfoDto memberRechargeResSingle = memberRechargeRes.Info;
                                    MicroPayWindow microWindow = new MicroPayWindow(new MicroPayViewModel
                                    {
                                        Scene = "MEMBER_RECHARGE",
                                        ExpiresIn = memberRechargeResSingle.ExpiresIn * 60,
                                        UnifyOrderId = memberRechargeResSingle.OrderNo,
                                        PayTotalFee = memberRechargeResSingle.TotalFee,
                                        PayName = memberRechargeResSingle.PayName,
                                        PayMethod = payCode.Equals("wechat") ? "WXPAY" : "ALIPAY",
                                    });
                                    if (!microWindow.ShowDialog(this).Value) return;
                                    this.DialogResult = true;
                                }
                                else
                                {
                                    // A NATIVE trade that needs no QR code is treated as already
                                    // paid.
                                    DialogUtil.Toast(null, "充值成功", 500);
                                    this.DialogResult = true;
                                }
                            }
                        }

                    }
                    else
                    {
                        DialogUtil.Toast(null, memberRechargeRes.Message, 500);
                    }
                    return;
                }
                else//不是扫码
                {
                    // Server-listed pay methods send the request with no TradeType set, and a
                    // successful status closes the window at once.
                    var memberService = new MemberService();
                    var result = memberService.MemberRecharge(request);
                    if (result.Status)
                    {
                        DialogUtil.Toast(null, "充值成功", 500);
                        this.DialogResult = true;
                    }
                    else
                    {
                        DialogUtil.Toast(null, result.Message, 500);
                    }
                }

               
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so the caller sees no success.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnRules_Click(object sender, RoutedEventArgs e)
        {
            // The rules already loaded are handed over as they are, including a null list. The
            // dialog is owned by the parent management window, not by this one.
            RulesWindow memberwindow = new RulesWindow();
            memberwindow.ParentWindows = this._parentWins;
            memberwindow.LstmemberSingleDto = this.LstmemberSingleDto;
            memberwindow.ShowDialog(this._parentWins);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                // ViewModel must be assigned before the window is shown, because its name, balance
                // and card number are read here. Loading pay methods also triggers loading of the
                // gift rules.
                GetPayMethodList();
                this.txt_DishName.Text = this.ViewModel.Name; //会员名称
                this.txt_Balance.Text = this.ViewModel.Balance.ToString();//会员余额
                this.txt_CardNo.Text = this.ViewModel.CardNo;//会员卡号

                this.txt_Amount.Focus(); // 获取焦点
            }
        }

        public void GetGiftRuleList()
        {
            // The response is serialized into the exception message on failure. On success the
            // list replaces LstmemberSingleDto for the bonus preview and RulesWindow.
            WaitingBox.Loading(null, () =>
            {
                var request = new MemberGiftRuleListRequestDto
                {
                    StoreId = Session.StoreId,
                    Token = Session.Token,
                };
                MemberService memberService = new MemberService();
                MemberGiftRuleListResponseDto response = memberService.GetMemberGiftRuleList(request);
                if (!response.Status)
                    throw new Exception("获取会员充值赠送规则信息失败! Request:" + JsonHelper.ToJson(response));
                LstmemberSingleDto = response.Data;
            }, text: "请稍后...");
        }

        public void GetPayMethodList()
        {
            WaitingBox.Loading(null, () =>
            {
                // The work is queued on the window's Dispatcher, so the combo box is filled on its
                // owning thread.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var service = new StoreManagerService();
                    var request = new StorePayMethodListRequestDto
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        Disabled = DefaultBoolean.False,
                    };
                    var response = service.GetPayMethodList(request);
                    // A failure only shows an error and leaves the combo box empty. Confirm_Click
                    // then stops at its pay-method check.
                    if (!response.Status)
                        DialogUtil.ShowError(null, response.Message, DialogIcon.Error);
                    else
                    {
                        if (response.Data != null)
                        {
                            response.Data.Add(new StorePayMethodSingle { PayCode = "wechat", PayName = "微信" });
                            response.Data.Add(new StorePayMethodSingle { PayCode = "alipay", PayName = "支付宝" });
                            // The list is sorted by PayCode after the two scan entries are added,
                            // so index 0 selects whichever code sorts first, not the first method
                            // the server returned.
                            this.combox_PayType.ItemsSource = response.Data.OrderBy(x => x.PayCode);
                            this.combox_PayType.DisplayMemberPath = "PayName";
                            this.combox_PayType.SelectedValuePath = "PayCode";
                            this.combox_PayType.SelectedIndex = 0;
                        }

                    }
                    // Gift rules load after the pay-method attempt, even when that attempt failed.
                    GetGiftRuleList();
                }));

            }, text: "请稍后...");
        }

       
        /// <summary>
        /// Bonus is taken from the highest rule at or below the amount, e.g. rules 100→10 and
        /// 500→80 with 300 entered give 10; below every rule it shows 0.00. Non-numeric text
        /// counts as 0.
        /// </summary>
        private void txt_Amount_LostFocus(object sender, RoutedEventArgs e)
        {
            decimal amount;
            decimal.TryParse(txt_Amount.Text, out amount);
            if (LstmemberSingleDto != null)
            {
                var list = LstmemberSingleDto.Where(x => x.RechargeAmounts <= amount);
                if (list != null)
                    list = list.OrderByDescending(x => x.RechargeAmounts).ToList();
                if (list != null && list.Count() > 0 && list.First() != null)
                    txt_GiveAmount.Text = list.First().GiftAmounts.ToString();
                else
                    txt_GiveAmount.Text = "0.00";
            }
        }

        /// <summary>
        /// Same rule as txt_Amount_LostFocus, the highest rule at or below the amount, but it leaves
        /// the box unchanged when no rule matches.
        /// </summary>
        private void txt_Amount_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            decimal amount;
            // If parsing fails, amount stays 0, so only rules at or below 0 can match.
            decimal.TryParse(txt_Amount.Text, out amount);
            if (LstmemberSingleDto != null)
            {
                var list = LstmemberSingleDto.Where(x => x.RechargeAmounts <= amount).OrderByDescending(x => x.RechargeAmounts).ToList();
                if (list != null && list.Count() > 0 && list.First() != null)
                    txt_GiveAmount.Text = list.First().GiftAmounts.ToString();
            }
        }
        #endregion Methods

        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // Closing and reopening the popup anchors it again to the amount box, even when it is
            // already open.
            this.PopupVirtualKeyboard.PlacementTarget = txt_Amount;
            this.PopupVirtualKeyboard.IsOpen = false;
            this.PopupVirtualKeyboard.IsOpen = true;
        }
        
    }
}
