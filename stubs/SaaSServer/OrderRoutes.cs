// Stand-in for the shop's server: tables and dinner bills, fast-food orders, pay orders (scan and
// QR), refunds, order history, print departments and reprints.
using System;
using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Client.WcfModel.Domain;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using SOLRITRA.Client.WcfModel.Response.Members;
using SOLRITRA.Client.WcfModel.Response.Model;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SaaSServer
{
    public partial class Server
    {
        private void AddOrderRoutes()
        {
            AddTableRoutes();
            On<StoreDinnerStaffOrderSubmitRequest, StoreDinnerStaffOrderSubmitResponse>(r =>
            {
                var bill = OpenBill(r.TableCode);
                AddLines(bill, r.Details, r.StaffCode);
                if (r.PrintSmallTicket) State.Prints.Add("order " + bill.Info.BillNo);
                return new StoreDinnerStaffOrderSubmitResponse();
            });
            On<StoreDinnerChangeNumberRequest, StoreDinnerChangeNumberResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                var line = Find(bill.Details, d => d.DetailCode == r.DetailCode && d.RetreatDetailCode == null, "菜品不存在");
                if (bill.Info.CheckoutStatus != CheckoutStatus.CheckIn || r.NewNumber <= 0) throw new Refusal("不能修改数量");
                line.TotalFee = Math.Round(line.TotalFee / line.Number * r.NewNumber, 2);
                line.Number = r.NewNumber;
                Log(bill, BillLogType.Update, line.ItemName + " 数量改为 " + r.NewNumber);
                Total(bill);
                return new StoreDinnerChangeNumberResponse();
            });
            On<StoreDinnerRetireRequest, StoreDinnerRetireResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                string failed = Retire(bill, r.DishList);
                if (failed != null) throw new Refusal("退菜数量超出可退数量", new StoreDinnerRetireResponse { ErrirDetailCode = failed });
                return new StoreDinnerRetireResponse();
            });
            On<StoreDinnerPreCheckoutRequest, StoreDinnerPreCheckoutResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                var account = Account(bill, r.PayMethods, r.Free, r.ManualDerate, r.AutoDerate, r.Coupon, r.Discount);
                var network = (r.PayMethods ?? new List<KeyValueOptionExt<string, string, decimal>>()).Where(p => State.NetworkPayCodes.Contains(p.Key)).ToList();
                var reply = new StoreDinnerPreCheckoutResponse();
                if (network.Count > 0)
                {
                    // Once the guest pays the pre-bill's QR code, the bill is checked out with the pre-checkout's pay lines.
                    var order = NewPayOrder(State.NextNo("P"), network.Sum(p => p.Remark), () =>
                    {
                        AddPayments(bill, r.PayMethods);
                        Checkout(bill, account);
                    });
                    reply.HasNetworkPay = true;
                    reply.PayId = order.Id;
                    reply.NetworkPayFee = order.Amount;
                    reply.QrCodeUrl = PayUrl(order);
                }
                State.Prints.Add("precheckout " + bill.Info.BillNo + " " + account.PayAmount);
                Log(bill, BillLogType.PrintPreCheckout, "预打结账单");
                return reply;
            });
            On<StoreDinnerCheckoutRequest, StoreDinnerCheckoutResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                if (bill.Info.CheckoutStatus != CheckoutStatus.CheckIn) throw new Refusal("账单已结账");
                var account = Account(bill, r.PayMethods, r.Free, r.ManualDerate, r.AutoDerate, r.Coupon, r.Discount);
                var lines = r.PayMethods ?? new List<KeyValueOptionExt<string, string, decimal>>();
                if (!r.Free && lines.Sum(p => p.Remark) < account.PayAmount) throw new Refusal("支付金额不足");
                var reply = new StoreDinnerCheckoutResponse { ResultCode = "01" };
                var network = lines.Where(p => State.NetworkPayCodes.Contains(p.Key)).ToList();
                var stored = lines.FirstOrDefault(p => p.Key == "memberpay");
                if (r.AmountType == CheckoutReceive.Refund)
                {
                    // A refund (续单 with less to pay than was paid) goes back where it was paid from, booked as
                    // negative lines: the card that paid is credited, network payments go back at once ("03").
                    if (stored != null) Credit(bill.Info.CardId, stored.Remark, bill.Info.BillNo, r.StaffCode, staff.StaffName);
                    AddPayments(bill, lines.Select(p => Line(p.Key, p.Value, -p.Remark)).ToList());
                    Checkout(bill, account);
                    if (network.Any(p => p.Remark > 0)) reply.ResultCode = "03";
                    return reply;
                }
                // The stored-value line (memberpay) is paid from the card that the request names.
                var member = stored == null ? null : MemberPay(r.CardId, r.PayPassword, stored.Remark);
                Action checkout = () =>
                {
                    if (member != null)
                    {
                        Deduct(member, stored.Remark, bill.Info.BillNo, r.StaffCode, staff.StaffName);
                        bill.Info.CardId = member.CardId;
                    }
                    AddPayments(bill, lines);
                    Checkout(bill, account);
                };
                if (network.Count == 0)
                {
                    checkout();
                    return reply;
                }
                var order = NewPayOrder(State.NextNo("P"), network.Sum(p => p.Remark), checkout);
                if (!string.IsNullOrEmpty(r.AuthCode))
                {
                    Scan(order.Id, r.AuthCode);
                    return reply;
                }
                reply.HasNetworkPay = true;
                reply.PayId = order.Id;
                reply.NetworkPayFee = order.Amount;
                reply.QrCodeUrl = PayUrl(order);
                return reply;
            });
            On<QrCodePayResultRequest, QrCodePayResultResponse>(r =>
            {
                bool paid = Poll(r.PayId);
                return new QrCodePayResultResponse { PayState = paid ? "Complete" : "NotPay", PayStateDesc = paid ? "支付完成" : "等待支付" };
            });

            On<FastUnifyOrderRequest100, FastUnifyOrderResponse100>(r =>
            {
                // Given (赠) lines are free: the counter's own total leaves them out.
                decimal pay = (r.Details ?? new List<UnifyOrderDetailSingle100>()).Where(d => !d.IsGive).Sum(d => d.TotalFee) - r.DerateFee;
                var lines = (r.CustomPayMethods ?? new List<SOLRITRA.Client.WcfModel.Request.Order.CustomPayMethod>())
                    .Select(m => Line(m.PayCode, m.PayName, m.TotalFee)).ToList();
                if (r.PayMethod100 == PayMethod100.Custom && lines.Sum(p => p.Remark) < pay) throw new Refusal("支付金额不足");
                MemberSingleExtend member = null;
                if (r.PayMethod100 > PayMethod100.Custom)
                {
                    // The program's member card pay (its PayMethod100 goes on to MemberPay = 3).
                    member = MemberPay(r.CardId, r.PayPassword, pay);
                    lines = new List<KeyValueOptionExt<string, string, decimal>> { Line("memberpay", "储值卡", pay) };
                }
                var bill = NewBill(r.BusinessModel, r.TableCode ?? State.Store.FastTableCode, r.ManNumber, r.StaffCode);
                bill.Info.DinnerCardNo = r.DinnerCardNo;
                bill.Info.Remark = r.Remark;
                bill.Info.CardId = r.CardId;
                AddLines(bill, r.Details, r.StaffCode);
                var account = Account(bill, lines, false, r.DerateFee, 0, null, null);
                if (r.PrintSmallTicket) State.Prints.Add("order " + bill.Info.BillNo);
                if (member != null) Deduct(member, pay, bill.Info.BillNo, r.StaffCode, r.StaffName);
                if (r.PayMethod100 >= PayMethod100.Custom)
                {
                    AddPayments(bill, lines);
                    Checkout(bill, account);
                    return new FastUnifyOrderResponse100 { TotalFee = pay };
                }
                var line = r.PayMethod100 == PayMethod100.WxPay ? Line("wechatpay", "微信支付", pay) : Line("alipay", "支付宝", pay);
                var order = NewPayOrder(State.NextNo("P"), pay, () =>
                {
                    AddPayments(bill, new List<KeyValueOptionExt<string, string, decimal>> { line });
                    Checkout(bill, account);
                });
                return new FastUnifyOrderResponse100 { UnifyOrderId = order.Id, QrCodeUrl = PayUrl(order), ExpiresIn = 5, TotalFee = pay };
            });
            On<UnifyOrderPayResultRequest, UnifyOrderPayResultResponse>(r =>
            {
                if (!Poll(r.UnifyOrderId)) throw new Refusal("订单未支付");
                return new UnifyOrderPayResultResponse();
            });
            On<FastUnifyOrderMicroPayRequest, FastUnifyOrderMicroPayResponse>(r =>
            {
                Scan(r.UnifyOrderId, r.AuthCode);
                return new FastUnifyOrderMicroPayResponse();
            });
            On<StoreFastRetireRequest, StoreFastRetireResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                if (bill.Info.CheckoutStatus != CheckoutStatus.CheckOut) throw new Refusal("账单未结账");
                var refunds = (r.RefundList ?? new List<KeyValueOption<string, decimal>>()).Where(p => p.Value > 0).ToList();
                var over = refunds.FirstOrDefault(p => bill.Payments.Where(x => x.AccountId == p.Key).Sum(x => x.TotalFee) < p.Value);
                if (over != null) throw new Refusal("退款金额超出支付金额", new StoreFastRetireResponse { ErrorPayName = over.Key });
                string failed = Retire(bill, r.DishList);
                if (failed != null) throw new Refusal("退菜数量超出可退数量", new StoreFastRetireResponse { ErrirDetailCode = failed });
                AddPayments(bill, refunds.Select(p => Line(p.Key, bill.Payments.First(x => x.AccountId == p.Key).PayName, -p.Value)).ToList());
                // A card payment's refund goes back on the card that paid.
                Credit(bill.Info.CardId, refunds.Where(p => p.Key == "memberpay").Sum(p => p.Value), bill.Info.BillNo, r.StaffCode, staff.StaffName);
                Log(bill, BillLogType.Refund, "退款 " + refunds.Sum(p => p.Value));
                return new StoreFastRetireResponse();
            });

            On<StoreQueryPrintDepartmentRequest, StoreQueryPrintDepartmentResponse>(r =>
            {
                var lines = FindBill(r.BillNo).Details;
                return new StoreQueryPrintDepartmentResponse
                {
                    Departments = lines.Where(d => d.ProducedDepCode != null).GroupBy(d => d.ProducedDepCode)
                        .Select(g => new KeyValueOption<string, string> { Key = g.Key, Value = g.First().ProducedDepName }).ToList(),
                    DevDepartments = lines.Where(d => d.PrintDepCode != null).GroupBy(d => d.PrintDepCode)
                        .Select(g => new KeyValueOptionExt<string, string, string>
                        {
                            Key = g.Key,
                            Value = g.First().PrintDepName,
                            Remark = State.Departments.Where(p => p.DepCode == g.Key).Select(p => p.FirstPrinterCode).FirstOrDefault()
                        }).ToList()
                };
            });
            On<StorePosRePrintRequest, StorePosRePrintResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                var departments = (r.Departments ?? new List<string>()).Concat(r.DevDepartments ?? new List<string>());
                State.Prints.Add("posreprint " + r.BillNo + " " + r.RePrintType + " " + string.Join(",", departments));
                Log(bill, BillLogType.PosRepeat, "补打厨单");
                return new StorePosRePrintResponse();
            });

            On<StoreBillSummaryRequest, StoreBillSummaryResponse>(r =>
            {
                var bills = Bills(r.BusinessModel, r.CheckStatus, r.SearchKeyword, null);
                return new StoreBillSummaryResponse { DateStart = Today(), DateEnd = Now(), Data = ToXml(bills.Select(b => b.Info)) };
            });
            On<StoreBillSummaryByStaffRequest, StoreBillSummaryByStaffResponse>(r =>
            {
                var bills = Bills(r.BusinessModel, r.CheckStatus, r.SearchKeyword, r.StaffCode);
                return new StoreBillSummaryByStaffResponse
                {
                    BusinessDate = Today(),
                    DateStart = Today(),
                    DateEnd = Now(),
                    TotalNumber = bills.Count,
                    Bills = ToXml(Page(bills, r.PageIndex, r.PageSize).Select(b => b.Info)),
                    Summary = Summary(bills.Where(b => b.Info.CheckoutStatus == CheckoutStatus.CheckOut).ToList())
                };
            });
            On<StoreBillDetailRequest, StoreBillDetailResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                return new StoreBillDetailResponse { BillInfo = ToXml(new[] { bill.Info }), BillDetails = bill.Details, BillLogs = bill.Logs, AccountDetails = bill.Payments };
            });
        }

        private void AddTableRoutes()
        {
            On<StoreHouseKindsRequest, StoreHouseKindsResponse>(r => new StoreHouseKindsResponse { Data = State.HouseKinds });
            On<StoreHouseTablesRequest, StoreHouseTablesResponse>(r =>
            {
                var tables = State.Tables.Where(t => (string.IsNullOrEmpty(r.KindsCode) || t.KindsCode == r.KindsCode) && Match(r.TableStatus, t.Status)
                    && (r.MultTableStatus == null || r.MultTableStatus.Count == 0 || r.MultTableStatus.Contains(t.Status))
                    && Has(r.Keyword, t.TableName, t.TableCode)).ToList();
                foreach (var table in tables)
                {
                    var bill = TableBill(table.TableCode);
                    table.TotalFee = bill == null ? 0 : bill.Info.TotalFee;
                }
                return new StoreHouseTablesResponse { Data = tables };
            });
            On<StoreFastDefaultTableRequest, StoreFastDefaultTableResponse>(r => new StoreFastDefaultTableResponse { TableCode = State.Store.FastTableCode, TableName = State.Store.FastTableName });
            On<StoreTableCheckRequest, StoreTableCheckResponse>(r => new StoreTableCheckResponse { MustOpenTable = FindTable(r.TableCode).Status == HouseTableStatus.Empty });
            On<StoreTableStartRequest, StoreTableStartResponse>(r =>
            {
                var table = FindTable(r.TableCode);
                if (table.Status != HouseTableStatus.Empty) throw new Refusal("餐台不是空台");
                var bill = NewBill(BusinessModel.Dinner, table.TableCode, r.ManNumber, r.IdentityCode);
                bill.Info.IdentityType = r.IdentityType;
                bill.Info.IdentityName = r.IdentityName ?? bill.Info.IdentityName;
                bill.Info.CustomerType = r.CustomerType;
                bill.Info.CustomerCode = r.CustomerCode;
                Seat(table, bill);
                return new StoreTableStartResponse();
            });
            On<StoreTableInfoRequest, StoreTableInfoResponse>(r =>
            {
                var table = FindTable(r.TableCode);
                var bill = TableBill(table.TableCode);
                var reply = new StoreTableInfoResponse
                {
                    TableCode = table.TableCode,
                    TableName = table.TableName,
                    TableNumber = table.ManNumber,
                    TableStatus = table.Status,
                    KindsCode = table.KindsCode,
                    HouseDepCode = table.HouseDepCode
                };
                if (bill == null) return reply;
                reply.BillInfo = bill.Info;
                reply.BillDetails = bill.Details;
                reply.TotalFee = bill.Info.TotalFee;
                if (r.ReturnLastAccountInfo && bill.Account != null)
                {
                    reply.LastAccountInfo = bill.Account;
                    reply.LastAccountDetails = bill.Payments;
                }
                return reply;
            });
            On<StoreTableBillInfoRequest, StoreTableBillInfoResponse>(r =>
            {
                var table = FindTable(r.TableCode);
                var bill = TableBill(table.TableCode);
                return new StoreTableBillInfoResponse { TableCode = table.TableCode, TableName = table.TableName, TableStatus = table.Status, BillInfo = bill == null ? null : bill.Info };
            });
            On<StoreTableBillLogsRequest, StoreTableBillLogsResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                var table = State.Tables.FirstOrDefault(t => t.TableCode == bill.Info.TableCode);
                return new StoreTableBillLogsResponse { TableCode = bill.Info.TableCode, TableName = table == null ? State.Store.FastTableName : table.TableName, BillLogs = bill.Logs };
            });
            On<StoreModifyBillInfoRequest, StoreModifyBillInfoResponse>(r =>
            {
                var bill = OpenBill(r.TableCode);
                bill.Info.ManNumber = FindTable(r.TableCode).ManNumber = r.ManNumber;
                bill.Info.DateStart = r.DateStart;
                Log(bill, BillLogType.Update, "人数 " + r.ManNumber + "，开台时间 " + r.DateStart);
                return new StoreModifyBillInfoResponse();
            });
            On<StoreTableTransferRequest, StoreTableTransferResponse>(r =>
            {
                var bill = OpenBill(r.OldTableCode);
                var to = FindTable(r.NewTableCode);
                if (to.Status != HouseTableStatus.Empty) throw new Refusal("目标餐台不是空台");
                Free(FindTable(r.OldTableCode));
                bill.Info.TableCode = to.TableCode;
                bill.Info.IsTransferTable = to.IsTransferTable = DefaultBoolean.True;
                Seat(to, bill);
                Log(bill, BillLogType.Transfer, "由 " + r.OldTableCode + " 转到 " + r.NewTableCode);
                return new StoreTableTransferResponse();
            });
            On<StoreTableMergeRequest, StoreTableMergeResponse>(r =>
            {
                var from = OpenBill(r.OldTableCode);
                var into = OpenBill(r.NewTableCode);
                if (from == into) throw new Refusal("不能并入同一餐台");
                foreach (var line in from.Details)
                {
                    line.MergeBeforeBillNo = line.BillNo;
                    line.MergeBeforeDetailCode = line.DetailCode;
                    line.BillNo = into.Info.BillNo;
                    into.Details.Add(line);
                }
                into.Logs.AddRange(from.Logs);
                into.Info.ManNumber += from.Info.ManNumber;
                into.Info.IsMergeTable = FindTable(r.NewTableCode).IsMergeTable = DefaultBoolean.True;
                State.Bills.Remove(from);
                Free(FindTable(r.OldTableCode));
                Log(into, BillLogType.Merge, r.OldTableCode + " 并入 " + r.NewTableCode);
                Total(into);
                return new StoreTableMergeResponse();
            });
            On<StoreTableContinueRequest, StoreTableContinueResponse>(r =>
            {
                var table = FindTable(r.TableCode);
                var bill = TableBill(table.TableCode);
                if (bill == null || bill.Info.BillNo != r.BillNo || bill.Info.CheckoutStatus != CheckoutStatus.CheckOut) throw new Refusal("账单不能继续用台");
                bill.Info.CheckoutStatus = CheckoutStatus.CheckIn;
                bill.Info.DateEnd = bill.Info.CheckoutDate = null;
                // 续单: the bill keeps its last account, which the checkout window offsets or clears.
                table.Status = HouseTableStatus.Renew;
                Log(bill, BillLogType.Continue, "继续用台");
                return new StoreTableContinueResponse();
            });
            On<StoreTableClearRequest, StoreTableClearResponse>(r =>
            {
                var table = FindTable(r.TableCode);
                var bill = TableBill(table.TableCode);
                if (table.Status == HouseTableStatus.InUse && bill != null && bill.Details.Count > 0) throw new Refusal("餐台还有未结账单");
                if (table.Status == HouseTableStatus.InUse && bill != null) State.Bills.Remove(bill);
                Free(table);
                return new StoreTableClearResponse();
            });
            On<StoreTableClearAllRequest, StoreTableClearAllResponse>(r =>
            {
                var done = State.Tables.Where(t => t.Status == HouseTableStatus.Checkout).ToList();
                done.ForEach(Free);
                return new StoreTableClearAllResponse { Size = done.Count };
            });
            On<StoreTableClearCheckoutRequest, StoreTableClearCheckoutResponse>(r =>
            {
                var table = FindTable(r.TableCode);
                var bill = FindBill(r.BillNo);
                // A checked-out bill, or a continued one (续单) that still holds its last account.
                if (TableBill(table.TableCode) != bill || bill.Account == null) throw new Refusal("账单没有结账");
                bool network = bill.Payments.Any(p => State.NetworkPayCodes.Contains(p.AccountId));
                // The card gets back the net of what it paid; network payments go back along their route ("03").
                Credit(bill.Info.CardId, bill.Payments.Where(p => p.AccountId == "memberpay").Sum(p => p.TotalFee), bill.Info.BillNo, r.StaffCode, staff.StaffName);
                bill.Payments.Clear();
                bill.Account = null;
                bill.Info.CheckoutStatus = CheckoutStatus.CheckIn;
                bill.Info.DateEnd = bill.Info.CheckoutDate = null;
                table.Status = HouseTableStatus.InUse;
                Log(bill, BillLogType.CleanCheckout, "清除结账");
                return new StoreTableClearCheckoutResponse { ResultCode = network ? "03" : "01" };
            });
            On<StoreCounterSettleRequest, StoreCounterSettleResponse>(r =>
            {
                var bill = OpenBill(r.TableCode);
                if (bill.Info.BillNo != r.BillNo) throw new Refusal("账单不属于该餐台");
                Log(bill, BillLogType.CounterSettlement, "柜台结账");
                return new StoreCounterSettleResponse();
            });
        }

        private StoreHouseTableResponseSingle FindTable(string tableCode)
        {
            return Find(State.Tables, t => t.TableCode == tableCode, "餐台不存在");
        }

        private Bill FindBill(string billNo)
        {
            return Find(State.Bills, b => b.Info.BillNo == billNo, "账单不存在");
        }

        /// <summary>The bill the table holds (open or checked out), or null.</summary>
        private Bill TableBill(string tableCode)
        {
            string billNo;
            return State.TableBills.TryGetValue(tableCode, out billNo) ? State.Bills.FirstOrDefault(b => b.Info.BillNo == billNo) : null;
        }

        private Bill OpenBill(string tableCode)
        {
            FindTable(tableCode);
            var bill = TableBill(tableCode);
            if (bill == null || bill.Info.CheckoutStatus != CheckoutStatus.CheckIn) throw new Refusal("餐台没有未结账单");
            return bill;
        }

        private void Seat(StoreHouseTableResponseSingle table, Bill bill)
        {
            // A continued bill (one with a last account) stays 续单 at the table it moves to.
            table.Status = bill.Account != null ? HouseTableStatus.Renew : HouseTableStatus.InUse;
            table.ManNumber = bill.Info.ManNumber;
            State.TableBills[table.TableCode] = bill.Info.BillNo;
        }

        private void Free(StoreHouseTableResponseSingle table)
        {
            table.Status = HouseTableStatus.Empty;
            table.ManNumber = 0;
            table.IsTransferTable = table.IsMergeTable = DefaultBoolean.False;
            State.TableBills.Remove(table.TableCode);
        }

        private Bill NewBill(BusinessModel model, string tableCode, int manNumber, string staffCode)
        {
            var opener = State.Staff.FirstOrDefault(s => s.StaffCode == staffCode) ?? staff;
            var bill = new Bill
            {
                Info = new BillInfoResponse
                {
                    Id = Guid.NewGuid().ToString("N"),
                    StoreId = State.Store.StoreId,
                    BillNo = State.NextNo("B"),
                    TableCode = tableCode,
                    ManNumber = manNumber,
                    BusinessModel = model,
                    IdentityCode = opener.StaffCode,
                    IdentityName = opener.StaffName,
                    DateStart = Now(),
                    BusinessDate = Today(),
                    CheckoutStatus = CheckoutStatus.CheckIn
                }
            };
            State.Bills.Add(bill);
            return bill;
        }

        /// <summary>Order lines onto the bill; their wire names carry over, their totals stand as sent.</summary>
        private void AddLines(Bill bill, List<UnifyOrderDetailSingle100> details, string staffCode)
        {
            foreach (var detail in details ?? new List<UnifyOrderDetailSingle100>())
            {
                var line = Copy<UseTableBillDetailResponse>(detail);
                line.BillNo = bill.Info.BillNo;
                line.StoreId = bill.Info.StoreId;
                line.DetailCode = State.NextNo("L");
                line.Remark = detail.Remark;
                line.OperType = detail.IsGive ? DetailOperType.Give : DetailOperType.Orders;
                line.OrderTakerCode = staffCode ?? staff.StaffCode;
                line.OrderTakerName = staff.StaffName;
                line.OrderTime = line.CreateOn = Now();
                line.CheckoutStatus = CheckoutStatus.CheckIn;
                bill.Details.Add(line);
                CountSale(detail);
            }
            Total(bill);
        }

        private static void Total(Bill bill)
        {
            bill.Info.TotalFee = bill.Details.Sum(d => d.TotalFee);
        }

        private void Log(Bill bill, BillLogType type, string text)
        {
            bill.Logs.Add(new UseTableBillLogsResponse
            {
                Id = Guid.NewGuid().ToString("N"),
                StoreId = bill.Info.StoreId,
                BillNo = bill.Info.BillNo,
                LogType = type,
                LogDesc = text,
                OperType = BillLogOperType.Staff,
                OperUserCode = staff.StaffCode,
                OperUserName = staff.StaffName,
                CreateOn = Now()
            });
        }

        /// <summary>
        /// Return lines (negative, pointing back through RetreatDetailCode) for each (detail code,
        /// number); nothing is returned and the failing code comes back when a number exceeds what is left.
        /// </summary>
        private string Retire(Bill bill, List<KeyValueOption<string, decimal>> dishes)
        {
            var returns = (dishes ?? new List<KeyValueOption<string, decimal>>()).Where(d => d.Value > 0).ToList();
            foreach (var item in returns)
            {
                var line = bill.Details.FirstOrDefault(d => d.DetailCode == item.Key && d.RetreatDetailCode == null);
                if (line == null || line.Number + bill.Details.Where(d => d.RetreatDetailCode == item.Key).Sum(d => d.Number) < item.Value) return item.Key;
            }
            foreach (var item in returns)
            {
                var line = bill.Details.First(d => d.DetailCode == item.Key);
                var back = Copy<UseTableBillDetailResponse>(line);
                back.DetailCode = State.NextNo("L");
                back.RetreatDetailCode = line.DetailCode;
                back.Number = -item.Value;
                back.TotalFee = -Math.Round(line.TotalFee / line.Number * item.Value, 2);
                back.OperType = DetailOperType.Refunds;
                back.OrderTime = back.CreateOn = Now();
                bill.Details.Add(back);
                Log(bill, BillLogType.Retreat, "退 " + line.ItemName + " " + item.Value);
            }
            Total(bill);
            return null;
        }

        private static KeyValueOptionExt<string, string, decimal> Line(string payCode, string payName, decimal amount)
        {
            return new KeyValueOptionExt<string, string, decimal> { Key = payCode, Value = payName, Remark = amount };
        }

        private void AddPayments(Bill bill, List<KeyValueOptionExt<string, string, decimal>> lines)
        {
            bill.Payments.AddRange(lines.Select(p => new AccountDetailResponse { AccountId = p.Key, StoreId = bill.Info.StoreId, BillNo = bill.Info.BillNo, PayName = p.Value, TotalFee = p.Remark }));
        }

        /// <summary>
        /// What is left to pay: the total less derates, coupon and discount (applied at the scheme's
        /// or the given rate to lines that allow it; a rate is the part taken off, 0.12 for 8.8折, as
        /// Tools.Util and the program read it) and less what stands paid already; nothing when free.
        /// </summary>
        private AccountResponse Account(Bill bill, List<KeyValueOptionExt<string, string, decimal>> lines, bool free, decimal manualDerate, decimal autoDerate, CouponRequest coupon, DiscountRequest discount)
        {
            var scheme = discount == null || string.IsNullOrEmpty(discount.DiscountId) ? null : Find(State.Discounts, d => d.DiscountId == discount.DiscountId, "折扣方案不存在");
            decimal rate = scheme != null ? scheme.Rate : discount != null ? discount.Rate : 0;
            decimal discountFee = Math.Round(bill.Details.Where(d => d.CanDiscount).Sum(d => d.TotalFee) * rate, 2);
            decimal couponFee = coupon == null ? 0 : coupon.FaceValue;
            decimal pay = free ? 0 : bill.Info.TotalFee - manualDerate - autoDerate - couponFee - discountFee - bill.Payments.Sum(p => p.TotalFee);
            return new AccountResponse
            {
                Id = Guid.NewGuid().ToString("N"),
                StoreId = bill.Info.StoreId,
                BillNo = bill.Info.BillNo,
                CheckoutUserCode = staff.StaffCode,
                CheckoutUserName = staff.StaffName,
                TotalFee = bill.Info.TotalFee,
                DiscountType = discount == null ? DiscountType.Null : discount.Type,
                DiscountRate = rate,
                DiscountFee = discountFee,
                SchemeName = scheme == null ? null : scheme.Name,
                DiscountId = scheme == null ? null : scheme.DiscountId,
                Free = free ? DefaultBoolean.True : DefaultBoolean.False,
                ManualDerate = manualDerate,
                AutoDerate = autoDerate,
                CouponFee = couponFee,
                PayAmount = Math.Max(pay, 0),
                ActualPayAmount = (lines ?? new List<KeyValueOptionExt<string, string, decimal>>()).Sum(p => p.Remark)
            };
        }

        private void Checkout(Bill bill, AccountResponse account)
        {
            account.AccountDate = bill.Info.CheckoutDate = bill.Info.DateEnd = Now();
            bill.Account = account;
            bill.Info.CheckoutStatus = CheckoutStatus.CheckOut;
            foreach (var line in bill.Details) line.CheckoutStatus = CheckoutStatus.CheckOut;
            var table = State.Tables.FirstOrDefault(t => TableBill(t.TableCode) == bill);
            if (table != null) table.Status = HouseTableStatus.Checkout;
            Log(bill, BillLogType.Checkout, "结账 " + account.ActualPayAmount);
        }

        private List<Bill> Bills(BusinessModel? model, CheckoutStatus? status, string keyword, string staffCode)
        {
            return State.Bills.Where(b => Match(model, b.Info.BusinessModel) && Match(status, b.Info.CheckoutStatus)
                && Has(keyword, b.Info.BillNo, b.Info.TableCode)
                && (string.IsNullOrEmpty(staffCode) || b.Info.IdentityCode == staffCode)).ToList();
        }

        private PayOrder NewPayOrder(string id, decimal amount, Action onPaid)
        {
            var order = new PayOrder { Id = id, Amount = amount, OnPaid = onPaid };
            State.PayOrders[id] = order;
            return order;
        }

        private string PayUrl(PayOrder order)
        {
            return root + "/pay/" + order.Id;
        }

        private void Pay(PayOrder order)
        {
            order.Paid = true;
            order.OnPaid();
        }

        /// <summary>A QR order is taken as paid when it is asked about again after a first poll.</summary>
        private bool Poll(string orderId)
        {
            var order = Find(State.PayOrders.Values, o => o.Id == orderId, "支付订单不存在");
            // In this stub the order is marked paid by the second poll itself, with no payment
            // service asked. A real pay order is paid only once the payer pays, so a test can see
            // "Complete" without any payment made.
            if (!order.Paid && order.Polled) Pay(order);
            order.Polled = true;
            return order.Paid;
        }

        /// <summary>A scanned auth code pays the order when it is 18 digits; any other is refused.</summary>
        private void Scan(string orderId, string authCode)
        {
            var order = Find(State.PayOrders.Values, o => o.Id == orderId, "支付订单不存在");
            if (order.Paid) throw new Refusal("订单已支付");
            // Only the form of the code is checked in this stub, and no payment service receives
            // it. Any 18-digit string pays the whole order at once.
            if (authCode == null || authCode.Length != 18 || !authCode.All(char.IsDigit)) throw new Refusal("付款码无效");
            Pay(order);
        }
    }
}
