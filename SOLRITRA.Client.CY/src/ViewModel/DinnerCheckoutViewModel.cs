/*
 * Drives a WPF dinner checkout window. It turns a bill total, typed or chosen discounts,
 * write-offs, coupons and per-method guest payments into the amount still to collect, or, for a
 * renewed table whose new total is below the previous account, into the amount to refund. Most
 * setters recalculate in a chain: a discount, write-off or coupon change recalculates RealTotalFee
 * through CalaRealTotalFee, then CheckoutReceiveAmounts through CalcWaitingTotalFee, and that
 * setter switches the labels, panels and enabled inputs between collect, change and refund.
 * HasColl is the mode switch read throughout, and the rounding rule is applied only when
 * DiscountFee is set. Discount amounts come from StoreManagerService on a background task and are
 * applied on the UI thread, with a version counter discarding stale replies. The smaller classes
 * at the end hold payment rows, coupons, member, credit and refund-account data.
 */
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Tools;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.ViewModel
{
    /// <summary>
    /// 正餐结账窗口
    /// </summary>
    public class DinnerCheckoutViewModel : ViewModelBase
    {
        #region 基本属性

        /// <summary>
        /// 抹零规则
        /// </summary>
        public SystemAccountCalcMethod SystemAccountCalcMethod { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 台台号
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 台台名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 台台号
        /// </summary>
        public int TableNumber { get; set; }

        /// <summary>
        /// 台台状态
        /// </summary>
        public HouseTableStatus TableStatus { get; set; }

        /// <summary>
        /// 台台状态描述
        /// </summary>
        public string TableStatusDesc { get; set; }

        /// <summary>
        /// 是否允许更换会员
        /// </summary>
        private bool _allowChangeMember=true;
        public bool AllowChangeMember
        {
            get { return _allowChangeMember; }
            set { _allowChangeMember = value; }
        }

        /// <summary>
        /// 账单总计
        /// </summary>
        private decimal totalFee;

        /// <summary>
        /// Gross bill amount that every derived figure starts from. Setting it only raises change
        /// notification and recalculates nothing, so RealTotalFee and CheckoutReceiveAmounts keep
        /// their old values until a discount, write-off, coupon or payment setter runs.
        /// </summary>
        public decimal TotalFee
        {
            get { return totalFee; }
            set
            {
                totalFee = value;
                OnPropertyChanged("TotalFee");
            }
        }

        /// <summary>
        /// 实际账单金额(受折扣、抹零等信息影响后的账单)
        /// </summary>
        private decimal realTotalFee;
        /// <summary>
        /// Written from CalaRealTotalFee by the DiscountFee, DerateFee and OtherDiscount setters,
        /// and in refund mode by the discount lookup as the positive amount to refund.
        /// CalcWaitingTotalFee subtracts applied payments from it, and the change display compares
        /// the tendered total against it.
        /// </summary>
        public decimal RealTotalFee
        {
            get { return realTotalFee; }
            set
            {
                realTotalFee = value;
                OnPropertyChanged("RealTotalFee");
            }
        }

        /// <summary>
        /// 账单信息
        /// </summary>
        public BillInfoResponseDto BillInfo { get; set; }
        #endregion

        #region 数据绑定

        /// <summary>
        /// 支付方式列表
        /// </summary>
        public ObservableCollection<StorePayMethodSingle> PayMethods { get; set; }

        /// <summary>
        /// 选中支付方式
        /// </summary>
        private StorePayMethodSingle selectedPayMethod;

        /// <summary>
        /// GuestPayment keys its entries on this method's PayCode, so the method has to be chosen
        /// before the amount is typed. Changing the selection does not move or clear an amount
        /// already recorded under the previous method.
        /// </summary>
        public StorePayMethodSingle SelectedPayMethod
        {
            get { return selectedPayMethod; }
            set
            {
                selectedPayMethod = value;
                OnPropertyChanged("SelectedPayMethod");
            }
        }

        /// <summary>
        /// 已使用支付方式
        /// </summary>
        private ObservableCollection<AlreadyUsedPayMethod> alreadyUsedPayMethodList;

        /// <summary>
        /// Amounts actually applied to the bill per pay code, each capped at what was outstanding
        /// when entered; CalcWaitingTotalFee subtracts their sum from RealTotalFee. It is separate
        /// from ReceivedTotalFee, which keeps the full tendered amounts.
        /// </summary>
        public ObservableCollection<AlreadyUsedPayMethod> AlreadyUsedPayMethodList
        {
            get { return alreadyUsedPayMethodList; }
            set
            {
                alreadyUsedPayMethodList = value;
                OnPropertyChanged("AlreadyUsedPayMethodList");
            }
        }
        
        /// <summary>
        /// 折扣方案
        /// </summary>
        public ObservableCollection<DiscountSchemeSingleDto> DiscountSchemes { get; set; }

        /// <summary>
        /// 选中折扣方案
        /// </summary>
        private DiscountSchemeSingleDto selectedDiscountScheme;
        /// <summary>
        /// A scheme with a non-empty DiscountId excludes the typed global rate. An entry with an
        /// empty DiscountId, or null, acts as "no scheme" and takes the reset branch.
        /// </summary>
        public DiscountSchemeSingleDto SelectedDiscountScheme
        {
            get { return selectedDiscountScheme; }
            set
            {
                selectedDiscountScheme = value;
                //选择了方案计算折扣并取消 手写折扣
                if (value != null && !string.IsNullOrEmpty(value.DiscountId))
                {
                    // Must run before DiscountTypeDesc and CalcDiscount. The rate setter's reset
                    // path blanks the description and zeroes DiscountFee, and CalcDiscount checks
                    // the rate first, so it would send a rate instead of this scheme if one
                    // remained.
                    DiscountGlobalRate = null;
                    IsEnabledDiscountGlobalItem = false;
                    DiscountTypeDesc = value.Name;
                    //开始计算折扣
                    CalcDiscount();
                }
                else
                {
                    // In collection mode, clearing the scheme also drops the automatic write-off,
                    // through the AutoDerate setter, and unlocks the rate box. In refund mode
                    // those controls stay as the CheckoutReceiveAmounts setter left them.
                    if (HasColl)
                    {
                        AutoDerate = 0;
                        IsEnabledDiscountGlobalItem = true;
                    }

                    DiscountTypeDesc = "";
                    // Assigning zero goes through the DiscountFee setter, which recalculates
                    // RealTotalFee, reapplies the rounding rule and updates the outstanding amount
                    // without the old discount.
                    DiscountFee = 0;
                }

                OnPropertyChanged("SelectedDiscountScheme");
            }
        }

        /// <summary>
        /// 折扣率字段
        /// </summary>
        private string discountGlobalRate;
        /// <summary>
        /// Only values strictly between 0 and 10 count as a discount; for example "8.5" is kept and
        /// described as 全局8.50折. The values "10" and "0", empty text and unparseable text (parsed
        /// as 0) all take the reset branch and store null.
        /// </summary>
        public string DiscountGlobalRate
        {
            get { return discountGlobalRate; }
            set
            {
                decimal discountRate = GetNumberic(value);
                //填写了折扣  并且折扣不等于100%或者0%  开始计算折扣  
                if (discountRate > 0 && discountRate < 10)
                {
                    discountGlobalRate = value;
                    IsEnabledDiscountSchemeNameItem = false;//禁用折扣方案
                    //方案选择器存在空值自动选择空值(开发将传进来的折扣方案为空的那条数据）
                    if (DiscountSchemes != null && DiscountSchemes.Any(x => x.DiscountId==""))
                    {
                        // Selecting the empty-id placeholder runs the scheme setter's reset
                        // branch, which zeroes DiscountFee and clears the description. That branch
                        // does not touch this rate, and the field was already assigned above, so
                        // there is no recursion and CalcDiscount below reads the new rate.
                        SelectedDiscountScheme = DiscountSchemes.Where(x => x.DiscountId == "").First();
                    }
                    //开始计算折扣
                    CalcDiscount();
                    // Set after CalcDiscount because the placeholder selection above blanks the
                    // description. The lookup's result, applied later on the UI thread, does not
                    // overwrite it.
                    DiscountTypeDesc = "全局" + discountRate.ToString("F2") + "折";
                }
                else
                {
                    // In refund mode the write-off and the scheme picker are left alone. In
                    // collection mode the AutoDerate reset goes through its setter and
                    // recalculates the bill, and the scheme picker is unlocked again.
                    if (HasColl)
                    {
                        AutoDerate = 0;//手动修改时，自动抹零置0
                        IsEnabledDiscountSchemeNameItem = true;
                    }
                    
                    discountGlobalRate = null;
                    DiscountTypeDesc = "";
                    DiscountFee = 0;
                }

                OnPropertyChanged("DiscountGlobalRate");
            }
        }

        /// <summary>
        /// 优惠券列表
        /// </summary>
        public ObservableCollection<CouponViewModel> Coupons { get; set; }

        /// <summary>
        /// 选中优惠券
        /// </summary>
        private CouponViewModel selectedCoupon;

        /// <summary>
        /// Selecting a coupon here changes no totals; only the CouponFee text feeds the
        /// calculation.
        /// </summary>
        public CouponViewModel SelectedCoupon
        {
            get { return selectedCoupon; }
            set
            {
                selectedCoupon = value;
                OnPropertyChanged("SelectedCoupon");
            }
        }

        /// <summary>
        /// 支持修改手动减免输入框
        /// </summary>
        private bool isEnabledManualDerateItem = true;
        public bool IsEnabledManualDerateItem
        {
            get { return isEnabledManualDerateItem; }
            set
            {
                isEnabledManualDerateItem = value;
                OnPropertyChanged("IsEnabledManualDerateItem");
            }
        }
        
        /// <summary>
        /// 支持修改优惠券输入框
        /// </summary>
        private bool isEnabledCouponItem=true;

        public bool IsEnabledCouponItem
        {
            get { return isEnabledCouponItem; }
            set
            {
                isEnabledCouponItem = value;
                OnPropertyChanged("IsEnabledCouponItem");
            }
        }

        /// <summary>
        /// 支持修改全局折扣输入框
        /// </summary>
        private bool isEnabledDiscountGlobalItem=true;
        public bool IsEnabledDiscountGlobalItem
        {
            get { return isEnabledDiscountGlobalItem; }
            set
            {
                isEnabledDiscountGlobalItem = value;
                OnPropertyChanged("IsEnabledDiscountGlobalItem");
            }
        }

        /// <summary>
        /// 支持修改折扣方案选择器
        /// </summary>
        private bool isEnabledDiscountSchemeNameItem=true;
        public bool IsEnabledDiscountSchemeNameItem
        {
            get { return isEnabledDiscountSchemeNameItem; }
            set
            {
                isEnabledDiscountSchemeNameItem = value;
                OnPropertyChanged("IsEnabledDiscountSchemeNameItem");
            }
        }

        /// <summary>
        /// 支持修改实收金额输入框
        /// </summary>
        private bool isEnabledReceiptFeeItem=true;
        public bool IsEnabledReceiptFeeItem
        {
            get { return isEnabledReceiptFeeItem; }
            set
            {
                isEnabledReceiptFeeItem = value;
                OnPropertyChanged("IsEnabledReceiptFeeItem");
            }
        }

        /// <summary>
        /// 支持修改支付方式选择器
        /// </summary>
        private bool isEnabledPayMethodComboBox=true;
        public bool IsEnabledPayMethodComboBox
        {
            get { return isEnabledPayMethodComboBox; }
            set
            {
                isEnabledPayMethodComboBox = value;
                OnPropertyChanged("IsEnabledPayMethodComboBox");
            }
        }

        /// <summary>
        /// 支持修改宾客支付输入框
        /// </summary>
        private bool isEnabledGuestPay=true;
        public bool IsEnabledGuestPay
        {
            get { return isEnabledGuestPay; }
            set
            {
                isEnabledGuestPay = value;
                OnPropertyChanged("IsEnabledGuestPay");
            }
        }

        /// <summary>
        /// 是否支持清台
        /// </summary>
        public bool IsEnabledClearCheckout
        {
            // Evaluated on every read with no change notification, so a binding sees a new value
            // only when it re-reads. Needs a renewed table with a previous account plus the staff
            // permission checked through Session.
            get { return TableStatus == HouseTableStatus.Renew && LastAccountInfo != null && Session.ValidPermissions(StoreStaffPerValues.P00000021); }
        }

        /// <summary>
        /// 是否支持结账
        /// </summary>
        public bool IsEnabledCheckout
        {
            get { return Session.ValidPermissions(StoreStaffPerValues.P00000020); }
        }

        #region 退款账户信息

        /// <summary>
        /// 退款账户信息页面是否可见
        /// </summary>
        private Visibility lastAccountInfoViewButton = Visibility.Collapsed;

        public Visibility LastAccountInfoViewButton
        {
            get { return lastAccountInfoViewButton; }
            set
            {
                lastAccountInfoViewButton = value;
                OnPropertyChanged("LastAccountInfoViewButton");
            }
        }

        /// <summary>
        /// 收款信息页面是否可见
        /// </summary>
        private Visibility collContentVisibility = Visibility.Visible;

        /// <summary>
        /// Toggled together with RefundContentVisibility by the CheckoutReceiveAmounts setter:
        /// visible while that amount is zero or more, collapsed when it is negative.
        /// </summary>
        public Visibility CollContentVisibility
        {
            get { return collContentVisibility; }
            set
            {
                collContentVisibility = value;
                OnPropertyChanged("CollContentVisibility");
            }
        }

        /// <summary>
        /// 退款账户信息页面是否可见
        /// </summary>
        private Visibility refundContentVisibility = Visibility.Collapsed;

        public Visibility RefundContentVisibility
        {
            get { return refundContentVisibility; }
            set
            {
                refundContentVisibility = value;
                OnPropertyChanged("RefundContentVisibility");
            }
        }
        #endregion

        /// <summary>
        /// 已收账金额
        /// </summary>
        private ObservableCollection<AlreadyUsedPayMethod> receivedTotalFee;

        /// <summary>
        /// Full amounts tendered per pay code, which may exceed the bill; the
        /// CheckoutReceiveAmounts setter uses their sum to show change. Unlike its neighbours, this
        /// setter raises no change notification.
        /// </summary>
        public ObservableCollection<AlreadyUsedPayMethod> ReceivedTotalFee
        {
            get { return receivedTotalFee; }
            set
            {
                receivedTotalFee = value;
            }
        }

        /// <summary>
        /// 小票打印设置
        /// </summary>
        private bool printSmallTicket = true;
        public bool PrintSmallTicket
        {
            get { return printSmallTicket; }
            set
            {
                printSmallTicket = value;
                OnPropertyChanged("PrintSmallTicket");
            }
        }

        /// <summary>
        /// 付款方式授权码
        /// </summary>
        private string authCode;

        public string AuthCode
        {
            get { return authCode; }
            set
            {
                authCode = value;
                OnPropertyChanged("AuthCode");
            }
        }

        /// <summary>
        /// 宾客支付
        /// </summary>
        private string guestPayment;

        public string GuestPayment
        {
            get { return guestPayment; }
            set {
                // Empty, negative or unparseable text yields 0 or less and takes the removal
                // branch further down, which drops this pay method's entries and gives its applied
                // amount back to the outstanding figure.
                decimal currGuestPayment = GetNumberic(value);//宾客支付金额
                //退款状态不记录宾客支付
                if (!HasColl)
                {
                    // In refund mode the typed amount is discarded. Change notification is raised
                    // only in the else branch, so the text box is not told to refresh.
                    guestPayment = null;
                }
                else
                {
                    guestPayment = value;

                    if (currGuestPayment > 0)
                    {
                        //初始化集合
                        if (AlreadyUsedPayMethodList == null)
                        {
                            AlreadyUsedPayMethodList = new ObservableCollection<AlreadyUsedPayMethod>();
                        }

                        if (ReceivedTotalFee == null)
                        {
                            ReceivedTotalFee = new ObservableCollection<AlreadyUsedPayMethod>();
                        }

                        //未选择支付方式忽略操作
                        if (SelectedPayMethod == null)
                        {
                            // Without a pay method the amount cannot be keyed to a PayCode, so the
                            // text is dropped and neither list changes.
                            guestPayment = null;
                        }
                        else
                        {
                            //记录实收
                            if (ReceivedTotalFee.Any(x => x.PayCode == SelectedPayMethod.PayCode))//存在输入过相同支付方式
                            {
                                // The full tendered amount is kept, for example 100 cash against
                                // an 88 bill. It is recorded before the recalculations below so
                                // that the CheckoutReceiveAmounts setter already sees the new
                                // tendered total when it decides whether to show change.
                                AlreadyUsedPayMethod aupm = ReceivedTotalFee.Where(x => x.PayCode == SelectedPayMethod.PayCode).First();
                                aupm.TotalFee = currGuestPayment;//修改金额
                            }
                            else//第一次输入
                            {
                                ReceivedTotalFee.Add(new AlreadyUsedPayMethod()
                                {
                                    PayCode = SelectedPayMethod.PayCode,
                                    PayName = SelectedPayMethod.PayName,
                                    TotalFee = currGuestPayment
                                });
                            }

                            //重新计算应收
                            CheckoutReceiveAmounts = CalcWaitingTotalFee();
                            /***************记录付款方式和金额***************/
                            decimal usablePay = currGuestPayment;
                            //同一支付方式已计入的金额加回应收
                            if (AlreadyUsedPayMethodList.Any(x => x.PayCode == SelectedPayMethod.PayCode))
                            {
                                // CalcWaitingTotalFee still counts this method's earlier applied
                                // amount, so adding it back makes the new entry replace the old
                                // one instead of stacking. For example, on a bill of 88 where cash
                                // was first 100 (88 applied) and is then edited to 50: outstanding
                                // is 0 + 88 = 88, usable is 50, and the final recalculation leaves
                                // 38.
                                CheckoutReceiveAmounts += AlreadyUsedPayMethodList.Where(x => x.PayCode == SelectedPayMethod.PayCode).First().TotalFee;
                            }
                            //计算时宾客支付不能超过应收
                            if (CheckoutReceiveAmounts < currGuestPayment)//当应收减于付款时
                            {
                                // Caps the applied share at the outstanding amount. For example,
                                // 100 cash on an 88 bill applies 88, and the surplus of 12 stays
                                // only in ReceivedTotalFee, where it appears as change.
                                usablePay = CheckoutReceiveAmounts;
                            }

                            //创建或更新支付集合
                            if (AlreadyUsedPayMethodList.Any(x => x.PayCode == SelectedPayMethod.PayCode))//存在输入过相同支付方式
                            {
                                AlreadyUsedPayMethod aupm = AlreadyUsedPayMethodList.Where(x => x.PayCode == SelectedPayMethod.PayCode).First();
                                aupm.TotalFee = usablePay;//修改金额
                            }
                            else//第一次输入
                            {
                                // A first entry that would apply nothing, because the bill is
                                // already covered, is not added to the applied list, although its
                                // tendered amount was still recorded above.
                                if (usablePay > 0)
                                    AlreadyUsedPayMethodList.Add(new AlreadyUsedPayMethod()
                                    {
                                        PayCode = SelectedPayMethod.PayCode,
                                        PayName = SelectedPayMethod.PayName,
                                        TotalFee = usablePay
                                    });
                            }
                            //重新计算应收
                            CheckoutReceiveAmounts = CalcWaitingTotalFee();
                        }

                    }
                    else
                    {
                        //集合初始化
                        if (AlreadyUsedPayMethodList != null && ReceivedTotalFee != null && SelectedPayMethod!=null)
                        {
                            // Removes only the last ReceivedTotalFee entry for this pay code; the
                            // add-or-update path above keeps at most one entry per code.
                            for (int i = ReceivedTotalFee.Count - 1; i >= 0; i--)
                            {
                                if (ReceivedTotalFee[i].PayCode == SelectedPayMethod.PayCode)
                                {
                                    ReceivedTotalFee.RemoveAt(i);
                                    break;
                                }
                            }
                            //存在数据
                            if (AlreadyUsedPayMethodList.Any(x => x.PayCode == SelectedPayMethod.PayCode))//存在输入过相同支付方式
                            {
                                AlreadyUsedPayMethod aupm = AlreadyUsedPayMethodList.Where(x => x.PayCode == SelectedPayMethod.PayCode).First();
                                AlreadyUsedPayMethodList.Remove(aupm);
                                ReceivedTotalFee.Remove(aupm);
                                // The removed applied amount is returned to the outstanding figure
                                // directly rather than recomputed from RealTotalFee.
                                CheckoutReceiveAmounts += aupm.TotalFee;
                            }
                            else
                                CheckoutReceiveAmounts = CalcWaitingTotalFee();
                        }
                    }

                    // Raised only in collection mode, after the lists and CheckoutReceiveAmounts
                    // are updated, including when the text was cleared because no pay method was
                    // chosen.
                    OnPropertyChanged("GuestPayment");//修改宾客支付金额文本框显示值
                }
            }
        }

        /// <summary>
        /// 是否存在待收
        /// </summary>
        public bool HasColl
        {
            // Collection mode holds when the amount owed is zero or more. For a renewed table with
            // a previous account, the previous total is taken off: previous 120 and now 150 gives
            // 30 (collect), while now 100 gives -20 (refund). Evaluated on every read, so it
            // follows TotalFee, TableStatus and LastAccountInfo without notification.
            get
            {
                decimal offsetFee = TotalFee;
                //存在上次账单信息  补差金额---实际应付
                if (TableStatus == HouseTableStatus.Renew && LastAccountInfo != null)
                {
                    offsetFee = offsetFee - LastAccountInfo.TotalFee;
                }
                return offsetFee >= 0 ? true : false;
            }
        }

        /// <summary>
        /// The same difference HasColl tests, returned as a number. In refund mode the discount
        /// lookup negates it to get the amount owed back, so -20 becomes 20.
        /// </summary>
        public decimal TotalOffset
        {
            get
            {
                decimal offsetFee = TotalFee;
                //存在上次账单信息  补差金额---实际应付
                if (TableStatus == HouseTableStatus.Renew && LastAccountInfo != null)
                {
                    offsetFee = offsetFee - LastAccountInfo.TotalFee;
                }
                return offsetFee;
            }
        }

        /// <summary>
        /// 应收---退显示
        /// </summary>
        private string checkoutReceiveType = "应收金额：";
        public string CheckoutReceiveType
        {
            get { return checkoutReceiveType; }
            set
            {
                checkoutReceiveType = value;
                OnPropertyChanged("CheckoutReceiveType");
            }
        }

        /// <summary>
        /// 应实收
        /// </summary>
        private decimal checkoutReceiveAmounts;

        public decimal CheckoutReceiveAmounts
        {
            get { return checkoutReceiveAmounts; }
            set
            {
                checkoutReceiveAmounts = value;
                // A negative value means money is owed back. The refund panel replaces the
                // collection panel, every discount, write-off, coupon, receipt, pay-method and
                // guest-payment input is disabled, and WaitingCollFee shows the absolute value, so
                // -45 shows 应退 45. Nothing in the other branch re-enables those inputs.
                if (checkoutReceiveAmounts < 0)
                {
                    CollContentVisibility = Visibility.Collapsed;
                    RefundContentVisibility = Visibility.Visible;
                    //应收文本显示应退
                    CheckoutReceiveType = "应退金额：";
                    //禁用抹零输入框
                    IsEnabledManualDerateItem = false;
                    //禁用优惠券输入框
                    IsEnabledCouponItem = false;
                    //禁用折扣输入框
                    IsEnabledDiscountGlobalItem = false;
                    //禁用折扣类型框
                    IsEnabledDiscountSchemeNameItem = false;//禁止切换方案
                                                            //禁用实收金额输入框
                    IsEnabledReceiptFeeItem = false;
                    //禁用付款方式选择器
                    IsEnabledPayMethodComboBox = false;
                    //禁用宾客支付
                    IsEnabledGuestPay = false;
                    //修改待收文本为应退
                    WaitingCollText = "应退:";
                    //应退金额
                    WaitingCollFee = Math.Abs(checkoutReceiveAmounts);
                }
                else
                {
                    // The outstanding amount is shown first. If the tendered total exceeds
                    // RealTotalFee, the label changes to 找零 and the amount is replaced by the
                    // surplus; tendered 100 against 88 shows 12.
                    CollContentVisibility = Visibility.Visible;
                    RefundContentVisibility = Visibility.Collapsed;

                    //修改待收文本为待收
                    WaitingCollText = "待收:";
                    //待收金额
                    WaitingCollFee = checkoutReceiveAmounts;

                    //修改应收文本为应收
                    CheckoutReceiveType = "应收金额：";

                    //待收金额---付款方式大于应收时，作为找零
                    if (ReceivedTotalFee != null && ReceivedTotalFee.Sum(x => x.TotalFee) > RealTotalFee)
                    {
                        //修改待收文本为找零
                        WaitingCollText = "找零:";
                        //修改待收金额文本为 实收 - 应收
                        WaitingCollFee = ReceivedTotalFee.Sum(x => x.TotalFee) - RealTotalFee;
                    }
                }
                OnPropertyChanged("CheckoutReceiveAmounts");
            }
        }

        /// <summary>
        /// 手动折扣减免
        /// </summary>
        private decimal derateFee;

        /// <summary>
        /// Holds manual plus automatic write-off, for example manual 2 with AutoDerate 0.35 gives
        /// 2.35. CalaRealTotalFee reads ManualDerate and AutoDerate directly, so this sum is never
        /// subtracted itself; the setter serves as the trigger that recalculates, and only in
        /// collection mode.
        /// </summary>
        public decimal DerateFee
        {
            get { return derateFee; }
            set
            {
                derateFee = value;
                if (HasColl)
                {
                    RealTotalFee = CalaRealTotalFee();
                    CheckoutReceiveAmounts = CalcWaitingTotalFee();
                }
                OnPropertyChanged("DerateFee");
            }
        }

        /// <summary>
        /// 座位费/优惠券折扣
        /// </summary>
        private decimal otherDiscount;

        /// <summary>
        /// Recalculates with no HasColl check. In refund mode CalaRealTotalFee and
        /// CalcWaitingTotalFee both return 0, so this sets RealTotalFee and CheckoutReceiveAmounts
        /// to 0.
        /// </summary>
        public decimal OtherDiscount
        {
            get { return otherDiscount; }
            set
            {
                otherDiscount = value;
                RealTotalFee = CalaRealTotalFee();
                CheckoutReceiveAmounts = CalcWaitingTotalFee();
                OnPropertyChanged("OtherDiscount");
            }
        }

        /// <summary>
        /// 计算得到的通用折扣金额
        /// </summary>
        private decimal discountFee;
        /// <summary>
        /// This setter is where the rounding rule gets applied. CalaRealTotalFee gives the amount
        /// after the current AutoDerate; SysAccountCalc rounds it and resets AutoDerate, whose
        /// setter recalculates through DerateFee before the rounded value is stored here. With
        /// Round, 100 - 12.35 = 87.65 becomes 88 with AutoDerate -0.35; with Floor it becomes 87
        /// with AutoDerate 0.65. Later ManualDerate or coupon changes recalculate without rounding
        /// again.
        /// </summary>
        public decimal DiscountFee
        {
            get { return discountFee; }
            set
            {
                discountFee = value;
                RealTotalFee = CalaRealTotalFee();
                RealTotalFee = SysAccountCalc(RealTotalFee);
                CheckoutReceiveAmounts = CalcWaitingTotalFee();
                OnPropertyChanged("DiscountFee");
            }
        }

        /// <summary>
        /// 折扣方案描述信息
        /// </summary>
        private string discountTypeDesc;
        public string DiscountTypeDesc
        {
            get { return discountTypeDesc; }
            set
            {
                discountTypeDesc = value;
                OnPropertyChanged("DiscountTypeDesc");
            }
        }

        /// <summary>
        /// 实收
        /// </summary>
        public string ReceiptFee
        {
            get { return receiptFee; }
            set {
                decimal currGuestPayment = GetNumberic(value);//宾客支付金额
                // Negative input is stored as null. Any other text, including non-numeric text
                // that parses to 0, is kept as typed. Setting it recalculates nothing.
                if (currGuestPayment < 0)
                    receiptFee = null;
                else
                    receiptFee = value;
                
                OnPropertyChanged("ReceiptFee");
            }
        }

        /// <summary>
        /// 实时计算
        /// </summary>
        private string receiptFee;

        /// <summary>
        /// 手动抹零
        /// </summary>
        private string manualDerate;
        public string ManualDerate
        {
            get { return manualDerate; }
            set
            {
                manualDerate = value;
                // The text is kept as typed; GetNumberic turns empty or unparseable text into 0.
                // Routing through DerateFee is what recalculates the bill.
                DerateFee = GetNumberic(manualDerate) + AutoDerate;
                OnPropertyChanged("ManualDerate");
            }
        }

        /// <summary>
        /// 自动抹零金额
        /// </summary>
        private decimal autoDerate;
        /// <summary>
        /// Written by SysAccountCalc as the gap between the amount before rounding and the rounded
        /// amount, so it is negative when rounding goes up. Reset to 0 when the rate or scheme is
        /// cleared in collection mode.
        /// </summary>
        public decimal AutoDerate
        {
            get { return autoDerate; }
            set
            {
                autoDerate = value;
                DerateFee = GetNumberic(ManualDerate) + autoDerate;
                OnPropertyChanged("AutoDerate");
            }
        }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        private string couponFee;
        public string CouponFee
        {
            get { return couponFee; }
            set {
                couponFee = value;
                decimal fee = GetNumberic(couponFee);
                // The text is discarded when there is nothing to collect, or when the amount
                // exceeds CheckoutReceiveAmounts, which at this point still reflects any previous
                // coupon; with 20 outstanding, 30 is rejected. The parsed amount still goes to
                // OtherDiscount, but the recalculation reads the now-null field, so a rejected
                // coupon subtracts nothing.
                if (!HasColl || fee > CheckoutReceiveAmounts)
                    couponFee = null;
                OtherDiscount = fee;
                OnPropertyChanged("CouponFee");
            }
        }

        /// <summary>
        /// 待收---找零文本
        /// </summary>
        private string waitingCollText = "待收:";
        public string WaitingCollText
        {
            get { return waitingCollText; }
            set
            {
                waitingCollText = value;
                OnPropertyChanged("WaitingCollText");
            }
        }

        /// <summary>
        /// 待收---找零金额
        /// </summary>
        private decimal waitingCollFee;
        public decimal WaitingCollFee
        {
            get { return waitingCollFee; }
            set
            {
                waitingCollFee = value;
                OnPropertyChanged("WaitingCollFee");
            }
        }

        /// <summary>
        /// 上次账单信息
        /// </summary>
        public AccountResponseDto LastAccountInfo { get; set; }

        /// <summary>
        /// 上次账单详情信息
        /// </summary>
        public List<AccountDetailResponseDto> LastAccountDetails { get; set; }

        private CheckoutMemberResponseDto checkoutMemberInfo;

        /// <summary>
        /// 结账选中的会员
        /// </summary>
        public CheckoutMemberResponseDto CheckoutMemberInfo
        {
            get { return checkoutMemberInfo; }
            set
            {
                checkoutMemberInfo = value;
                OnPropertyChanged("CheckoutMemberInfo");
            }
        }

        /// <summary>
        /// 会员支付密码（选择会员时已验证）
        /// </summary>
        public string PayPassword { get; set; }

        /// <summary>
        /// 上次挂账结算信息
        /// </summary>
        public CheckoutOnCreditResponseDto LastCheckoutOnCreditInfo { get; set; }

        /// <summary>
        /// 最低消费
        /// </summary>
        public DinnerMinConsumeResponseDto DinnerMinConsumeResponse { get; set; }

        #region 结账账户信息
        private ObservableCollection<DinnerRefundMethod> refundAccountDetails;

        /// <summary>
        /// 退款账户集合
        /// </summary>
        public ObservableCollection<DinnerRefundMethod> RefundAccountDetails
        {
            get { return refundAccountDetails; }
            set
            {
                refundAccountDetails = value;
                OnPropertyChanged("RefundAccountDetails");
            }
        }
        #endregion
        #endregion

        #region 计算逻辑
        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="value"></param>
        public decimal GetNumberic(string value)
        {
            // Returns 0 for null, empty, or text that decimal.TryParse rejects under the current
            // culture, because TryParse leaves 0 in its out value on failure. "12.5" gives 12.5
            // and "-3" gives -3, so callers check the sign themselves.
            if (string.IsNullOrEmpty(value))
                return 0;
            else
            {
                decimal temp;
                decimal.TryParse(value, out temp);
                return temp;
            }
        }

        private decimal GetNumberic(string value, out string replaceResult)
        {
            // Like the public overload, but the text first passes through
            // Tools.Util.ReplaceTowNumber and the processed text is handed back. If the processed
            // text is empty, it returns 0 with an empty result.
            value = Tools.Util.ReplaceTowNumber(value);
            if (string.IsNullOrEmpty(value))
            {
                replaceResult = "";
                return 0;
            }
            else
            {
                decimal temp;
                if (!decimal.TryParse(value, out temp))
                {
                    replaceResult = "";
                }
                replaceResult = value;
                return temp;
            }
        }

        /// <summary>
        /// 计算当前应收
        /// </summary>
        /// <returns></returns>
        private decimal CalcWaitingTotalFee()
        {
            //默认0
            decimal waitingCollFee = 0;
            // In refund mode returns 0. Otherwise returns RealTotalFee minus applied payments,
            // floored at 0; for example 88 with 50 applied gives 38.
            if (!HasColl)//退款状态应收为0
                return 0;
            //应实收---真实账单金额-付款方式金额总和(作为应实收)
            waitingCollFee = RealTotalFee;
            //存在已输入值
            if (AlreadyUsedPayMethodList != null)
                waitingCollFee -= AlreadyUsedPayMethodList.Sum(x => x.TotalFee);
            //小于0当作0处理
            if (waitingCollFee < 0)
                waitingCollFee = 0;
            return waitingCollFee;
        }

        /// <summary>
        /// 计算真实账单金额
        /// </summary>
        /// <returns></returns>
        private decimal CalaRealTotalFee()
        {
            //默认0
            decimal realFee = 0;
            // Returns 0 in refund mode. Otherwise it starts from TotalFee, or for a renewed table
            // from the increase over the previous total, which is non-negative here, so Math.Abs
            // leaves it unchanged. It then subtracts manual write-off, AutoDerate, a positive
            // coupon amount and DiscountFee. Example: previous 120, now 150, manual 2, coupon 5,
            // discount 3 gives 30 - 2 - 0 - 5 - 3 = 20. The result is not floored.
            if (!HasColl)//退款状态返回0
            {
                return 0;
            }

            //账单金额
            realFee = TotalFee;
            //存在补差
            if (TableStatus == HouseTableStatus.Renew && LastAccountInfo != null)
            {
                realFee = Math.Abs(TotalFee - LastAccountInfo.TotalFee);
            }
            //扣除手动折扣
            realFee = realFee - GetNumberic(ManualDerate);
            //扣除自动折扣
            realFee = realFee - AutoDerate;
            //扣除其他折扣
            decimal otherDiscount = GetNumberic(couponFee);
            // The coupon amount comes from the couponFee field rather than OtherDiscount, so text
            // cleared by the CouponFee setter counts as 0, and zero or negative coupons are
            // ignored.
            if (otherDiscount > 0)
                realFee = realFee - otherDiscount;

            realFee = realFee - DiscountFee;
            return realFee;
        }

        /// <summary>
        /// Incremented on each CalcDiscount call, including the early return. A lookup applies its
        /// result only if its captured number is still current, so the latest request wins even
        /// when replies arrive out of order.
        /// </summary>
        private int discountCalcVersion;

        /// <summary>
        /// 折扣计算  折扣方案ID和折扣率，只能传入其中一个
        /// </summary>
        private void CalcDiscount()
        {
            int version = ++discountCalcVersion;
            // Captured before the task starts so the background thread can hand its result back
            // through Application.Current's dispatcher.
            System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
            // With neither a rate nor a real scheme there is nothing to look up. Zeroing
            // DiscountFee recalculates the bill, and the version bump above discards any lookup
            // still in flight.
            if (string.IsNullOrEmpty(DiscountGlobalRate) && (SelectedDiscountScheme == null || SelectedDiscountScheme.DiscountId == ""))
            {
                DiscountFee = 0;
                return;
            }
            // The discount lookup runs on a background task so the service call does not block the
            // window. Its results are assigned to bound properties on the UI thread, after the
            // setter that triggered it has already returned; results of superseded lookups are dropped.
            StoreManagerService storeMgrService = new StoreManagerService();
            // Created and started explicitly, so it runs on the default scheduler's thread pool.
            // DiscountGlobalRate and SelectedDiscountScheme are read when the task runs, not when
            // CalcDiscount was called.
            Task task = new Task(() =>
            {
                try
                {
                    StoreDiscountInfoRequestDto request = new StoreDiscountInfoRequestDto()
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        BillNo = BillNo
                    };

                    // A rate takes precedence over a scheme, and the two setters keep at most one
                    // of them active. The typed rate is converted by Tools.Util.DiscountToRate
                    // before it is sent.
                    if (!string.IsNullOrEmpty(DiscountGlobalRate))
                    {
                        request.Rate = Tools.Util.DiscountToRate(GetNumberic(DiscountGlobalRate));
                    }
                    else if (SelectedDiscountScheme != null && SelectedDiscountScheme.DiscountId != "")
                    {
                        request.DiscountId = SelectedDiscountScheme.DiscountId;
                    }

                    // A blocking service call on the background thread; an exception it throws is
                    // caught below and logged, leaving the current discount unchanged.
                    StoreDiscountInfoResponseDto disInfo = storeMgrService.GetDiscountInfo(request);

                    // Invoked synchronously on the UI thread because the result is written to
                    // bound properties whose setters cascade through other bound properties.
                    dispatcher.Invoke(new Action(() =>
                    {
                    // A newer CalcDiscount call has superseded this one, so this result is
                    // dropped.
                    if (version != discountCalcVersion)
                        return;

                    // A reply with Status false changes nothing.
                    if (disInfo.Status)
                    {
                        if (!string.IsNullOrEmpty(DiscountGlobalRate))
                        {
                            //存在补差订单存在整单折扣计算补差折扣
                            if (TableStatus == HouseTableStatus.Renew && LastAccountInfo!=null && LastAccountInfo.DiscountType == DiscountType.GlobalDiscount)
                            {

                                // For a renewed table whose previous account used a global
                                // discount, only the increase in discount applies to the top-up;
                                // for example, 15 now against 10 already given leaves 5.
                                disInfo.DiscountAmounts = disInfo.DiscountAmounts - LastAccountInfo.DiscountFee;
                            }
                        }
                        else if(SelectedDiscountScheme != null && SelectedDiscountScheme.DiscountId!="")
                        {
                            //存在补差  存在单品折扣计算补差折扣
                            if (TableStatus == HouseTableStatus.Renew && LastAccountInfo!=null && LastAccountInfo.DiscountType == DiscountType.DiscountScheme)
                            {
                                // The same rule for scheme discounts: the previous account's
                                // DiscountFee is subtracted only when it also used a scheme.
                                disInfo.DiscountAmounts = disInfo.DiscountAmounts - LastAccountInfo.DiscountFee;
                            }
                        }

                        #region 折扣结果：退款时计算应退金额，结账时设置优惠金额
                        // Refund mode: the amount owed back is -TotalOffset capped at what was
                        // actually paid last time, then adjusted for discounts. Example: previous
                        // total 200 with 180 paid, now 150; 50 < 180, so payValue is 50. That is
                        // not the full payment, so 50 minus a returned-item discount of 5 gives
                        // 45.
                        if (!HasColl)//退款状态
                        {
                            decimal payValue = 0.00M;//根据判断逻辑计算实际应退金额
                            if ((TotalOffset * -1) < LastAccountInfo.ActualPayAmount)//当未优惠应实退小于实际支付时
                            {
                                payValue = TotalOffset * -1;//应退金额为可退金额
                            }
                            else
                            {
                                payValue = LastAccountInfo.ActualPayAmount;//应退金额为实际支付金额
                            }

                            if (payValue > LastAccountInfo.ActualPayAmount)
                            {
                                payValue = LastAccountInfo.ActualPayAmount;
                            }

                            // Returning the whole previous payment uses a different adjustment. If
                            // the returned-item discount is below the previous discount, it is
                            // removed and the current discount added back; otherwise
                            // CanDiscountAmounts minus DiscountAmounts is deducted.
                            if (payValue == LastAccountInfo.ActualPayAmount)
                            {
                                if (disInfo.RetreatFoodDiscountAmounts < LastAccountInfo.DiscountFee)
                                {
                                    payValue = payValue - disInfo.RetreatFoodDiscountAmounts;
                                    payValue = payValue + disInfo.DiscountAmounts;//防止退单没有折扣时折扣累加修复折扣
                                }
                                else
                                {
                                    payValue = payValue - (disInfo.CanDiscountAmounts - disInfo.DiscountAmounts);
                                }

                            }
                            else
                            {
                                payValue = payValue - disInfo.RetreatFoodDiscountAmounts;
                            }

                            // The negative assignment to CheckoutReceiveAmounts in this class: its
                            // setter switches to the refund panel and disables the inputs, while
                            // RealTotalFee holds the positive refund figure, 45 in the example
                            // above.
                            CheckoutReceiveAmounts = payValue * -1;
                            RealTotalFee = Math.Abs(CheckoutReceiveAmounts);
                            // With exactly one refund account, the whole refund is written to it
                            // as two-decimal text such as "45.00". With none or several, no
                            // account amount is written.
                            if (RefundAccountDetails!=null && RefundAccountDetails.Count == 1)
                            {
                                RefundAccountDetails.First().RefundFee = RealTotalFee.ToString("F2");
                            }
                        }
                        else
                        {
                            // Collection mode: the DiscountFee setter recalculates RealTotalFee,
                            // applies the rounding rule and updates the outstanding amount.
                            this.DiscountFee = disInfo.DiscountAmounts;
                        }
                        #endregion

                    }
                    }));

                }
                catch (Exception ex)
                {
                    // Logged and otherwise absorbed; nothing on screen changes.
                    LogHelper.Error("正餐计算折扣异常：", ex);
                }
            });
            task.Start();
        }

        /// <summary>
        /// 待收补零规则
        /// </summary>
        public decimal SysAccountCalc(decimal totalFee)
        {
            // In refund mode, or for amounts of zero or less, the value is returned unchanged and
            // AutoDerate is not touched.
            if (HasColl)
            {
                if (totalFee > 0)
                {
                    // Every caller passes an amount that already has the current AutoDerate taken
                    // off, so it is added back and the write-off worked out again from the whole.
                    totalFee = totalFee + AutoDerate;
                    //将减免后的总金额重新赋值，改变应收金额，生成自动抹零
                    decimal retValue = 0.00M;
                    // Default keeps the amount, so AutoDerate becomes 0. Round uses AwayFromZero,
                    // so 86.5 becomes 87 rather than the 86 banker's rounding would give. Ceiling
                    // and Floor go to the next whole unit up or down.
                    switch (SystemAccountCalcMethod)
                    {
                        case SystemAccountCalcMethod.Default:
                            retValue = totalFee;
                            break;
                        case SystemAccountCalcMethod.Round:
                            retValue = Math.Round(totalFee, MidpointRounding.AwayFromZero);
                            break;
                        case SystemAccountCalcMethod.Ceiling:
                            retValue = Math.Ceiling(totalFee);
                            break;
                        case SystemAccountCalcMethod.Floor:
                            retValue = Math.Floor(totalFee);
                            break;
                    }

                    //根据抹零规则，重新计算实际减免金额
                    AutoDerate = totalFee - retValue;
                    //获取抹零后数值
                    totalFee = retValue;
                }

                return totalFee;
            }
            return totalFee;
        }
        #endregion
    }

    /// <summary>
    /// 已使用支付方式
    /// </summary>
    public class AlreadyUsedPayMethod : ViewModelBase
    {
        /// <summary>
        /// 支付标识
        /// </summary>
        private string payCode;

        /// <summary>
        /// The key GuestPayment matches on in both ReceivedTotalFee and AlreadyUsedPayMethodList.
        /// Those paths keep at most one entry per code in each list.
        /// </summary>
        public string PayCode
        {
            get { return payCode; }
            set
            {
                payCode = value;
                OnPropertyChanged("PayCode");
            }
        }

        /// <summary>
        /// 支付名称
        /// </summary>
        private string payName;

        public string PayName
        {
            get { return payName; }
            set
            {
                payName = value;
                OnPropertyChanged("PayName");
            }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        private decimal totalFee;

        /// <summary>
        /// In ReceivedTotalFee this is the amount tendered; in AlreadyUsedPayMethodList it is the
        /// share applied to the bill. Notifying lets a list row update in place when GuestPayment
        /// edits an existing entry.
        /// </summary>
        public decimal TotalFee
        {
            get { return totalFee; }
            set
            {
                totalFee = value;
                OnPropertyChanged("TotalFee");
            }
        }
    }

    /// <summary>
    /// 优惠券
    /// </summary>
    public class CouponViewModel:ViewModelBase
    {
        /// <summary>
        /// 编号
        /// </summary>
        private CouponType code;
        /// <summary>
        /// Typed as CouponType. The checkout totals do not read it; only CouponFee affects them.
        /// </summary>
        public CouponType Code
        {
            get { return code; }
            set
            {
                code = value;
                OnPropertyChanged("Code");
            }
        }


        /// <summary>
        /// 名称
        /// </summary>
        private string name;
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }
    }

    /// <summary>
    /// 结账会员信息
    /// </summary>
    public class CheckoutMemberViewModel
    {
        /// <summary>
        /// 会员卡内码
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public long Inegral { get; set; }

        /// <summary>
        /// Like the other members of this class, a plain auto-property with no change notification,
        /// so later changes are not pushed to bindings.
        /// </summary>
        public string GradeName { get; set; }
    }

    /// <summary>
    /// A plain data holder for a credit account with no change notification. OnCreditBalance and
    /// OnCreditLimit are nullable, so an absent figure is distinct from zero.
    /// </summary>
    public class CheckoutOnCreditViewModel
    {
        /// <summary>
        /// 档案ID
        /// </summary>
        public string ArchivesId { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }


        /// <summary>
        /// 签单联系人
        /// </summary>
        public string Contacts { get; set; }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string ContactNumber { get; set; }

        /// <summary>
        /// 挂账可用余额
        /// </summary>
        public decimal? OnCreditBalance { get; set; }


        /// <summary>
        /// 挂账账户额度
        /// </summary>
        public decimal? OnCreditLimit { get; set; }
    }

    /// <summary>
    /// 结账退款账户
    /// </summary>
    public class DinnerRefundMethod : ViewModelBase
    {
        /// <summary>
        /// 支付标签  现金 CASH 挂账 CREDIT 等
        /// </summary>
        public string PayTags { get; set; }

        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayName { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal TotalFee { get; set; }
        
        /// <summary>
        /// 退款金额
        /// </summary>
        private string refundFee;
        /// <summary>
        /// Held as text. CalcDiscount fills it as two-decimal text when there is exactly one refund
        /// account. Unlike TotalFee and PayTags above, it raises change notification, so only this
        /// member updates bindings live.
        /// </summary>
        public string RefundFee
        {
            get { return refundFee; }
            set
            {
                refundFee = value;
                OnPropertyChanged("RefundFee");
            }
        }
    }
}
