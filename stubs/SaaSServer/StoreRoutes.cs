// Stand-in for the shop's server: system, terminal binding, staff login, store info, menu, combos,
// sell-out, printing and updater paths.
using System;
using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Client.WcfModel.Domain;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SaaSServer
{
    public partial class Server
    {
        private void AddStoreRoutes()
        {
            On<SysDateTimeRequest, SysDateTimeResponse>(r => new SysDateTimeResponse { DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") });
            On<StoreQueryUserRequest, StoreQueryUserResponse>(r =>
            {
                var users = State.Users.Where(u => u.Phone == r.Phone).Select(Copy<StoreUserDto>).ToList();
                if (users.Count == 0) throw new Refusal("该手机号没有可用的账号");
                return new StoreQueryUserResponse { Users = users };
            });
            On<StoreUserValidateRequest, StoreUserValidateResponse>(r =>
            {
                Find(State.Users, u => u.Phone == r.Phone && u.LoginName == r.LoginName && u.Password == r.Password, "账号或密码错误");
                return new StoreUserValidateResponse { StoreId = State.Store.StoreId, MerchantNo = State.Store.MerchantNo, ValidTime = State.Store.ValidTime };
            });
            On<StoreStaffValidateRequest, StoreStaffValidateResponse>(r =>
            {
                CheckStore(r.StoreId);
                if (r.IsValidStoreStatus && State.Store.StoreStatus != StoreStatus.Being) throw new Refusal("门店已停业");
                var found = Find(State.Staff, s => s.StaffCode == r.StaffCode && s.Password == r.Password, "工号或密码错误");
                var reply = new StoreStaffValidateResponse { StaffCode = found.StaffCode, StaffName = found.StaffName };
                if (r.IsGenerateToken)
                {
                    reply.Token = Guid.NewGuid().ToString("N");
                    reply.ExpiresIn = 7200;
                    State.Tokens[reply.Token] = found.StaffCode;
                }
                if (r.IsPullPermission) reply.Permissions = found.Permissions;
                return reply;
            });
            On<StoreStaffEditPsdRequest, StoreStaffEditPsdResponse>(r =>
            {
                CheckStore(r.StoreId);
                var found = Find(State.Staff, s => s.StaffCode == r.StaffCode && s.Password == r.OldPassword, "原密码错误");
                if (string.IsNullOrEmpty(r.NewPassword) || r.NewPassword != r.ConfirmPassword) throw new Refusal("两次输入的新密码不一致");
                found.Password = r.NewPassword;
                return new StoreStaffEditPsdResponse();
            });
            On<StoreRenewalFeesUrlRequest, StoreRenewalFeesUrlResponse>(r =>
            {
                CheckStore(r.StoreId);
                return new StoreRenewalFeesUrlResponse { Url = root + "/renew?store_id=" + r.StoreId };
            });
            On<AppCheckUpdaterRequest, AppCheckUpdaterResponse>(r =>
            {
                CheckStore(r.StoreId);
                if (r.AppId != State.App.AppId) throw new Refusal("应用不存在");
                decimal current;
                if (decimal.TryParse(r.CurrentVersionNo, out current) && current >= decimal.Parse(State.App.VersionNo)) throw new Refusal("已是最新版本");
                var reply = Copy<AppCheckUpdaterResponse>(State.App);
                reply.PackURI = root + PackPath;
                return reply;
            });
            On<AppUpdaterCompleteRequest, AppUpdaterCompleteResponse>(r =>
            {
                CheckStore(r.StoreId);
                State.UpdaterReports.Add(r);
                return new AppUpdaterCompleteResponse();
            });

            On<StoreBasicInfoRequest, StoreBasicInfoResponse>(r =>
            {
                var reply = Copy<StoreBasicInfoResponse>(State.Store);
                reply.BusinessDate = Today();
                return reply;
            });
            On<StoreTasteListRequest, StoreTasteListResponse>(r => new StoreTasteListResponse { Tastes = State.Tastes });
            On<StorePayMethodListRequest, StorePayMethodListResponse>(r => new StorePayMethodListResponse { Data = State.PayMethods.Where(p => Match(r.Disabled, p.IsDisabled)).ToList() });
            On<StoreDiscountListRequest, StoreDiscountListResponse>(r => new StoreDiscountListResponse { Data = State.Discounts });
            On<StoreDiscountInfoRequest, StoreDiscountInfoResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                var scheme = string.IsNullOrEmpty(r.DiscountId) ? null : Find(State.Discounts, d => d.DiscountId == r.DiscountId, "折扣方案不存在");
                decimal rate = scheme != null ? scheme.Rate : r.Rate;
                // On the net of the discountable lines, as the checkout reckons it; the returned lines' part stands apart for refunds.
                decimal can = bill.Details.Where(d => d.CanDiscount).Sum(d => d.TotalFee);
                decimal retreat = -bill.Details.Where(d => d.CanDiscount && d.Number < 0).Sum(d => d.TotalFee);
                return new StoreDiscountInfoResponse
                {
                    CanDiscountAmounts = can,
                    DiscountAmounts = Math.Round(can * rate, 2),
                    RetreatFoodCanDiscountAmounts = retreat,
                    RetreatFoodDiscountAmounts = Math.Round(retreat * rate, 2),
                    DiscountInfo = scheme
                };
            });
            On<StoreBusinessSummaryRequest, StoreBusinessSummaryResponse>(r =>
            {
                var bills = Bills(r.BusinessModel, CheckoutStatus.CheckOut, null, null);
                return new StoreBusinessSummaryResponse { BusinessDate = Today(), DateStart = bills.Select(b => b.Info.DateStart).DefaultIfEmpty(Today()).Min(), DateEnd = Now(), Summary = Summary(bills) };
            });

            AddMenuRoutes();

            On<StorePluginRequest, StorePluginResponse>(r =>
            {
                State.Prints.Add("plugin cashbox");
                return new StorePluginResponse();
            });
            On<StorePrintBusinessSummaryRequest, StorePrintBusinessSummaryResponse>(r =>
            {
                // The whole store's summary names no staff; a staff's own summary names its staff.
                if (!string.IsNullOrEmpty(r.PrintByStaffCode)) Find(State.Staff, s => s.StaffCode == r.PrintByStaffCode, "员工不存在");
                State.Prints.Add("printbusinesssummary " + r.BusinessModel + " " + r.StaffCode);
                return new StorePrintBusinessSummaryResponse();
            });
            On<StoreReprintCheckoutTicketRequest, StoreReprintCheckoutTicketResponse>(r =>
            {
                var bill = FindBill(r.BillNo);
                if (bill.Info.CheckoutStatus != CheckoutStatus.CheckOut) throw new Refusal("账单未结账");
                State.Prints.Add("reprintcheckoutticket " + r.BillNo);
                Log(bill, BillLogType.RePrintAccountTicket, "重打结账单");
                return new StoreReprintCheckoutTicketResponse();
            });
        }

        private void AddMenuRoutes()
        {
            On<StoreFirstCategoryRequest, StoreFirstCategoryResponse>(r => new StoreFirstCategoryResponse { Categorys = State.FirstCategories });
            On<StoreSecondCategoryRequest, StoreSecondCategoryResponse>(r => new StoreSecondCategoryResponse { Categorys = State.SecondCategories.Where(c => string.IsNullOrEmpty(r.FirstId) || c.FirstId == r.FirstId).ToList() });
            On<StoreDishListRequest, StoreDishListResponse>(r =>
            {
                var dishes = State.Dishes.Where(d => (r.SecondCodeArray == null || r.SecondCodeArray.Count == 0 || r.SecondCodeArray.Contains(d.SecondCode))
                    && Has(r.KeyWord, d.DishName, d.DishCode, d.SpellCode)
                    && Match(r.Frontent, d.Frontent) && Match(r.SellOut, d.SellOut) && Match(r.AllowInsideSales, d.AllowInsideSales))
                    .Select(d => WithSpecs(d, r.HasSpec)).ToList();
                int size = r.EnablePaging ? r.PageSize : 0;
                return new StoreDishListResponse { TotalNumber = dishes.Count, TotalPage = Pages(dishes.Count, size), Data = Page(dishes, r.PageIndex, size) };
            });
            On<StoreDishRequest, StoreDishResponse>(r => new StoreDishResponse { Data = WithSpecs(FindDish(r.DishCode), r.HasSpec) });
            On<StoreDishSpecListRequest, StoreDishSpecListResponse>(r =>
            {
                var specs = (FindDish(r.DishCode).MultSpec ?? new List<DishSpecSingle>())
                    .Where(s => Match(r.SpecFrontent, s.SpecFrontent) && Match(r.SpecSellOut, s.SpecSellOut) && Match(r.SpecAllowInsideSales, s.SpecAllowInsideSales)).ToList();
                return new StoreDishSpecListResponse { TotalNumber = specs.Count, Data = specs };
            });
            On<StoreDishSpecRequest, StoreDishSpecResponse>(r => new StoreDishSpecResponse { Data = FindSpec(r.DishCode, r.SpecCode) });
            On<StoreDishSpecialMakeListRequest, StoreDishSpecialMakeListResponse>(r =>
            {
                var makes = State.Makes.Where(m => m.DishCode == r.DishCode && Match(r.ItemType, m.ItemType) && Match(r.Status, m.Status)).ToList();
                return new StoreDishSpecialMakeListResponse { TotalNumber = makes.Count, Data = makes };
            });
            On<StoreDishSpecialFlavorListRequest, StoreDishSpecialFlavorListResponse>(r =>
            {
                var flavors = State.Flavors.Where(f => f.DishCode == r.DishCode).ToList();
                return new StoreDishSpecialFlavorListResponse { TotalNumber = flavors.Count, Data = flavors };
            });
            On<StoreTempDishBasicDataRequest, StoreTempDishBasicDataRsponse>(r => new StoreTempDishBasicDataRsponse { Departments = State.Departments, Units = State.Units, Tastes = State.Tastes });

            On<StoreComboKindsRequest, StoreComboKindsResponse>(r => new StoreComboKindsResponse
            {
                Data = State.ComboKinds.Where(k => Match(r.AllowInsideSales, k.AllowInsideSales) && Match(r.AllowTakeOut, k.AllowTakeOut) && Match(r.AllowOnlineSales, k.AllowOnlineSales)).ToList()
            });
            On<StoreComboItemRequest, StoreComboItemResponse>(r => new StoreComboItemResponse
            {
                Data = State.ComboItems.Where(c => Match(r.AllowOnlineSales, c.AllowOnlineSales) && Match(r.AllowTakeOut, c.AllowTakeOut) && Match(r.AllowEatIn, c.AllowEatIn)
                    && (string.IsNullOrEmpty(r.KindsCode) || c.KindsCode == r.KindsCode) && (string.IsNullOrEmpty(r.ComboCode) || c.ComboCode == r.ComboCode)).ToList()
            });
            On<StoreComboStructRequest, StoreComboStructResponse>(r => new StoreComboStructResponse
            {
                Data = State.ComboStructs.Where(s => s.ComboCode == r.ComboCode && (string.IsNullOrEmpty(r.DetailCode) || s.DetailCode == r.DetailCode)).ToList()
            });

            On<StoreSellOutSettingRequest, StoreSellOutSettingResponse>(r =>
            {
                SetSellOut(r.DishCode, r.IsSpec, r.SpecCode, r.PreSellNumber, false);
                return new StoreSellOutSettingResponse();
            });
            On<StoreSellOutUpdateRequest, StoreSellOutUpdateResponse>(r =>
            {
                SetSellOut(r.DishCode, r.IsSpec, r.SpecCode, r.PreSellNumber, false);
                return new StoreSellOutUpdateResponse();
            });
            On<StoreSellOutUnSettingRequest, StoreSellOutUnSettingResponse>(r =>
            {
                SetSellOut(r.DishCode, r.IsSpec, r.SpecCode, null, true, true);
                return new StoreSellOutUnSettingResponse();
            });
            On<StoreSellOutCancelRequest, StoreSellOutCancelResponse>(r =>
            {
                SetSellOut(r.DishCode, r.IsSpec, r.SpecCode, null, true, true);
                return new StoreSellOutCancelResponse();
            });
            On<StoreSellOutTableRequest, StoreSellOutTableResponse>(r =>
            {
                var items = new List<Tuple<SellOutTableResponseSingle, DefaultBoolean>>();
                foreach (var dish in State.Dishes)
                {
                    items.Add(Tuple.Create(new SellOutTableResponseSingle { DishName = dish.DishName, Code = dish.DishCode, SellNum = dish.SellNum, SellOutNum = dish.SellOutNum }, dish.SellOut));
                    items.AddRange((dish.MultSpec ?? new List<DishSpecSingle>()).Select(s => Tuple.Create(new SellOutTableResponseSingle
                    {
                        DishName = dish.DishName + "(" + s.SpecName + ")",
                        Code = dish.DishCode,
                        IsSpec = DefaultBoolean.True,
                        SpecCode = s.SpecCode,
                        SellNum = s.SpecSellNum,
                        SellOutNum = s.SpecSellOutNum
                    }, s.SpecSellOut)));
                }
                var reply = new StoreSellOutTableResponse();
                if (Match(r.SellOutTableType, SellOutTableType.SellOut)) reply.Data1 = items.Where(i => i.Item2 == DefaultBoolean.True).Select(i => i.Item1).ToList();
                if (Match(r.SellOutTableType, SellOutTableType.SellNumGreaterZero)) reply.Data2 = items.Where(i => i.Item2 == DefaultBoolean.False && i.Item1.SellNum > 0).Select(i => i.Item1).ToList();
                return reply;
            });
        }

        private void CheckStore(string storeId)
        {
            if (storeId != State.Store.StoreId) throw new Refusal("门店不存在");
        }

        private DishSingle FindDish(string dishCode)
        {
            return Find(State.Dishes, d => d.DishCode == dishCode, "菜品不存在");
        }

        private DishSpecSingle FindSpec(string dishCode, string specCode)
        {
            return Find(FindDish(dishCode).MultSpec, s => s.SpecCode == specCode, "规格不存在");
        }

        /// <summary>The dish with its specs, or a copy without them.</summary>
        private static DishSingle WithSpecs(DishSingle dish, bool hasSpec)
        {
            if (hasSpec) return dish;
            var copy = Copy<DishSingle>(dish);
            copy.MultSpec = null;
            return copy;
        }

        /// <summary>
        /// A limit (SellNum) on what may be sold: none or 0 is sold out; lifting clears the setting.
        /// SellOutNum counts what has sold under a limit, from 0 when the limit is new; reaching the
        /// limit sells out. Lifting needs a setting in place; setting and updating need none (the
        /// counter's preset sell-out starts with an update).
        /// </summary>
        private void SetSellOut(string dishCode, DefaultBoolean isSpec, string specCode, decimal? number, bool mustBeSet, bool lift = false)
        {
            decimal limit = lift ? 0 : number ?? 0;
            if (isSpec == DefaultBoolean.True)
            {
                var spec = FindSpec(dishCode, specCode);
                if (mustBeSet && spec.SpecSellOut == DefaultBoolean.False && spec.SpecSellNum <= 0) throw new Refusal("该规格没有设置沽清");
                spec.SpecSellOutNum = limit > 0 && spec.SpecSellNum > 0 ? spec.SpecSellOutNum : 0;
                spec.SpecSellNum = limit;
                spec.SpecSellOut = SoldOut(lift, limit, spec.SpecSellOutNum);
            }
            else
            {
                var dish = FindDish(dishCode);
                if (mustBeSet && dish.SellOut == DefaultBoolean.False && dish.SellNum <= 0) throw new Refusal("该菜品没有设置沽清");
                dish.SellOutNum = limit > 0 && dish.SellNum > 0 ? dish.SellOutNum : 0;
                dish.SellNum = limit;
                dish.SellOut = SoldOut(lift, limit, dish.SellOutNum);
            }
        }

        private static DefaultBoolean SoldOut(bool lift, decimal limit, decimal sold)
        {
            return !lift && sold >= limit ? DefaultBoolean.True : DefaultBoolean.False;
        }

        /// <summary>An order line counts against the limit of its dish or spec, where one is set.</summary>
        private void CountSale(UnifyOrderDetailSingle100 line)
        {
            var dish = State.Dishes.FirstOrDefault(d => d.DishCode == line.ItemCode);
            if (dish == null) return;
            if (string.IsNullOrEmpty(line.SpecCode))
            {
                if (dish.SellNum <= 0) return;
                dish.SellOutNum += line.Number;
                dish.SellOut = SoldOut(false, dish.SellNum, dish.SellOutNum);
                return;
            }
            var spec = (dish.MultSpec ?? new List<DishSpecSingle>()).FirstOrDefault(s => s.SpecCode == line.SpecCode);
            if (spec == null || spec.SpecSellNum <= 0) return;
            spec.SpecSellOutNum += line.Number;
            spec.SpecSellOut = SoldOut(false, spec.SpecSellNum, spec.SpecSellOutNum);
        }

        private static KeyValueOption<string, object> Pair(string key, object value)
        {
            return new KeyValueOption<string, object> { Key = key, Value = value };
        }

        /// <summary>Bill count, takings and the takings of each pay method.</summary>
        private static List<KeyValueOption<string, object>> Summary(List<Bill> bills)
        {
            var summary = new List<KeyValueOption<string, object>> { Pair("账单数", bills.Count), Pair("营业额", bills.Sum(b => b.Info.TotalFee)) };
            summary.AddRange(bills.SelectMany(b => b.Payments).GroupBy(p => p.PayName).Select(g => Pair(g.Key, g.Sum(p => p.TotalFee))));
            return summary;
        }
    }
}
