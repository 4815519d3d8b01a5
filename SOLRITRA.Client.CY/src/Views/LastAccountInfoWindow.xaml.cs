/*
 * Shows the previous settlement in a window. The constructor stores the account and its payment
 * detail lines in a view model. It then starts a Task that builds three label/value collections
 * off the UI thread: bill facts, discounts and payments. Each amount becomes a line only when it
 * is positive. Once the collections are filled, Dispatcher.Invoke assigns the view model as
 * DataContext on the UI thread. The window therefore opens empty and is populated when the task
 * finishes.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// LastAccountInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LastAccountInfoWindow : Window
    {
        public LastAccountInfoWindow(AccountResponseDto lastAccountInfo, List<AccountDetailResponseDto> lastAccountDetails)
        {
            InitializeComponent();
            LasatAccountInfoViewModel vm = new LasatAccountInfoViewModel()
            {
                LastAccountInfo = lastAccountInfo,
                LastAccountDetails= lastAccountDetails
            };
            // All collections are filled before DataContext is set, so the bindings see finished
            // lists.
            var task = new Task(() =>
            {
                // When no account is given, BillInfos and DiscountInfos stay null, and
                // PaymentInfos exists only if detail lines are supplied.
                if (vm.LastAccountInfo != null)
                {
                    vm.ActualPayAmount = vm.LastAccountInfo.ActualPayAmount;
                    vm.BillInfos = new System.Collections.ObjectModel.ObservableCollection<KeyValueOptionDto<string, object>>();
                    if (vm.LastAccountInfo.TotalFee > 0)
                    {
                        // Amounts are formatted with "F2", two decimal places, so 88.5 is shown as
                        // "88.50".
                        vm.BillInfos.Add(new KeyValueOptionDto<string, object>("订单金额", vm.LastAccountInfo.TotalFee.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.Free == DefaultBoolean.True)
                    {
                        vm.BillInfos.Add(new KeyValueOptionDto<string, object>("免单", "是"));
                    }
                    vm.BillInfos.Add(new KeyValueOptionDto<string, object>("实付金额", vm.LastAccountInfo.ActualPayAmount.ToString("F2")));
                    if (vm.LastAccountInfo.ReceiptFee > 0)
                    {
                        vm.BillInfos.Add(new KeyValueOptionDto<string, object>("发票金额", vm.LastAccountInfo.ReceiptFee.ToString("F2")));
                    }
                    // Membership lines depend on CardId being non-empty, but the value shown is
                    // MemberCode.
                    if (!string.IsNullOrEmpty(vm.LastAccountInfo.CardId))
                    {
                        vm.BillInfos.Add(new KeyValueOptionDto<string, object>("会员卡号", vm.LastAccountInfo.MemberCode));
                        vm.BillInfos.Add(new KeyValueOptionDto<string, object>("会员名称", vm.LastAccountInfo.MemberName));
                    }
                    if (!string.IsNullOrEmpty(vm.LastAccountInfo.GZArchivesId))
                    {
                        vm.BillInfos.Add(new KeyValueOptionDto<string, object>("挂账单位", vm.LastAccountInfo.GZCompanyName));
                    }

                    vm.DiscountInfos = new System.Collections.ObjectModel.ObservableCollection<KeyValueOptionDto<string, object>>();
                    if (vm.LastAccountInfo.DiscountFee > 0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("折扣优惠", vm.LastAccountInfo.DiscountFee.ToString("F2")));
                    }
                    // A rate of 10 is shown as "无折扣" and a rate of 0 or less adds no line; any
                    // other positive rate goes through Tools.Util.RateToDiscount and gets "折"
                    // appended.
                    if (vm.LastAccountInfo.DiscountRate > 0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("折扣", vm.LastAccountInfo.DiscountRate == 10 ? "无折扣" : Tools.Util.RateToDiscount(vm.LastAccountInfo.DiscountRate).ToString("F2") + "折"));
                    }
                    if (!string.IsNullOrEmpty(vm.LastAccountInfo.SchemeName))
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("折扣方案", vm.LastAccountInfo.SchemeName));
                    }
                    if (vm.LastAccountInfo.CouponFee > 0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("代金券", vm.LastAccountInfo.CouponFee.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.ManualDerate > 0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("免收金额", vm.LastAccountInfo.ManualDerate.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.AutoDerate > 0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("冲调金额", vm.LastAccountInfo.AutoDerate.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.PointPay > 0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("积分抵扣", vm.LastAccountInfo.PointPay.ToString("F2")));
                    }
                    if(vm.LastAccountInfo.MktConsumeDeratePay>0)
                    {
                        vm.DiscountInfos.Add(new KeyValueOptionDto<string, object>("消费满减", vm.LastAccountInfo.MktConsumeDeratePay.ToString("F2")));
                    }
                    vm.PaymentInfos = new System.Collections.ObjectModel.ObservableCollection<KeyValueOptionDto<string, object>>();
                    if (vm.LastAccountInfo.WeChatPay > 0)
                    {
                        vm.PaymentInfos.Add(new KeyValueOptionDto<string, object>("微信支付", vm.LastAccountInfo.WeChatPay.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.Alipay > 0)
                    {
                        vm.PaymentInfos.Add(new KeyValueOptionDto<string, object>("支付宝", vm.LastAccountInfo.Alipay.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.GZJE > 0)
                    {
                        vm.PaymentInfos.Add(new KeyValueOptionDto<string, object>("挂账金额", vm.LastAccountInfo.GZJE.ToString("F2")));
                    }
                    if (vm.LastAccountInfo.MemberPay > 0)
                    {
                        vm.PaymentInfos.Add(new KeyValueOptionDto<string, object>("会员支付", vm.LastAccountInfo.MemberPay.ToString("F2")));
                    }
                }
                // Detail lines are appended after the fixed payment lines, in list order, with
                // each line's PayName as its label. Lines with a zero or negative total are
                // skipped.
                if (lastAccountDetails!=null)
                {
                    // Needed when LastAccountInfo was null, because the collection is only created
                    // inside that branch.
                    if (vm.PaymentInfos == null)
                    {
                        vm.PaymentInfos = new System.Collections.ObjectModel.ObservableCollection<KeyValueOptionDto<string, object>>();
                    }
                    foreach (var item in lastAccountDetails)
                    {
                        if(item.TotalFee>0)
                        vm.PaymentInfos.Add(new KeyValueOptionDto<string, object>(item.PayName, item.TotalFee.ToString("F2")));
                    }
                }
                // DataContext belongs to the window and can only be set on its UI thread, so the
                // assignment is marshalled back through the Dispatcher.
                Dispatcher.Invoke(()=> {
                    this.DataContext = vm;
                });
            });
            task.Start();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
