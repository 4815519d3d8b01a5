using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Request.Order;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// Fast-food counter: settling by cash, scanned code and QR, refunds, the history, summaries and printing.
    /// </summary>
    public class CounterTests : ServerTests
    {
        private readonly OrderManagerService orders = new OrderManagerService();
        private readonly OrderHistoryService history = new OrderHistoryService();

        public CounterTests(ServerFixture fixture) : base(fixture)
        {
        }

        /// <summary>
        /// Every order here charges 42 with 2 taken off, so 40 is due; each test adds to these two
        /// lines as it needs.
        /// </summary>
        private FastUnifyOrderRequest100Dto Order(PayMethod100 payMethod, TradeType tradeType)
        {
            var table = new TableService().GetFastDefaultTable(Signed(new StoreFastDefaultTableRequestDto()));
            return Signed(new FastUnifyOrderRequest100Dto
            {
                BusinessModel = BusinessModel.FastFood,
                StaffCode = StaffCode,
                TableCode = table.TableCode,
                PayMethod100 = payMethod,
                TradeType = tradeType,
                TotalFee = 42,
                DerateFee = 2,
                Details = new List<UnifyOrderDetailSingle100Dto> { Line("D001", 2), Line("D005", 1) }
            });
        }

        /// <summary>
        /// Fails unless the staff's fast-food history holds exactly one bill, so each test must
        /// leave only the bill it made.
        /// </summary>
        private DataRow OnlyBill()
        {
            var bills = history.BillSummaryByStaff(Signed(new StoreBillSummaryByStaffRequestDto { StaffCode = StaffCode, BusinessModel = BusinessModel.FastFood, PageIndex = 1, PageSize = 10 })).Bills;
            return Assert.Single(bills.Rows.Cast<DataRow>());
        }

        [Fact]
        public void CounterSettlesByCashAndTheBillShowsInTheStaffSummaryAndDetail()
        {
            var table = new TableService().GetFastDefaultTable(Signed(new StoreFastDefaultTableRequestDto()));
            Assert.Equal("快餐台", table.TableName);
            var methods = new StoreManagerService().GetPayMethodList(Signed(new StorePayMethodListRequestDto { Disabled = DefaultBoolean.False }));
            Assert.Equal(new[] { "001", "card" }, methods.Data.Select(m => m.PayCode));
            var order = Order(PayMethod100.Custom, TradeType.NATIVE);
            order.Details.Add(new UnifyOrderDetailSingle100Dto
            {
                ItemCode = "CB01",
                ItemName = "炒饭可乐套餐",
                DetailType = DetailType.Combo,
                Number = 1,
                Price = 22,
                TotalFee = 22,
                UseTabBillDetailCombos = new List<UseTabBillDetailComboSingle100Dto>
                {
                    new UseTabBillDetailComboSingle100Dto { ComboCode = "CB01", DishCode = "D001", DishName = "扬州炒饭", StructNumber = 1 },
                    new UseTabBillDetailComboSingle100Dto { ComboCode = "CB01", DishCode = "D005", DishName = "可乐", StructNumber = 1 }
                }
            });
            // Cash over what is due is accepted. The 65 paid is kept whole on the pay line and in
            // the summary, not cut to the amount due.
            order.CustomPayMethods = new List<CustomPayMethodDto> { new CustomPayMethodDto { PayCode = "001", PayName = "现金", TotalFee = 65 } };
            var settled = orders.FastUnifyOrder100(order);
            Assert.True(settled.Status);
            // 42 + 22 for the combo - 2 off = 62 due.
            Assert.Equal(62m, settled.TotalFee);
            // The same order paid with 60, which is under the 62 due, must be refused.
            order.CustomPayMethods[0].TotalFee = 60;
            Assert.False(orders.FastUnifyOrder100(order).Status);

            var summary = history.BillSummaryByStaff(Signed(new StoreBillSummaryByStaffRequestDto { StaffCode = StaffCode, PageIndex = 1, PageSize = 10 }));
            Assert.True(summary.Status);
            Assert.Equal(1, summary.TotalNumber);
            // The cash total is the 65 handed over, not the 62 due.
            Assert.Equal(65m, System.Convert.ToDecimal(summary.Summary.Single(s => s.Key == "现金").Value));
            var row = summary.Bills.Rows[0];
            Assert.Equal("KC", row["TableCode"]);
            // The bill's total is the 64 ordered, before the 2 off.
            Assert.Equal(64m, System.Convert.ToDecimal(row["TotalFee"], CultureInfo.InvariantCulture));
            Assert.Equal(0, history.BillSummaryByStaff(Signed(new StoreBillSummaryByStaffRequestDto { StaffCode = "1002", PageIndex = 1, PageSize = 10 })).TotalNumber);

            var detail = history.BillDetail(Signed(new StoreBillDetailRequestDto { BillNo = (string)row["BillNo"] }));
            Assert.True(detail.Status);
            Assert.Equal("FastFood", detail.BillInfoTable.Rows[0]["BusinessModel"]);
            // Lines come back in the order they were sent, the combo last with its parts under it.
            Assert.Equal(new[] { "扬州炒饭", "可乐", "炒饭可乐套餐" }, detail.BillDetails.Select(d => d.ItemName));
            // Two fried rice make 36, so the first order's cola makes up the other 6 of the 42.
            Assert.Equal(36m, detail.BillDetails[0].TotalFee);
            Assert.Equal(new[] { "扬州炒饭", "可乐" }, detail.BillDetails[2].UseTabBillDetailCombos.Select(c => c.DishName));
            var paid = Assert.Single(detail.AccountDetails);
            Assert.Equal("现金", paid.PayName);
            Assert.Equal(65m, paid.TotalFee);
            Assert.Equal(BillLogType.Checkout, Assert.Single(detail.BillLogs).LogType);
        }

        [Fact]
        public void CounterSettlesByScannedCode()
        {
            var order = orders.FastUnifyOrder100(Order(PayMethod100.WxPay, TradeType.MICROPAY));
            Assert.True(order.Status);
            // A scanned-code order comes back at once and leaves the bill checked in until the
            // code is paid.
            Assert.Equal(5, order.ExpiresIn);
            Assert.Equal(CheckoutStatus.CheckIn.ToString(), OnlyBill()["CheckoutStatus"]);
            var paidBills = Signed(new StoreBillSummaryRequestDto { CheckStatus = CheckoutStatus.CheckOut });
            Assert.Empty(history.BillSummary(paidBills).BillSummaryTable.Rows);

            // A five-digit auth code is refused with a message; the eighteen-digit one below goes
            // through.
            var refused = orders.FastUnifyOrderMicroPay(Signed(new FastUnifyOrderMicroPayRequestDto { UnifyOrderId = order.UnifyOrderId, AuthCode = "12345" }));
            Assert.False(refused.Status);
            Assert.NotEmpty(refused.Message);
            Assert.True(orders.FastUnifyOrderMicroPay(Signed(new FastUnifyOrderMicroPayRequestDto { UnifyOrderId = order.UnifyOrderId, AuthCode = "134567890123456789" })).Status);
            // Once the scanned code has paid, asking for the pay result also succeeds and the bill
            // turns checked out.
            Assert.True(orders.GetUnifyOrderPayResult(Signed(new UnifyOrderPayResultRequestDto { UnifyOrderId = order.UnifyOrderId })).Status);
            Assert.Equal(CheckoutStatus.CheckOut.ToString(), OnlyBill()["CheckoutStatus"]);
            Assert.Single(history.BillSummary(paidBills).BillSummaryTable.Rows);
        }

        [Fact]
        public void CounterSettlesByQrWithThePayResultPolled()
        {
            var request = Order(PayMethod100.Alipay, TradeType.NATIVE);
            // The extra cola is marked as given, so it adds nothing to the 40 due.
            request.Details.Add(Line("D005", 1));
            request.Details[2].IsGive = true;
            var order = orders.FastUnifyOrder100(request);
            Assert.Equal(Session.SaaSApiUrl + "/pay/" + order.UnifyOrderId, order.QrCodeUrl);
            Assert.Equal(40m, order.TotalFee);
            var poll = Signed(new UnifyOrderPayResultRequestDto { UnifyOrderId = order.UnifyOrderId });
            // The first poll of a QR order reports unpaid and the second reports paid. The order
            // of these two asserts matters.
            Assert.False(orders.GetUnifyOrderPayResult(poll).Status);
            Assert.True(orders.GetUnifyOrderPayResult(poll).Status);

            var detail = history.BillDetail(Signed(new StoreBillDetailRequestDto { BillNo = (string)OnlyBill()["BillNo"] }));
            Assert.Equal("支付宝", Assert.Single(detail.AccountDetails).PayName);
            Assert.Equal("CheckOut", detail.BillInfoTable.Rows[0]["CheckoutStatus"]);
        }

        [Fact]
        public void FastRefundReturnsDishesAndMoney()
        {
            var order = Order(PayMethod100.Custom, TradeType.NATIVE);
            order.CustomPayMethods = new List<CustomPayMethodDto> { new CustomPayMethodDto { PayCode = "001", PayName = "现金", TotalFee = 40 } };
            orders.FastUnifyOrder100(order);
            string billNo = (string)OnlyBill()["BillNo"];
            var rice = history.BillDetail(Signed(new StoreBillDetailRequestDto { BillNo = billNo })).BillDetails[0];

            var refund = Signed(new StoreFastRetireRequestDto
            {
                BillNo = billNo,
                StaffCode = StaffCode,
                DishList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = rice.DetailCode, Value = 3 } },
                RefundList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = "001", Value = 18 } }
            });
            // Three of the two fried rice ordered is refused, and the reply names the line at
            // fault.
            var refused = orders.FastRetire(refund);
            Assert.False(refused.Status);
            Assert.Equal(rice.DetailCode, refused.ErrirDetailCode);
            // A refund of 50 against the 40 paid in cash is refused, and the reply names the pay
            // code at fault.
            refund.RefundList[0].Value = 50;
            Assert.Equal("001", orders.FastRetire(refund).ErrorPayName);

            refund.DishList[0].Value = 1;
            refund.RefundList[0].Value = 18;
            // One fried rice at 18, refunded in cash.
            Assert.True(orders.FastRetire(refund).Status);
            var detail = history.BillDetail(Signed(new StoreBillDetailRequestDto { BillNo = billNo }));
            var back = detail.BillDetails.Single(d => d.RetreatDetailCode == rice.DetailCode);
            Assert.Equal(-1m, back.Number);
            // The refund is a negative pay line after the payment: 40, then -18.
            Assert.Equal(new[] { 40m, -18m }, detail.AccountDetails.Select(a => a.TotalFee));
            // 42 - 18 = 24. The bill total drops by the returned dish and, like the first test,
            // ignores the 2 off.
            Assert.Equal(24m, System.Convert.ToDecimal(detail.BillInfoTable.Rows[0]["TotalFee"], CultureInfo.InvariantCulture));
        }

        [Fact]
        public void FastRefundOfACardPaymentGoesBackOnTheCard()
        {
            var member = CardMember("王芳", "13911112222", "112233", 500);
            var order = Order(PayMethod100.MemberPay, TradeType.NATIVE);
            order.CardId = member.CardId;
            order.PayPassword = "112233";
            Assert.True(orders.FastUnifyOrder100(order).Status);
            // The card started at 500 and stands at 540 after the 40 order.
            Assert.Equal(540m, Balance(member));
            string billNo = (string)OnlyBill()["BillNo"];
            var cola = history.BillDetail(Signed(new StoreBillDetailRequestDto { BillNo = billNo })).BillDetails[1];
            Assert.True(orders.FastRetire(Signed(new StoreFastRetireRequestDto
            {
                BillNo = billNo,
                StaffCode = StaffCode,
                DishList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = cola.DetailCode, Value = 1 } },
                RefundList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = "memberpay", Value = 6 } }
            })).Status);
            // Returning the cola puts its 6 back on the card: 540 + 6 = 546.
            Assert.Equal(546m, Balance(member));
            var records = members.GetMemberDeductionsList(Signed(new MemberDeductionsListRequestDto { PageIndex = 1, PageSize = 10 }));
            // The card refund shows as a negative deduction after the 40 one.
            Assert.Equal(new[] { 40m, -6m }, records.Data.Select(d => d.ExpAmount));
        }

        [Fact]
        public void BusinessSummaryIsShownAndPrintedAndTheCashBoxOpens()
        {
            var order = Order(PayMethod100.Custom, TradeType.NATIVE);
            order.CustomPayMethods = new List<CustomPayMethodDto> { new CustomPayMethodDto { PayCode = "card", PayName = "银行卡", TotalFee = 40 } };
            orders.FastUnifyOrder100(order);
            // This WeChat QR order is never polled, so it stays unpaid and out of the summary.
            orders.FastUnifyOrder100(Order(PayMethod100.WxPay, TradeType.NATIVE));
            var stores = new StoreManagerService();
            var summary = stores.BusinessSummary(Signed(new StoreBusinessSummaryRequestDto { BusinessModel = BusinessModel.FastFood }));
            Assert.True(summary.Status);
            // Only the bank-card bill counts, because only checked-out bills are summed.
            Assert.Equal(1L, System.Convert.ToInt64(summary.Summary.Single(s => s.Key == "账单数").Value));
            Assert.Equal(40m, System.Convert.ToDecimal(summary.Summary.Single(s => s.Key == "银行卡").Value));
            // Past the bill count and takings come one entry per pay method; Dinner has no bills,
            // so it has none.
            Assert.Empty(stores.BusinessSummary(Signed(new StoreBusinessSummaryRequestDto { BusinessModel = BusinessModel.Dinner })).Summary.Skip(2));

            var printing = new PrintingService();
            // BusinessSummaryWindow prints the whole store's summary, naming no staff.
            Assert.True(printing.PrintBusinessSummary(Signed(new StorePrintBusinessSummaryRequestDto { BusinessModel = BusinessModel.FastFood, StaffCode = StaffCode })).Status);
            // The print line holds the business model and the StaffCode passed in.
            Assert.Equal("printbusinesssummary FastFood " + StaffCode, Server.State.Prints.Last());
            // A staff code that is not on the staff list is refused before anything prints.
            Assert.False(printing.PrintBusinessSummary(Signed(new StorePrintBusinessSummaryRequestDto { StaffCode = StaffCode, PrintByStaffCode = "9999" })).Status);
            Assert.True(printing.Plugin(Signed(new StorePluginRequestDto())).Status);
            Assert.Equal("plugin cashbox", Server.State.Prints.Last());
        }
    }
}
