using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Request.SendVerCode;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Xunit;

namespace SOLRITRA.Tests
{
    /// <summary>
    /// Members: adding with a verification code, editing, recharges, payments, pay passwords, records and stats.
    /// </summary>
    public class MemberTests : ServerTests
    {
        public MemberTests(ServerFixture fixture) : base(fixture)
        {
        }

        /// <summary>Midnight starting the day so many days from today (0 today, 1 tomorrow).</summary>
        private static string From(int day)
        {
            // For example, From(0) is today at 00:00:00 in this format.
            return System.DateTime.Today.AddDays(day).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private int Listed(MemberSearchType searchType, int fromDay)
        {
            // Counts the members falling between midnight of that day and the next midnight.
            return members.GetMemberList(Signed(new MemberListRequestDto { PageIndex = 1, PageSize = 10, SearchType = (int)searchType, StartTime = From(fromDay), EndTime = From(fromDay + 1) })).TotalNumber;
        }

        [Fact]
        public void MemberIsAddedEditedListedAndDeleted()
        {
            Assert.True(new SendVerCodeService().SendVerCodeMember(Signed(new VerCodeMemberRequestDto { PhoneNum = "13911112222" })).Status);
            // A wrong verification code is refused with a message.
            var refused = members.EditMember(Signed(new EditMemberRequestDto { Name = "王芳", PhoneNum = "13911112222", VerCode = "000000" }));
            Assert.False(refused.Status);
            Assert.NotEmpty(refused.Message);
            var member = Add("王芳", "13911112222");
            Add("赵强", "13933334444");
            // A null keyword lists every member.
            Assert.Equal(2, List(null).TotalNumber);
            Assert.Equal(2, Listed(MemberSearchType.入会时间, 0));
            // Nobody joined yesterday.
            Assert.Equal(0, Listed(MemberSearchType.入会时间, -1));
            // Nobody has spent anything yet.
            Assert.Equal(0, Listed(MemberSearchType.最近消费, 0));
            Assert.Equal("王芳", member.Name);
            Assert.Equal(Sex.Female, member.Sex);
            Assert.Equal("普通会员", member.GradeName);
            Assert.False(string.IsNullOrEmpty(member.CardNo));
            Assert.Equal("13911112222", members.MemberInfo(Signed(new MemberRequestDto { CardId = member.CardId })).Data.PhoneNum);

            var grades = members.MemberGradeList(Signed(new MemberGradeListRequestDto { AccountNo = member.AccountNo }));
            // Index 1 is the second grade, 金卡会员. The edit below moves the member to it.
            Assert.Equal(0.1m, grades.Data[1].DiscountRate);
            var edited = members.EditMember(Signed(new EditMemberRequestDto { Id = member.Id, Name = "王小芳", PhoneNum = member.PhoneNum, GradeCode = grades.Data[1].GradeCode, Note = "常客" }));
            Assert.True(edited.Status);
            var listed = Assert.Single(List("王小芳").Data);
            Assert.Equal("金卡会员", listed.GradeName);
            // A grade change keeps the card number.
            Assert.Equal(member.CardNo, listed.CardNo);

            Assert.True(members.DelMember(Signed(new DelMemberRequestDto { Id = member.Id, StaffCode = StaffCode })).Status);
            Assert.Empty(List("王小芳").Data);
            // A member already deleted can't be deleted again.
            Assert.False(members.DelMember(Signed(new DelMemberRequestDto { Id = member.Id, StaffCode = StaffCode })).Status);
        }

        [Fact]
        public void MemberRechargesByCashScanAndQrAndARechargeIsRevoked()
        {
            var member = Add("王芳", "13911112222");
            // Gift rules of 10 and 80. Only the 100 cash recharge earns a gift below.
            Assert.Equal(new[] { 10m, 80m }, members.GetMemberGiftRuleList(Signed(new MemberGiftRuleListRequestDto())).Data.Select(g => g.GiftAmounts));
            var cash = Recharge(member, "001", TradeType.NATIVE, 100);
            Assert.True(cash.Status);
            Assert.Equal("现金", cash.Info.PayName);
            // 100 + 10 gift = 110.
            Assert.Equal(110m, Balance(member));

            var scan = Recharge(member, "wechat", TradeType.MICROPAY, 50).Info;
            Assert.False(scan.ShowQrCode);
            Assert.Equal(5, scan.ExpiresIn);
            // A malformed auth code is refused, and the order can still be paid after.
            Assert.False(members.MemberRechargeMicroPay(Signed(new MemberRechargeMicroPayRequestDto { UnifyOrderId = scan.OrderNo, AuthCode = "abc" })).Status);
            Assert.True(members.MemberRechargeMicroPay(Signed(new MemberRechargeMicroPayRequestDto { UnifyOrderId = scan.OrderNo, AuthCode = "287654321098765432" })).Status);
            // 110 + 50 = 160.
            Assert.Equal(160m, Balance(member));

            var qr = Recharge(member, "alipay", TradeType.NATIVE, 20).Info;
            Assert.True(qr.ShowQrCode);
            Assert.Equal(Session.SaaSApiUrl + "/pay/" + qr.OrderNo, qr.QrCodeUrl);
            var poll = Signed(new MemberRechargeResultRequestDto { OrderNo = qr.OrderNo });
            // The first poll is not yet paid. The second completes the recharge.
            Assert.False(members.GetMemberRechargeResult(poll).Status);
            Assert.True(members.GetMemberRechargeResult(poll).Status);
            // 160 + 20 = 180.
            Assert.Equal(180m, Balance(member));

            var records = members.GetRechangeRecordList(Signed(new MemberRechangeRecordListRequestDto { PageIndex = 1, PageSize = 10, RechargeStatus = (int)RechargeStatus.RechargeComplete, RechargeMethod = -1 }));
            Assert.Equal(3, records.Count);
            Assert.Equal(new[] { RechargeMethod.Custom, RechargeMethod.Wxpay, RechargeMethod.Alipay }, records.Data.Select(r => r.RechargeMethod).ToArray());
            // Only the cash recharge got a gift.
            Assert.Equal(10m, records.Data[0].GiveAmount);

            Assert.True(members.RevokeRecharge(Signed(new RevokeRechargeRequestDto { BillNo = cash.Info.OrderNo, StaffCode = StaffCode, StaffName = "张店长" })).Status);
            // Revoking the cash recharge takes its 100 and the 10 gift: 180 − 110 = 70.
            Assert.Equal(70m, Balance(member));
            var revoked = members.GetRechangeRecordList(Signed(new MemberRechangeRecordListRequestDto { PageIndex = 1, PageSize = 10, RechargeStatus = -1, RechargeMethod = -1, HasRevoke = true }));
            Assert.Equal(StaffCode, Assert.Single(revoked.Data).RevokeCode);
            var stats = members.GetMemberRechangeStats(Signed(new MemberStatsRequestDto { KeyWord = "王芳" }));
            // The revoked recharge is left out: 50 + 20 = 70.
            Assert.Equal(70m, stats.TotalFee);
            Assert.Equal(new[] { "微信支付", "支付宝" }, stats.Data.Select(d => d.Desc));
            Assert.Equal(0m, members.GetMemberRechangeStats(Signed(new MemberStatsRequestDto { KeyWord = "赵" })).TotalFee);
        }

        [Fact]
        public void MemberPaysFromBalanceAndPointsWithAPayPasswordAndTheRecordsShowIt()
        {
            var member = Add("王芳", "13911112222");
            var check = Signed(new MemberHasSetPayPassRequestDto { CardNo = member.CardNo });
            Assert.False(members.HasSetPayPass(check).Status);
            members.EditMember(Signed(new EditMemberRequestDto { Id = member.Id, Name = member.Name, PhoneNum = member.PhoneNum, PayPass = "246810" }));
            // Once a pay password is set, the check answers "01".
            Assert.Equal("01", members.HasSetPayPass(check).Code);
            Assert.False(members.MemberCheckPayPassword(Signed(new MemberCheckPayPasswordRequestDto { CardNo = member.CardNo, PayPassword = "111111" })).Status);
            Assert.True(members.MemberCheckPayPassword(Signed(new MemberCheckPayPasswordRequestDto { CardNo = member.CardNo, PayPassword = "246810" })).Status);

            Recharge(member, "001", TradeType.NATIVE, 100);
            var cut = Signed(new MemberCutPaymentRequestDto { MemberId = member.Id, CutAmount = 200, StaffCode = StaffCode, StaffName = "张店长", Remark = "午餐" });
            // 200 is more than the 110 on the card, so it is refused.
            Assert.False(members.MemberCutPayment(cut).Status);
            cut.CutAmount = 30;
            Assert.True(members.MemberCutPayment(cut).Status);
            cut.CutAmount = 10;
            cut.IsIntegral = true;
            // IsIntegral takes 10 from the points, not the balance.
            Assert.True(members.MemberCutPayment(cut).Status);
            var now = members.MemberInfo(Signed(new MemberRequestDto { CardId = member.CardId })).Data;
            // 110 − 30 = 80 in balance. The points are 30 earned − 10 spent = 20.
            Assert.Equal(80m, now.Balance);
            Assert.Equal(20L, now.Integral);

            var deductions = members.GetMemberDeductionsList(Signed(new MemberDeductionsListRequestDto { PageIndex = 1, PageSize = 10, KeyWord = "王芳" }));
            // Only the balance payment is a deduction. ExpedAmount is the balance after it.
            Assert.Equal(30m, deductions.TotalFee);
            Assert.Equal(80m, Assert.Single(deductions.Data).ExpedAmount);
            Assert.Empty(members.GetMemberDeductionsList(Signed(new MemberDeductionsListRequestDto { PageIndex = 1, PageSize = 10, KeyWord = "赵" })).Data);
            var points = members.GetIntegralRecordList(Signed(new IntegralRecordListRequestDto { PageIndex = 1, PageSize = 10, KeyWord = "王芳" }));
            Assert.Equal(new[] { IntegralChangeType.Plus, IntegralChangeType.Minus }, points.Data.Select(p => p.IntegralChangeType).ToArray());
            Assert.Equal(10L, points.Data[1].ChangeIntergral);
            Assert.Empty(members.GetIntegralRecordList(Signed(new IntegralRecordListRequestDto { PageIndex = 1, PageSize = 10, KeyWord = "赵" })).Data);
            var spent = Assert.Single(members.GetMemberExpRecordList(Signed(new MemberExpRecordListRequestDto { PageIndex = 1, PageSize = 10, KeyWord = "王芳" })).Data);
            Assert.Equal(1, spent.XiaoFeiCiShu);
            // The amount recharged, 100, without the gift.
            Assert.Equal(100m, spent.LeiJiChuZhi);
            Assert.Empty(members.GetMemberExpRecordList(Signed(new MemberExpRecordListRequestDto { PageIndex = 1, PageSize = 10, KeyWord = "赵" })).Data);
            Assert.Contains("午餐", members.GetExpRecordDetailList(Signed(new ExpRecordDetailListRequestDto { CardId = member.CardId, PageIndex = 1, PageSize = 100 })).Data);

            var stats = Signed(new MemberStatsRequestDto { KeyWord = "王芳" });
            var archives = members.GetMemberArchivesStats(stats);
            Assert.Equal(80m, archives.Balance);
            // One edit: setting the pay password.
            Assert.Equal(1, archives.EditCount);
            Assert.Equal(30m, members.GetMemberExpRecordStats(stats).Data.LeiJiShiShou);
            var integral = members.GetMemberIntegralStats(stats);
            Assert.Equal(30m, integral.IncreaseTotalFee);
            Assert.Equal(10m, integral.ReduceTotalFee);
            var nobody = Signed(new MemberStatsRequestDto { KeyWord = "赵" });
            Assert.Equal(0, members.GetMemberArchivesStats(nobody).EditCount);
            Assert.Equal(0, members.GetMemberExpRecordStats(nobody).Data.XiaoFeiCiShu);
            Assert.Equal(0m, members.GetMemberIntegralStats(nobody).IncreaseTotalFee);
            Assert.Equal(System.DateTime.Today, List("王芳").Data[0].LastDate.Date);
            Assert.Equal(1, Listed(MemberSearchType.最近消费, 0));

            // The record lists take the time range they are sent.
            Assert.Empty(members.GetMemberDeductionsList(Signed(new MemberDeductionsListRequestDto { PageIndex = 1, PageSize = 10, StartTime = From(1) })).Data);
            // The earning and the spending of points both fall within today.
            Assert.Equal(2, members.GetIntegralRecordList(Signed(new IntegralRecordListRequestDto { PageIndex = 1, PageSize = 10, StartTime = From(0), EndTime = From(1) })).Count);
            Assert.Empty(members.GetIntegralRecordList(Signed(new IntegralRecordListRequestDto { PageIndex = 1, PageSize = 10, EndTime = From(0) })).Data);
            Assert.Empty(members.GetRechangeRecordList(Signed(new MemberRechangeRecordListRequestDto { PageIndex = 1, PageSize = 10, RechargeStatus = -1, RechargeMethod = -1, StartTime = From(1) })).Data);
            // A range starting tomorrow still lists the member, but with no spends in it.
            Assert.Equal(0, Assert.Single(members.GetMemberExpRecordList(Signed(new MemberExpRecordListRequestDto { PageIndex = 1, PageSize = 10, StartTime = From(1) })).Data).XiaoFeiCiShu);
        }

        [Fact]
        public void CounterSettlesByMemberCard()
        {
            var member = CardMember("王芳", "13911112222", "246810", 100);
            var orders = new OrderManagerService();
            var order = Signed(new FastUnifyOrderRequest100Dto
            {
                BusinessModel = BusinessModel.FastFood,
                StaffCode = StaffCode,
                PayMethod100 = PayMethod100.MemberPay,
                CardId = member.CardId,
                PayPassword = "111111",
                TotalFee = 18,
                Details = new List<UnifyOrderDetailSingle100Dto> { Line("D001", 1) }
            });
            // A wrong pay password is refused.
            Assert.False(orders.FastUnifyOrder100(order).Status);
            order.PayPassword = "246810";
            Assert.True(orders.FastUnifyOrder100(order).Status);
            // The card held 110 before paying: 110 − 18 = 92.
            Assert.Equal(92m, Balance(member));
            Assert.Equal(18m, members.GetMemberDeductionsList(Signed(new MemberDeductionsListRequestDto { PageIndex = 1, PageSize = 10 })).TotalFee);
        }

        [Fact]
        public void TableIsCheckedOutByMemberCardWithItsPayPassword()
        {
            var member = CardMember("赵磊", "13911113333", "135790", 100);
            var orders = new OrderManagerService();
            var tables = new TableService();
            Assert.True(tables.TableStart(Signed(new StoreTableStartRequestDto { TableCode = "A01", ManNumber = 2, IdentityCode = StaffCode })).Status);
            Assert.True(orders.DinnerStaffOrderSubmit(Signed(new StoreDinnerStaffOrderSubmitRequestDto { TableCode = "A01", StaffCode = StaffCode, TotalFee = 18, Details = new List<UnifyOrderDetailSingle100Dto> { Line("D001", 1) } })).Status);
            string billNo = tables.TableInfo(Signed(new StoreTableInfoRequestDto { TableCode = "A01", StaffCode = StaffCode })).BillInfo.BillNo;
            var checkout = Signed(new StoreDinnerCheckoutRequestDto
            {
                BillNo = billNo,
                TableCode = "A01",
                StaffCode = StaffCode,
                AmountType = CheckoutReceive.Coll,
                PayMethods = new List<KeyValueOptionDtoExt<string, string, decimal>> { new KeyValueOptionDtoExt<string, string, decimal> { Key = "memberpay", Value = "储值卡", Remark = 18 } },
                CardId = member.CardId,
                PayPassword = "111111"
            });
            // A wrong pay password is refused.
            Assert.False(orders.DinnerCheckout(checkout).Status);
            checkout.PayPassword = "135790";
            Assert.True(orders.DinnerCheckout(checkout).Status);
            Assert.Equal(92m, Balance(member));
            var detail = members.GetExpRecordDetailList(Signed(new ExpRecordDetailListRequestDto { CardId = member.CardId, PageIndex = 1, PageSize = 100 }));
            // Column 1 of the first detail row holds the bill number.
            Assert.Equal(billNo, Tools.DataTableToJson.ToDataTable(detail.Data).Rows[0][1]);
        }
    }
}
