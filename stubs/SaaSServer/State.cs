// Stand-in for the shop's server: the in-memory state it answers from. The seed part is read from
// seed.json (WcfModel classes keep their wire names, the rest are snake_case); bills, tokens, pay
// orders, members and their records start empty and live until Reset or exit.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SOLRITRA.Client.WcfModel.Domain;
using SOLRITRA.Client.WcfModel.Request;
using SOLRITRA.Client.WcfModel.Response;
using SOLRITRA.Client.WcfModel.Response.Members;
using SOLRITRA.Client.WcfModel.Response.Model;
using SOLRITRA.Utils.Enums;

namespace SaaSServer
{
    public class State
    {
        public StoreSeed Store { get; set; }
        public List<TerminalUser> Users { get; set; }
        public List<Staff> Staff { get; set; }
        public List<StoreFirstCategoryResponseSingle> FirstCategories { get; set; }
        public List<StoreSecondCategoryResponseSingle> SecondCategories { get; set; }
        public List<DishSingle> Dishes { get; set; }
        public List<DishSpecialMakeSingle> Makes { get; set; }
        public List<DishSpecialFlavorSingle> Flavors { get; set; }
        public List<StoreTasteListResponseSingle> Tastes { get; set; }
        public List<ProDepartmentResponse> Departments { get; set; }
        public List<DishUnitResponse> Units { get; set; }
        public List<StoreComboKindsResponseSingle> ComboKinds { get; set; }
        public List<StoreComboItemResponseSingle> ComboItems { get; set; }
        public List<StoreComboStructResponseSingle> ComboStructs { get; set; }
        public List<StorePayMethodResponseSingle> PayMethods { get; set; }

        /// <summary>Pay codes that go through a pay order (scan or QR) rather than settling at once.</summary>
        public List<string> NetworkPayCodes { get; set; }
        public List<DiscountSchemeSingle> Discounts { get; set; }
        public List<StoreHouseKindsResponseSingle> HouseKinds { get; set; }
        public List<StoreHouseTableResponseSingle> Tables { get; set; }
        public List<MemberGradeSingle> Grades { get; set; }
        public List<MemberGiftRuleSingle> GiftRules { get; set; }

        /// <summary>The newest version of the program, offered by checkupdater.</summary>
        public AppCheckUpdaterResponse App { get; set; }

        public Dictionary<string, string> Tokens { get; } = new Dictionary<string, string>();
        public List<Bill> Bills { get; } = new List<Bill>();

        /// <summary>Table code to the bill it holds, from opening until the table is cleared.</summary>
        public Dictionary<string, string> TableBills { get; } = new Dictionary<string, string>();
        public Dictionary<string, PayOrder> PayOrders { get; } = new Dictionary<string, PayOrder>();
        public List<MemberSingleExtend> Members { get; } = new List<MemberSingleExtend>();
        public List<RechangeRecordSingle> Recharges { get; } = new List<RechangeRecordSingle>();
        public List<MemberDeductionsSingle> Deductions { get; } = new List<MemberDeductionsSingle>();
        public List<IntegralRecordSingle> Integrals { get; } = new List<IntegralRecordSingle>();

        /// <summary>Verification codes "sent" by text message, by phone number.</summary>
        public Dictionary<string, string> VerCodes { get; } = new Dictionary<string, string>();

        /// <summary>Print jobs and cash-box openings, one line each.</summary>
        public List<string> Prints { get; } = new List<string>();
        public List<AppUpdaterCompleteRequest> UpdaterReports { get; } = new List<AppUpdaterCompleteRequest>();

        private int sequence;

        /// <summary>A new number: the prefix, today's date and a running count.</summary>
        public string NextNo(string prefix)
        {
            return prefix + DateTime.Now.ToString("yyyyMMdd") + (++sequence).ToString("D4");
        }

        public static State Load(string path)
        {
            var settings = new JsonSerializerSettings { ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() } };
            return JsonConvert.DeserializeObject<State>(File.ReadAllText(path), settings);
        }
    }

    /// <summary>The store's info as getstorebasicinfo gives it, with what binding and fast food need.</summary>
    public class StoreSeed : StoreBasicInfoResponse
    {
        public string StoreId { get; set; }
        public string MerchantNo { get; set; }
        public string ValidTime { get; set; }
        public string FastTableCode { get; set; }
        public string FastTableName { get; set; }
    }

    /// <summary>A terminal login account (queryuser, uservalidate); its password is kept as the client sends it.</summary>
    public class TerminalUser : StoreUserDto
    {
        public string Phone { get; set; }
        public string Password { get; set; }
    }

    public class Staff
    {
        public string StaffCode { get; set; }
        public string StaffName { get; set; }

        /// <summary>Lower-case hex MD5 of the password, as the client sends it.</summary>
        public string Password { get; set; }
        public List<StoreStaffPerValues> Permissions { get; set; }
    }

    public class Bill
    {
        public BillInfoResponse Info { get; set; }
        public List<UseTableBillDetailResponse> Details { get; } = new List<UseTableBillDetailResponse>();
        public List<UseTableBillLogsResponse> Logs { get; } = new List<UseTableBillLogsResponse>();

        /// <summary>Pay lines, AccountId holding the pay code; refunds are negative lines.</summary>
        public List<AccountDetailResponse> Payments { get; } = new List<AccountDetailResponse>();
        public AccountResponse Account { get; set; }
    }

    /// <summary>A pay order (scan or QR): unpaid until paid, then OnPaid runs once.</summary>
    public class PayOrder
    {
        public string Id { get; set; }
        public decimal Amount { get; set; }
        public bool Paid { get; set; }
        public bool Polled { get; set; }
        public Action OnPaid { get; set; }
    }
}
