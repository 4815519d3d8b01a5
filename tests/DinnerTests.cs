using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// Table service: opening a table, its bill, checkout, clearing, transfer, merge and continue.
    /// </summary>
    public class DinnerTests : ServerTests
    {
        /// <summary>
        /// One service instance per test class instance, so each test starts from fresh client
        /// objects.
        /// </summary>
        private readonly TableService tables = new TableService();
        private readonly OrderManagerService orders = new OrderManagerService();

        public DinnerTests(ServerFixture fixture) : base(fixture)
        {
        }

        /// <summary>Opens the table and orders the lines; gives the table's info.</summary>
        private Client.DtoModel.Response.StoreTableInfoResponseDto Open(string tableCode, params UnifyOrderDetailSingle100Dto[] lines)
        {
            // A failed start stops the test here. Otherwise the order would go to a table that
            // isn't open.
            Assert.True(tables.TableStart(Signed(new StoreTableStartRequestDto { TableCode = tableCode, ManNumber = 2, IdentityCode = StaffCode })).Status);
            // TotalFee is the sum of the lines as passed. A line's fee changed after Line(), such
            // as the noodles' added egg, is counted in it.
            var submitted = orders.DinnerStaffOrderSubmit(Signed(new StoreDinnerStaffOrderSubmitRequestDto
            {
                TableCode = tableCode,
                StaffCode = StaffCode,
                TotalFee = lines.Sum(l => l.TotalFee),
                Details = lines.ToList()
            }));
            Assert.True(submitted.Status);
            // The info is read back after ordering, so it holds the bill number and detail codes
            // the tests act on.
            return Info(tableCode);
        }

        private Client.DtoModel.Response.StoreTableInfoResponseDto Info(string tableCode)
        {
            // ReturnLastAccountInfo fills LastAccountInfo and LastAccountDetails, which the
            // checkout tests read after paying.
            return tables.TableInfo(Signed(new StoreTableInfoRequestDto { TableCode = tableCode, StaffCode = StaffCode, ReturnLastAccountInfo = true }));
        }

        private static List<KeyValueOptionDtoExt<string, string, decimal>> Pay(string payCode, string payName, decimal amount)
        {
            // One pay line: Key is the pay code, Value the pay name, Remark the amount.
            // Concatenate two lists for a split payment.
            return new List<KeyValueOptionDtoExt<string, string, decimal>> { new KeyValueOptionDtoExt<string, string, decimal> { Key = payCode, Value = payName, Remark = amount } };
        }

        private Client.DtoModel.Response.StoreDinnerCheckoutResponseDto Checkout(string tableCode, string billNo, List<KeyValueOptionDtoExt<string, string, decimal>> payMethods)
        {
            // Coll collects money. Refund() sends CheckoutReceive.Refund instead.
            return orders.DinnerCheckout(Signed(new StoreDinnerCheckoutRequestDto { BillNo = billNo, TableCode = tableCode, StaffCode = StaffCode, PayMethods = payMethods, AmountType = CheckoutReceive.Coll }));
        }

        [Fact]
        public void TableIsOpenedAndItsBillOrderedChangedAndRefunded()
        {
            // Kinds come back in this order, and the test depends on it.
            Assert.Equal(new[] { "大厅", "包间" }, tables.GetHouseKinds(Signed(new StoreHouseKindsRequestDto())).Data.Select(k => k.KindsName));
            // MustOpenTable is true only while the table is not yet opened. After Open it reads
            // false.
            Assert.True(tables.TableCheck(Signed(new StoreTableCheckRequestDto { TableCode = "A01" })).MustOpenTable);
            var noodles = Line("D002", 2);
            // Both flags are set along with their lists, so the bill keeps the make and the
            // flavor.
            noodles.SpecialMake = noodles.SpecialFlavor = DefaultBoolean.True;
            // The make is priced 2 per noodle, for 2 noodles, so it adds 2 × 2 = 4.
            noodles.UseTabBillDetailSpecialMakes = new List<UseTabBillDetailSpecialMakeSingle100Dto> { new UseTabBillDetailSpecialMakeSingle100Dto { MakeCode = "M01", MakeName = "加蛋", Price = 2, Number = 2 } };
            noodles.UseTabBillDetailSpecialFlavors = new List<UseTabBillDetailSpecialFlavorSingle100Dto> { new UseTabBillDetailSpecialFlavorSingle100Dto { FlavorCode = "W01", FlavorName = "微辣", Number = 2 } };
            // The line's fee doesn't include the make by itself. The 4 is added here so the
            // submitted total matches.
            noodles.TotalFee += 4;
            var info = Open("A01", Line("D004", 1), noodles);
            // A second start on a table already in use is refused.
            Assert.False(tables.TableStart(Signed(new StoreTableStartRequestDto { TableCode = "A01", ManNumber = 2 })).Status);
            Assert.False(tables.TableCheck(Signed(new StoreTableCheckRequestDto { TableCode = "A01" })).MustOpenTable);
            Assert.Equal(HouseTableStatus.InUse, info.TableStatus);
            // 96 = the 红烧肉 at 48 plus two noodles at 24 each with the egg.
            Assert.Equal(96m, info.TotalFee);
            Assert.Equal(StaffCode, info.BillInfo.IdentityCode);
            // Details keep the order the lines were submitted in. Index 1 below is the noodles.
            Assert.Equal(new[] { "红烧肉", "牛肉面" }, info.BillDetails.Select(d => d.ItemName));
            Assert.Equal("加蛋", info.BillDetails[1].UseTabBillDetailSpecialMakes[0].MakeName);
            Assert.Equal("微辣", info.BillDetails[1].UseTabBillDetailSpecialFlavors[0].FlavorName);
            var inUse = tables.GetHouseTables(Signed(new StoreHouseTablesRequestDto { KindsCode = "HK01", TableStatus = HouseTableStatus.InUse }));
            // Only A01 is in use in kind HK01, and its list entry carries the bill total.
            Assert.Equal(96m, Assert.Single(inUse.Data).TotalFee);

            string billNo = info.BillInfo.BillNo;
            var noodle = info.BillDetails[1];
            // Raising the noodles to 3 adds one noodle with its egg: 96 + 24 = 120.
            Assert.True(orders.DinnerChangeNumber(Signed(new StoreDinnerChangeNumberRequestDto { BillNo = billNo, DetailCode = noodle.DetailCode, StaffCode = StaffCode, NewNumber = 3 })).Status);
            Assert.Equal(120m, Info("A01").TotalFee);

            var retire = Signed(new StoreDinnerRetireRequestDto
            {
                BillNo = billNo,
                TableCode = "A01",
                StaffCode = StaffCode,
                DishList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = noodle.DetailCode, Value = 4 } }
            });
            // Returning 4 of 3 is refused, and the reply names the detail that failed.
            Assert.Equal(noodle.DetailCode, orders.DinnerRetire(retire).ErrirDetailCode);
            // The same request is reused, now returning 1 of the 3.
            retire.DishList[0].Value = 1;
            Assert.True(orders.DinnerRetire(retire).Status);
            // One noodle returned: 120 − 24 = 96.
            Assert.Equal(96m, Info("A01").TotalFee);
            var detail = new OrderHistoryService().BillDetail(Signed(new StoreBillDetailRequestDto { BillNo = billNo }));
            // Three ordered and one returned leaves 2 that can still be returned.
            Assert.Equal(2m, detail.BillDetails.Single(d => d.DetailCode == noodle.DetailCode).CanRetreatNumber);
            // The window's discount and the checkout's are both reckoned on the net of the discountable lines.
            decimal rate = Tools.Util.DiscountToRate(8m);
            var discount = new StoreManagerService().GetDiscountInfo(Signed(new StoreDiscountInfoRequestDto { BillNo = billNo, Rate = rate }));
            Assert.Equal(96m, discount.CanDiscountAmounts);
            // 8折 takes a fifth of the 96 discountable net: 96 × 0.2 = 19.2.
            Assert.Equal(19.2m, discount.DiscountAmounts);
            // The returned noodle's share of that fifth: 24 × 0.2 = 4.8.
            Assert.Equal(4.8m, discount.RetreatFoodDiscountAmounts);

            // ModifyBillInfo changes the head count from 2 to 6 and the start time. The read-back
            // checks both.
            Assert.True(tables.ModifyBillInfo(Signed(new StoreModifyBillInfoRequestDto { TableCode = "A01", StaffCode = StaffCode, ManNumber = 6, DateStart = new System.DateTime(2024, 5, 1, 18, 30, 0) })).Status);
            var bill = tables.TableBillInfo(Signed(new StoreTableBillInfoRequestDto { TableCode = "A01" }));
            Assert.Equal(6, bill.BillInfo.ManNumber);
            Assert.Equal(new System.DateTime(2024, 5, 1, 18, 30, 0), bill.BillInfo.DateStart);
            // Pays exactly the discounted amount, 96 − 19.2 = 76.8, with the same rate as a
            // whole-order discount.
            var discounted = Signed(new StoreDinnerCheckoutRequestDto { BillNo = billNo, TableCode = "A01", StaffCode = StaffCode, AmountType = CheckoutReceive.Coll, PayMethods = Pay("001", "现金", 96m - discount.DiscountAmounts), Discount = new DiscountRequestDto { Type = DiscountType.GlobalDiscount, Rate = rate } });
            Assert.True(orders.DinnerCheckout(discounted).Status);
        }

        [Fact]
        public void BillIsPreCheckedOutCheckedOutAndTheTableCleared()
        {
            // The bill is 48 + 18 = 66.
            string billNo = Open("A01", Line("D004", 1), Line("D001", 1)).BillInfo.BillNo;
            // Exactly one discount scheme is set up, and it is 九折.
            var scheme = Assert.Single(new StoreManagerService().GetDiscountList(Signed(new StoreDiscountListRequestDto())).Data);
            var discount = new StoreManagerService().GetDiscountInfo(Signed(new StoreDiscountInfoRequestDto { BillNo = billNo, DiscountId = scheme.DiscountId }));
            Assert.Equal(66m, discount.CanDiscountAmounts);
            // 九折 takes a tenth: 66 × 0.1 = 6.6.
            Assert.Equal(6.6m, discount.DiscountAmounts);
            Assert.Equal("九折", discount.DiscountInfo.Name);
            // A whole-order 8折 as the checkout window sends it: a fifth off.
            Assert.Equal(13.2m, new StoreManagerService().GetDiscountInfo(Signed(new StoreDiscountInfoRequestDto { BillNo = billNo, Rate = Tools.Util.DiscountToRate(8m) })).DiscountAmounts);

            // Paying 60 against the 66 bill is refused.
            Assert.False(Checkout("A01", billNo, Pay("001", "现金", 60)).Status);

            // The pre-bill's QR code, once paid, checks the bill out with the pre-checkout's pay lines.
            var pre = orders.DinnerPreCheckout(Signed(new StoreDinnerPreCheckoutRequestDto { BillNo = billNo, TableCode = "A01", StaffCode = StaffCode, PayMethods = Pay("wechatpay", "微信支付", 65), ManualDerate = 1 }));
            Assert.True(pre.HasNetworkPay);
            Assert.Equal(65m, pre.NetworkPayFee);
            // The pre-bill print record starts with the bill number and the amount asked.
            Assert.StartsWith("precheckout " + billNo + " 65", Server.State.Prints.Last());
            // The table stays in use until the QR payment is polled as complete.
            Assert.Equal(HouseTableStatus.InUse, Info("A01").TableStatus);
            var poll = Signed(new QrCodePayResultRequestDto { PayId = pre.PayId, TableCode = "A01", BillNo = billNo });
            // The first poll reports NotPay. Only the second completes the checkout.
            orders.GetQrCodePayResult(poll);
            Assert.Equal("Complete", orders.GetQrCodePayResult(poll).PayState);
            var info = Info("A01");
            Assert.Equal(HouseTableStatus.Checkout, info.TableStatus);
            Assert.Equal(CheckoutStatus.CheckOut, info.BillInfo.CheckoutStatus);
            Assert.Equal(65m, info.LastAccountInfo.PayAmount);
            Assert.Equal("微信支付", Assert.Single(info.LastAccountDetails).PayName);
            // A bill that is already checked out can't be checked out again.
            Assert.False(Checkout("A01", billNo, Pay("001", "现金", 65)).Status);

            // Clearing only works after checkout, and it empties the table.
            Assert.True(tables.TableClear(Signed(new StoreTableClearRequestDto { TableCode = "A01", StaffCode = StaffCode })).Status);
            Assert.Equal(HouseTableStatus.Empty, Info("A01").TableStatus);
            string second = Open("A02", Line("D003", 2)).BillInfo.BillNo;
            // A02 is not checked out yet, so clearing it is refused.
            Assert.False(tables.TableClear(Signed(new StoreTableClearRequestDto { TableCode = "A02", StaffCode = StaffCode })).Status);
            Checkout("A02", second, Pay("001", "现金", 4));
            // Only A02 is cleared. A01 was already emptied above, so the count is 1.
            Assert.Equal(1, tables.TableClearAll(Signed(new StoreTableClearAllRequestDto { StaffCode = StaffCode })).Size);
            Assert.Equal(HouseTableStatus.Empty, Info("A02").TableStatus);
        }

        [Fact]
        public void BillIsCheckedOutByQrWithThePayResultPolled()
        {
            string billNo = Open("V01", Line("D004", 2)).BillInfo.BillNo;
            // Split payment of 2 × 48 = 96: 16 in cash and 80 by QR.
            var paying = Checkout("V01", billNo, Pay("001", "现金", 16).Concat(Pay("wechatpay", "微信支付", 80)).ToList());
            Assert.True(paying.HasNetworkPay);
            Assert.Equal(80m, paying.NetworkPayFee);
            // The QR code points at the pay page for this PayId.
            Assert.Equal(Session.SaaSApiUrl + "/pay/" + paying.PayId, paying.QrCodeUrl);
            // The cash part alone doesn't check the bill out while the QR part is unpaid.
            Assert.Equal(HouseTableStatus.InUse, Info("V01").TableStatus);

            var poll = Signed(new QrCodePayResultRequestDto { PayId = paying.PayId, TableCode = "V01", BillNo = billNo });
            var first = orders.GetQrCodePayResult(poll);
            Assert.Equal("NotPay", first.PayState);
            Assert.NotEmpty(first.PayStateDesc);
            Assert.Equal("Complete", orders.GetQrCodePayResult(poll).PayState);
            var info = Info("V01");
            Assert.Equal(HouseTableStatus.Checkout, info.TableStatus);
            // The account lines follow the order of the pay lines.
            Assert.Equal(new[] { 16m, 80m }, info.LastAccountDetails.Select(a => a.TotalFee));
        }

        [Fact]
        public void TablesAreTransferredAndMerged()
        {
            string billNo = Open("A01", Line("D004", 1)).BillInfo.BillNo;
            Open("A02", Line("D001", 1));
            // Transfer to a table already in use is refused. A03 is free.
            Assert.False(tables.TableTransfer(Signed(new StoreTableTransferRequestDto { OldTableCode = "A01", NewTableCode = "A02", StaffCode = StaffCode })).Status);
            Assert.True(tables.TableTransfer(Signed(new StoreTableTransferRequestDto { OldTableCode = "A01", NewTableCode = "A03", StaffCode = StaffCode })).Status);
            Assert.Equal(HouseTableStatus.Empty, Info("A01").TableStatus);
            var moved = Info("A03");
            // The bill moves with the guests and keeps its number.
            Assert.Equal(billNo, moved.BillInfo.BillNo);
            Assert.Equal(DefaultBoolean.True, moved.BillInfo.IsTransferTable);

            // Merging A02 into A03 empties A02 and adds its bill to A03's.
            Assert.True(tables.TableMerge(Signed(new StoreTableMergeRequestDto { OldTableCode = "A02", NewTableCode = "A03", StaffCode = StaffCode })).Status);
            Assert.Equal(HouseTableStatus.Empty, Info("A02").TableStatus);
            var merged = Info("A03");
            // 48 from A03 plus 18 from A02 = 66.
            Assert.Equal(66m, merged.TotalFee);
            // A03's own lines come first, then the merged ones.
            Assert.Equal(new[] { "红烧肉", "扬州炒饭" }, merged.BillDetails.Select(d => d.ItemName));
            Assert.Equal(DefaultBoolean.True, merged.BillInfo.IsMergeTable);
        }

        [Fact]
        public void CheckedOutTableContinuesAndTheBillLogsTellIt()
        {
            var open = Open("A01", Line("D001", 2));
            string billNo = open.BillInfo.BillNo;
            // The counter settle is logged first, before the checkout.
            Assert.True(tables.CounterSettle(Signed(new StoreCounterSettleRequestDto { TableCode = "A01", BillNo = billNo, StaffCode = StaffCode })).Status);
            // Two 扬州炒饭 at 18 = 36.
            Checkout("A01", billNo, Pay("001", "现金", 36));
            var goOn = Signed(new StoreTableContinueRequestDto { TableCode = "A01", BillNo = billNo, StaffCode = StaffCode });
            Assert.True(tables.TableContinue(goOn).Status);
            var info = Info("A01");
            // Continuing reopens the checked-out bill: the table is Renew, the bill CheckIn, and
            // the last account of 36 is kept.
            Assert.Equal(HouseTableStatus.Renew, info.TableStatus);
            Assert.Equal(CheckoutStatus.CheckIn, info.BillInfo.CheckoutStatus);
            Assert.Equal(36m, info.LastAccountInfo.TotalFee);
            // A dish returned on the continued bill: the checkout refunds, booked as a negative line.
            orders.DinnerRetire(Signed(new StoreDinnerRetireRequestDto { BillNo = billNo, TableCode = "A01", StaffCode = StaffCode, DishList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = open.BillDetails[0].DetailCode, Value = 1 } } }));
            // Returning one of the two 扬州炒饭 gives 18 back.
            Assert.True(Refund("A01", billNo, "001", "现金").Status);
            // The first payment stays and the refund is a line of its own.
            Assert.Equal(new[] { 36m, -18m }, Info("A01").LastAccountDetails.Select(a => a.TotalFee));
            // The bill can be continued again after the refund's checkout.
            Assert.True(tables.TableContinue(goOn).Status);
            // The checkout window clears the checkout of the continued bill (反结账).
            var cleared = tables.TableClearCheckout(Signed(new StoreTableClearCheckoutRequestDto { TableCode = "A01", BillNo = billNo, StaffCode = StaffCode }));
            // A ResultCode of "01" means the checkout was cleared.
            Assert.Equal("01", cleared.ResultCode);
            Assert.Equal(HouseTableStatus.InUse, Info("A01").TableStatus);
            // With the checkout cleared, no last account is left on the bill.
            Assert.Null(Info("A01").LastAccountInfo);
            // The net bill is 36 − 18 = 18.
            Assert.True(Checkout("A01", billNo, Pay("cash", "现金", 18)).Status);

            var logs = tables.BillLogs(Signed(new StoreTableBillLogsRequestDto { BillNo = billNo }));
            // A01's table name is 大厅1.
            Assert.Equal("大厅1", logs.TableName);
            // One log per step above, in the order taken: counter settle, checkout, continue,
            // return, refund checkout, continue, clear checkout, final checkout.
            Assert.Equal(new[] { BillLogType.CounterSettlement, BillLogType.Checkout, BillLogType.Continue, BillLogType.Retreat, BillLogType.Checkout, BillLogType.Continue, BillLogType.CleanCheckout, BillLogType.Checkout }, logs.BillLogs.Select(l => l.LogType).ToArray());
            // The first log carries the name of the staff who acted.
            Assert.Equal("张店长", logs.BillLogs[0].OperUserName);
        }

        /// <summary>Opens the table with two 扬州炒饭, checks it out with the payment, continues it and returns one; gives the bill's number.</summary>
        private string ContinuedWithOneReturned(string tableCode, StoreDinnerCheckoutRequestDto payment)
        {
            // Two 扬州炒饭 at 18, so the checkout must pay 36.
            var open = Open(tableCode, Line("D001", 2));
            // The caller's request is completed and changed here, so pass a new one each call.
            payment.BillNo = open.BillInfo.BillNo;
            payment.TableCode = tableCode;
            payment.StaffCode = StaffCode;
            var paying = orders.DinnerCheckout(Signed(payment));
            // Only a network payment needs polling. Cash or card checks out at once.
            if (paying.HasNetworkPay)
            {
                // Polled as the QR window does: the stand-in's guest has paid by the second poll.
                var poll = Signed(new QrCodePayResultRequestDto { PayId = paying.PayId, TableCode = tableCode, BillNo = payment.BillNo });
                // The first poll reports NotPay, the second completes. Both calls are needed.
                orders.GetQrCodePayResult(poll);
                orders.GetQrCodePayResult(poll);
            }
            // A table can only be continued once it is checked out.
            Assert.Equal(HouseTableStatus.Checkout, Info(tableCode).TableStatus);
            Assert.True(tables.TableContinue(Signed(new StoreTableContinueRequestDto { TableCode = tableCode, BillNo = payment.BillNo, StaffCode = StaffCode })).Status);
            // One of the two is returned, leaving 18 for Refund() to give back.
            orders.DinnerRetire(Signed(new StoreDinnerRetireRequestDto { BillNo = payment.BillNo, TableCode = tableCode, StaffCode = StaffCode, DishList = new List<KeyValueOptionDto<string, decimal>> { new KeyValueOptionDto<string, decimal> { Key = open.BillDetails[0].DetailCode, Value = 1 } } }));
            return payment.BillNo;
        }

        /// <summary>The continued bill's checkout that refunds 18 (one 扬州炒饭 returned) to the pay method.</summary>
        private Client.DtoModel.Response.StoreDinnerCheckoutResponseDto Refund(string tableCode, string billNo, string payCode, string payName)
        {
            // The amount is fixed at 18, so this fits only bills built by
            // ContinuedWithOneReturned.
            return orders.DinnerCheckout(Signed(new StoreDinnerCheckoutRequestDto { BillNo = billNo, TableCode = tableCode, StaffCode = StaffCode, PayMethods = Pay(payCode, payName, 18), AmountType = CheckoutReceive.Refund }));
        }

        [Fact]
        public void ContinuedTableRefundsToTheCardWithoutAPasswordAndItsClearedCheckoutGivesTheCardBack()
        {
            // Paying 36 from the card takes the pay password.
            var member = CardMember("王芳", "13911112222", "112233", 500);
            string billNo = ContinuedWithOneReturned("A02", new StoreDinnerCheckoutRequestDto { AmountType = CheckoutReceive.Coll, PayMethods = Pay("memberpay", "储值卡", 36), CardId = member.CardId, PayPassword = "112233" });
            // The card held 580 before the bill: 580 − 36 = 544.
            Assert.Equal(544m, Balance(member));
            // The refund sends no card or password and still goes back to the card.
            Assert.True(Refund("A02", billNo, "memberpay", "储值卡").Status);
            // 544 + 18 = 562.
            Assert.Equal(562m, Balance(member));
            var records = members.GetMemberDeductionsList(Signed(new MemberDeductionsListRequestDto { PageIndex = 1, PageSize = 10 }));
            // The payment and the refund are both deduction records, the refund negative.
            Assert.Equal(new[] { 36m, -18m }, records.Data.Select(d => d.ExpAmount));

            // 清除结账 gives the card back the net of what it paid.
            Assert.Equal("01", tables.TableClearCheckout(Signed(new StoreTableClearCheckoutRequestDto { TableCode = "A02", BillNo = billNo, StaffCode = StaffCode })).ResultCode);
            // The net 36 − 18 = 18 goes back: 562 + 18 = 580, the balance before the bill.
            Assert.Equal(580m, Balance(member));
        }

        [Fact]
        public void ContinuedTableRefundsANetworkPaymentAtOnce()
        {
            string billNo = ContinuedWithOneReturned("A03", new StoreDinnerCheckoutRequestDto { AmountType = CheckoutReceive.Coll, PayMethods = Pay("networkpay", "网络支付", 36) });
            var refund = Refund("A03", billNo, "networkpay", "网络支付");
            // No QR step for a refund. It completes with ResultCode "03".
            Assert.False(refund.HasNetworkPay);
            Assert.Equal("03", refund.ResultCode);
            var info = Info("A03");
            // After the refund the table is back to Checkout.
            Assert.Equal(HouseTableStatus.Checkout, info.TableStatus);
            Assert.Equal(new[] { 36m, -18m }, info.LastAccountDetails.Select(a => a.TotalFee));
        }

        [Fact]
        public void KitchenTicketsAndTheCheckoutTicketAreReprinted()
        {
            string billNo = Open("A01", Line("D004", 1), Line("D005", 2)).BillInfo.BillNo;
            var departments = orders.GetPrintDepartments(Signed(new StoreQueryPrintDepartmentRequestDto { BillNo = billNo }));
            // One kitchen department per dish ordered, in dish order.
            Assert.Equal(new[] { "K01", "B01" }, departments.Departments.Select(d => d.Key));
            Assert.Equal("吧台", departments.Departments[1].Value);
            // Remark holds each department's printer.
            Assert.Equal(new[] { "PRT1", "PRT2" }, departments.DevDepartments.Select(d => d.Remark));

            var reprint = orders.PosRePrint(Signed(new StorePosRePrintRequestDto { BillNo = billNo, RePrintType = RePrintTypeDto.PosTicket, StaffCode = StaffCode, Departments = new List<string> { "B01" } }));
            Assert.True(reprint.Status);
            // The reprint record names the bill, the ticket type and the department.
            Assert.Equal("posreprint " + billNo + " PosTicket B01", Server.State.Prints.Last());

            var printing = new PrintingService();
            // There's no checkout ticket to reprint before the bill is checked out.
            Assert.False(printing.ReprintCheckoutTicket(Signed(new StoreReprintCheckoutTicketRequestDto { BillNo = billNo, StaffCode = StaffCode })).Status);
            // 48 + 2 × 6 = 60, the whole bill.
            Checkout("A01", billNo, Pay("001", "现金", 60));
            Assert.True(printing.ReprintCheckoutTicket(Signed(new StoreReprintCheckoutTicketRequestDto { BillNo = billNo, StaffCode = StaffCode })).Status);
            Assert.Equal("reprintcheckoutticket " + billNo, Server.State.Prints.Last());
        }
    }
}
