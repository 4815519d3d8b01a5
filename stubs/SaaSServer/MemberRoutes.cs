// Stand-in for the shop's server: members, verification codes, recharges (cash, scan, QR),
// revokes, cut payments, pay passwords, and the member record lists and stats.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Request.Members;
using SOLRITRA.Client.WcfModel.Request.SendVerCode;
using SOLRITRA.Client.WcfModel.Response.Members;
using SOLRITRA.Client.WcfModel.Response.SendVerCode;
using SOLRITRA.Utils.Enums;

namespace SaaSServer
{
    public partial class Server
    {
        private readonly Random random = new Random();

        private void AddMemberRoutes()
        {
            On<VerCodeMemberRequest, VerCodeMemberResponse>(r =>
            {
                if (string.IsNullOrEmpty(r.PhoneNum)) throw new Refusal("请输入手机号");
                State.VerCodes[r.PhoneNum] = random.Next(100000, 1000000).ToString();
                // No SMS goes out: the code shows on the stand-in's console, for the add and edit member windows.
                Console.WriteLine("验证码 " + r.PhoneNum + ": " + State.VerCodes[r.PhoneNum]);
                return new VerCodeMemberResponse();
            });
            On<EditMemberRequest, EditMemberResponse>(r =>
            {
                CheckNewPhone(null, r.PhoneNum, r.VerCode);
                var member = Copy<MemberSingleExtend>(r);
                member.Id = Guid.NewGuid().ToString("N");
                member.CardId = Guid.NewGuid().ToString("N");
                if (r.AutoGenerateCardNo || string.IsNullOrEmpty(member.CardNo)) member.CardNo = State.NextNo("8");
                member.AccountNo = State.Store.MerchantNo;
                member.OpenDate = member.CreateOn = Now();
                member.RegSource = RegSource.StaffCreate;
                member.RegStoreId = State.Store.StoreId;
                member.RegStoreName = State.Store.StoreName;
                member.GradeCode = member.GradeCode ?? State.Grades[0].GradeCode;
                SetGrade(member);
                State.Members.Add(member);
                return new EditMemberResponse();
            });
            On<EditMemberRequest, EditMemberResponse>(new EditMemberRequest { Id = "-" }.GetApiName(), r =>
            {
                var member = FindMember(m => m.Id == r.Id);
                CheckNewPhone(member, r.PhoneNum, r.VerCode);
                JsonConvert.PopulateObject(JsonConvert.SerializeObject(r, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }), member);
                SetGrade(member);
                return new EditMemberResponse();
            });
            On<DelMemberRequest, DelMemberResponse>(r =>
            {
                State.Members.Remove(FindMember(m => m.Id == r.Id));
                return new DelMemberResponse();
            });
            On<MemberRequest, MemberResponse>(r => new MemberResponse { Data = FindMember(m => m.CardId == r.CardId || m.CardNo == r.CardId) });
            On<MemberListRequest, MemberListResponse>(r =>
            {
                var members = Members(r.KeyWord, r.SearchType, r.StartTime, r.EndTime);
                return new MemberListResponse { TotalNumber = members.Count, TotalPage = Pages(members.Count, r.PageSize), Data = Page(members, r.PageIndex, r.PageSize) };
            });
            On<MemberGradeListRequest, MemberGradeListResponse>(r => new MemberGradeListResponse { Data = State.Grades });
            On<MemberGiftRuleListRequest, MemberGiftRuleListResponse>(r => new MemberGiftRuleListResponse { Data = State.GiftRules });

            On<MemberRechargeRequest, MemberRechargeResponse>(r =>
            {
                var member = FindMember(m => m.Id == r.MemberId);
                if (r.Money <= 0) throw new Refusal("请输入充值金额");
                bool network = State.NetworkPayCodes.Contains(r.Paycode);
                var rule = State.GiftRules.Where(g => g.RechargeAmounts <= r.Money).OrderByDescending(g => g.RechargeAmounts).FirstOrDefault();
                var record = new RechangeRecordSingle
                {
                    OrderNo = State.NextNo("R"),
                    AccountNo = member.AccountNo,
                    CardId = member.CardId,
                    CardNo = member.CardNo,
                    RechargingAmount = member.Balance,
                    RechargeAmount = r.Money,
                    GiveAmount = rule == null ? 0 : rule.GiftAmounts,
                    RechargeMethod = !network ? RechargeMethod.Custom : r.Paycode == "alipay" ? RechargeMethod.Alipay : RechargeMethod.Wxpay,
                    RechargeMethodDesc = PayName(r.Paycode),
                    RechargeStatus = RechargeStatus.WaitingPay,
                    RechargeDate = Now(),
                    CreatorCode = r.StaffCode,
                    CreatorName = r.StaffName,
                    CreatorStoreId = State.Store.StoreId,
                    Name = member.Name,
                    PhoneNum = member.PhoneNum,
                    GradeName = member.GradeName
                };
                State.Recharges.Add(record);
                var info = new Info { OrderNo = record.OrderNo, TotalFee = r.Money, PayName = record.RechargeMethodDesc };
                Action recharged = () =>
                {
                    member.Balance += record.RechargeAmount + record.GiveAmount;
                    member.TotalRecharge += record.RechargeAmount;
                    record.RechargedAmount = member.Balance;
                    record.RechargeStatus = RechargeStatus.RechargeComplete;
                };
                if (!network)
                {
                    recharged();
                    return new MemberRechargeResponse { Info = info };
                }
                var order = NewPayOrder(record.OrderNo, r.Money, recharged);
                info.ShowQrCode = r.TradeType != TradeType.MICROPAY;
                info.QrCodeUrl = PayUrl(order);
                info.ExpiresIn = 5;
                return new MemberRechargeResponse { Info = info };
            });
            On<MemberRechargeMicroPayRequest, MemberRechargeMicroPayResponse>(r =>
            {
                Scan(r.UnifyOrderId, r.AuthCode);
                return new MemberRechargeMicroPayResponse();
            });
            On<MemberRechargeResultRequest, MemberRechargeResultResponse>(r =>
            {
                if (!Poll(r.OrderNo)) throw new Refusal("充值订单未支付");
                return new MemberRechargeResultResponse();
            });
            On<RevokeRechargeRequest, RevokeRechargeResponse>(r =>
            {
                var record = Find(State.Recharges, x => x.OrderNo == r.BillNo && x.RechargeStatus == RechargeStatus.RechargeComplete && !x.HasRevoke, "充值记录不存在或已撤销");
                var member = FindMember(m => m.CardId == record.CardId);
                decimal back = record.RechargeAmount + record.GiveAmount;
                if (member.Balance < back) throw new Refusal("余额不足，不能撤销");
                member.Balance -= back;
                member.TotalRecharge -= record.RechargeAmount;
                record.HasRevoke = true;
                record.RevokeCode = r.StaffCode;
                record.RevokeName = r.StaffName;
                record.RevokeDate = Now();
                return new RevokeRechargeResponse();
            });
            On<MemberCutPaymentRequest, MemberCutPaymentResponse>(r =>
            {
                var member = FindMember(m => m.Id == r.MemberId);
                if (r.CutAmount <= 0) throw new Refusal("请输入扣款金额");
                if (r.IsIntegral)
                {
                    if (member.Integral < r.CutAmount) throw new Refusal("积分不足");
                    AddIntegral(member, -(long)r.CutAmount, r.Remark, r.StaffCode, r.StaffName);
                    return new MemberCutPaymentResponse();
                }
                if (member.Balance < r.CutAmount) throw new Refusal("余额不足");
                Deduct(member, r.CutAmount, r.Remark, r.StaffCode, r.StaffName);
                return new MemberCutPaymentResponse();
            });
            On<MemberHasSetPayPassRequest, MemberHasSetPayPassResponse>(r =>
            {
                if (string.IsNullOrEmpty(FindMember(m => m.CardNo == r.CardNo).PayPass)) throw new Refusal("未设置支付密码");
                // Code "01" is what makes the member picker ask for the pay password.
                return new MemberHasSetPayPassResponse { Code = "01" };
            });
            On<MemberCheckPayPasswordRequest, MemberCheckPayPasswordResponse>(r =>
            {
                var member = FindMember(m => m.CardNo == r.CardNo);
                if (string.IsNullOrEmpty(member.PayPass)) throw new Refusal("未设置支付密码");
                if (member.PayPass != r.PayPassword) throw new Refusal("支付密码错误");
                return new MemberCheckPayPasswordResponse();
            });

            On<MemberExpRecordListRequest, MemberExpRecordListResponse>(r =>
            {
                var records = Members(r.KeyWord).Select(m => ExpRecord(m, r.StartTime, r.EndTime)).ToList();
                return new MemberExpRecordListResponse { Count = records.Count, PageCount = Pages(records.Count, r.PageSize), Data = Page(records, r.PageIndex, r.PageSize) };
            });
            On<ExpRecordDetailListRequest, ExpRecordDetailListResponse>(r =>
                // One row a payment; the consumption detail window reads the bill number from the second column.
                new ExpRecordDetailListResponse { Data = JsonConvert.SerializeObject(State.Deductions.Where(d => d.CardId == r.CardId && Within(d.CreateOn, r.StartTime, r.EndTime)).Select(d => new { d.CreateOn, BillNo = d.Note, d.ExpAmount, d.SysDesc }).ToList()) });
            On<MemberDeductionsListRequest, MemberDeductionsListResponse>(r =>
            {
                var records = State.Deductions.Where(d => Has(r.KeyWord, d.Name, d.PhoneNum, d.CardNo) && Within(d.CreateOn, r.StartTime, r.EndTime)).ToList();
                return new MemberDeductionsListResponse { Count = records.Count, PageCount = Pages(records.Count, r.PageSize), Data = Page(records, r.PageIndex, r.PageSize), TotalFee = records.Sum(d => d.ExpAmount) };
            });
            On<MemberRechangeRecordListRequest, MemberRechangeRecordListResponse>(r =>
            {
                var records = Recharges(r.KeyWord, r.HasRevoke, r.StartTime, r.EndTime).Where(x => (r.RechargeStatus < 0 || (int)x.RechargeStatus == r.RechargeStatus) && (r.RechargeMethod < 0 || (int)x.RechargeMethod == r.RechargeMethod)).ToList();
                return new MemberRechangeRecordListResponse { Count = records.Count, PageCount = Pages(records.Count, r.PageSize), Data = Page(records, r.PageIndex, r.PageSize) };
            });
            On<IntegralRecordListRequest, IntegralRecordListResponse>(r =>
            {
                var records = Integrals(r.KeyWord, r.StartTime, r.EndTime);
                return new IntegralRecordListResponse { Count = records.Count, PageCount = Pages(records.Count, r.PageSize), Data = Page(records, r.PageIndex, r.PageSize) };
            });
            On<MemberArchivesStatsRequest, MemberArchivesStatsResponse>(r =>
            {
                var members = Members(r.KeyWord, r.SearchType, r.StatrTime, r.EndTime);
                return new MemberArchivesStatsResponse { Balance = members.Sum(m => m.Balance), Integral = (int)members.Sum(m => m.Integral), EditCount = members.Count };
            });
            On<MemberExpRecordStatsRequest, MemberExpRecordStatsResponse>(r =>
            {
                var records = Members(r.KeyWord).Select(m => ExpRecord(m, r.StatrTime, r.EndTime)).ToList();
                int times = records.Sum(x => x.XiaoFeiCiShu);
                decimal paid = records.Sum(x => x.LeiJiShiShou);
                return new MemberExpRecordStatsResponse
                {
                    Data = new MemberExpRecordSingle
                    {
                        XiaoFeiCiShu = times,
                        LeiJiYingShou = paid,
                        LeiJiShiShou = paid,
                        KeDanJunJia = times == 0 ? 0 : Math.Round(paid / times, 2),
                        LeiJiChuZhi = records.Sum(x => x.LeiJiChuZhi),
                        LeiJiJiFen = records.Sum(x => x.LeiJiJiFen),
                        Balance = records.Sum(x => x.Balance)
                    }
                };
            });
            On<MemberRechangeStatsRequest, MemberRechangeStatsResponse>(r =>
            {
                var records = Recharges(r.KeyWord, r.HasRevoke, r.StatrTime, r.EndTime).Where(x => x.RechargeStatus == RechargeStatus.RechargeComplete && x.HasRevoke == r.HasRevoke).ToList();
                return new MemberRechangeStatsResponse
                {
                    TotalFee = records.Sum(x => x.RechargeAmount),
                    GiveTotalFee = records.Sum(x => x.GiveAmount),
                    Data = records.GroupBy(x => x.RechargeMethodDesc).Select(g => new TotalFeeInfo { Desc = g.Key, TotalFee = g.Sum(x => x.RechargeAmount) }).ToList()
                };
            });
            On<MemberIntegralStatsRequest, MemberIntegralStatsResponse>(r =>
            {
                var records = Integrals(r.KeyWord, r.StatrTime, r.EndTime);
                return new MemberIntegralStatsResponse
                {
                    IncreaseTotalFee = records.Where(i => i.IntegralChangeType == IntegralChangeType.Plus).Sum(i => i.ChangeIntergral),
                    ReduceTotalFee = records.Where(i => i.IntegralChangeType == IntegralChangeType.Minus).Sum(i => i.ChangeIntergral)
                };
            });
        }

        private MemberSingleExtend FindMember(Func<MemberSingleExtend, bool> match)
        {
            return Find(State.Members, match, "会员不存在");
        }

        /// <summary>
        /// Members matching the keyword; the search type (MemberSearchType) puts the join date (0) or
        /// the last consumption (1) in the time range, any other puts neither.
        /// </summary>
        private List<MemberSingleExtend> Members(string keyword, int searchType = -1, string start = null, string end = null)
        {
            return State.Members.Where(m => Has(keyword, m.Name, m.PhoneNum, m.CardNo)
                && (searchType != (int)MemberSearchType.入会时间 && searchType != (int)MemberSearchType.最近消费 || Within(searchType == (int)MemberSearchType.入会时间 ? m.OpenDate : m.LastDate, start, end))).ToList();
        }

        private List<IntegralRecordSingle> Integrals(string keyword, string start, string end)
        {
            return State.Integrals.Where(i => Has(keyword, i.Name, i.PhoneNum, i.CardNo) && Within(i.CreateOn, start, end)).ToList();
        }

        /// <summary>Recharges matching the keyword and time range; with hasRevoke only the revoked ones.</summary>
        private List<RechangeRecordSingle> Recharges(string keyword, bool hasRevoke, string start, string end)
        {
            return State.Recharges.Where(x => Has(keyword, x.Name, x.PhoneNum, x.CardNo) && (!hasRevoke || x.HasRevoke) && Within(x.RechargeDate, start, end)).ToList();
        }

        /// <summary>A new or changed phone number must be free and carry the code sent to it.</summary>
        private void CheckNewPhone(MemberSingleExtend member, string phone, string verCode)
        {
            if (member != null && member.PhoneNum == phone) return;
            string sent;
            if (string.IsNullOrEmpty(phone) || !State.VerCodes.TryGetValue(phone, out sent) || sent != verCode) throw new Refusal("验证码错误");
            if (State.Members.Any(m => m.PhoneNum == phone)) throw new Refusal("该手机号已是会员");
            State.VerCodes.Remove(phone);
        }

        private void SetGrade(MemberSingleExtend member)
        {
            var grade = Find(State.Grades, g => g.GradeCode == member.GradeCode, "会员等级不存在");
            member.GradeName = grade.GradeName;
            member.DiscountRate = grade.DiscountRate;
            member.AccountType = grade.AccountType;
        }

        private string PayName(string payCode)
        {
            var method = State.PayMethods.FirstOrDefault(p => p.PayCode == payCode);
            return method != null ? method.PayName : payCode == "alipay" ? "支付宝" : State.NetworkPayCodes.Contains(payCode) ? "微信支付" : payCode;
        }

        private void AddIntegral(MemberSingleExtend member, long change, string note, string staffCode, string staffName)
        {
            State.Integrals.Add(new IntegralRecordSingle
            {
                Id = Guid.NewGuid().ToString("N"),
                AccountNo = member.AccountNo,
                AccountType = member.AccountType,
                CardId = member.CardId,
                CardNo = member.CardNo,
                IntegralChangeType = change < 0 ? IntegralChangeType.Minus : IntegralChangeType.Plus,
                ChangingIntergral = member.Integral,
                ChangeIntergral = Math.Abs(change),
                ChangedIntergral = member.Integral + change,
                Note = note,
                CreateOn = Now(),
                CreatorCode = staffCode,
                CreatorName = staffName,
                CreatorStoreId = State.Store.StoreId,
                Name = member.Name,
                PhoneNum = member.PhoneNum,
                GradeName = member.GradeName
            });
            member.Integral += change;
        }

        /// <summary>The member whose card pays: its pay password must match and its balance cover the amount.</summary>
        private MemberSingleExtend MemberPay(string cardId, string payPassword, decimal amount)
        {
            var member = FindMember(m => m.CardId == cardId);
            if (string.IsNullOrEmpty(member.PayPass) || member.PayPass != payPassword) throw new Refusal("支付密码错误");
            if (member.Balance < amount) throw new Refusal("会员余额不足");
            return member;
        }

        /// <summary>A payment from the member's balance, which earns one point for each whole yuan.</summary>
        private void Deduct(MemberSingleExtend member, decimal amount, string note, string staffCode, string staffName)
        {
            TakeBalance(member, amount, note, staffCode, staffName);
            member.TotalConsumption += amount;
            member.MealTimes++;
            member.LastDate = Now();
            AddIntegral(member, (long)amount, "消费积分", staffCode, staffName);
        }

        /// <summary>A refund to the card that paid: its balance goes up, recorded as a negative deduction.</summary>
        private void Credit(string cardId, decimal amount, string note, string staffCode, string staffName)
        {
            if (amount > 0) TakeBalance(FindMember(m => m.CardId == cardId), -amount, note, staffCode, staffName);
        }

        private void TakeBalance(MemberSingleExtend member, decimal amount, string note, string staffCode, string staffName)
        {
            State.Deductions.Add(new MemberDeductionsSingle
            {
                Name = member.Name,
                PhoneNum = member.PhoneNum,
                CardId = member.CardId,
                CardNo = member.CardNo,
                ExpingAmount = member.Balance,
                ExpAmount = amount,
                ExpedAmount = member.Balance - amount,
                ExpType = ExpType.StaffCheckout,
                SysDesc = amount < 0 ? "会员退款" : "会员扣款",
                Note = note,
                CreateOn = Now(),
                CreatorCode = staffCode,
                CreatorName = staffName,
                CreatorStoreId = State.Store.StoreId
            });
            member.Balance -= amount;
        }

        /// <summary>A member's consumption totals, from the balance payments taken in the time range.</summary>
        private MemberExpRecordSingle ExpRecord(MemberSingleExtend member, string start, string end)
        {
            var paid = State.Deductions.Where(d => d.CardId == member.CardId && Within(d.CreateOn, start, end)).ToList();
            // Refunds to the card are negative records: they lower the totals but are no visit.
            int times = paid.Count(d => d.ExpAmount > 0);
            return new MemberExpRecordSingle
            {
                AccountNo = member.AccountNo,
                AccountType = (int)member.AccountType,
                CardId = member.CardId,
                CardNo = member.CardNo,
                PhoneNum = member.PhoneNum,
                Name = member.Name,
                GradeName = member.GradeName,
                XiaoFeiCiShu = times,
                LeiJiYingShou = paid.Sum(d => d.ExpAmount),
                LeiJiShiShou = paid.Sum(d => d.ExpAmount),
                KeDanJunJia = times == 0 ? 0 : Math.Round(paid.Sum(d => d.ExpAmount) / times, 2),
                LeiJiChuZhi = member.TotalRecharge,
                LeiJiJiFen = (int)member.Integral,
                Balance = member.Balance
            };
        }
    }
}
