/*
 * Gathers the state of one table in a single response. It holds the table's code, name, number,
 * HouseTableStatus and grouping codes, the open bill with its detail lines, and the last account
 * with its payment lines. It also holds the last checkout member and on-credit records and a
 * minimum-consumption block in DinnerMinConsumeResponse. Every nested object and list has no
 * initializer, so each one is null when its key is absent and must be checked separately.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Client.WcfModel.Domain;
    using SOLRITRA.Client.WcfModel.Response.Model;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;
    using System.Collections.Generic;

    public class StoreTableInfoResponse : BaseResponse
    {
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        [JsonProperty("table_name")]
        public string TableName { get; set; }

        [JsonProperty("table_number")]
        public int TableNumber { get; set; }

        [JsonProperty("table_status")]
        public HouseTableStatus TableStatus { get; set; }

        [JsonProperty("kinds_code")]
        public string KindsCode { get; set; }

        [JsonProperty("house_dep_code")]
        public string HouseDepCode { get; set; }

        [JsonProperty("bill_info")]
        public BillInfoResponse BillInfo { get; set; }

        [JsonProperty("bill_details")]
        public List<UseTableBillDetailResponse> BillDetails { get; set; }

        /// <summary>
        /// last_account_info and last_account_details are separate keys. The details form a list of
        /// AccountDetailResponse, and each line names its account through account_id.
        /// </summary>
        [JsonProperty("last_account_info")]
        public AccountResponse LastAccountInfo { get; set; }

        [JsonProperty("last_account_details")]
        public List<AccountDetailResponse> LastAccountDetails { get; set; }

        [JsonProperty("last_checkout_member_info")]
        public CheckoutMemberResponse LastCheckoutMemberInfo { get; set; }

        [JsonProperty("last_checkout_oncredit_info")]
        public CheckoutOnCreditResponse LastCheckoutOnCreditInfo { get; set; }

        /// <summary>
        /// Nullable, so a missing or null total_fee stays null instead of reading as 0.
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal? TotalFee { get; set; }

        [JsonProperty("dinner_min_consume_response")]
        public DinnerMinConsumeResponse DinnerMinConsumeResponse { get; set; }
    }

    /// <summary>
    /// Holds consume_amount, min_consume_amount and real_total_fee exactly as read. No comparison
    /// or arithmetic between them is done in this class.
    /// </summary>
    public class DinnerMinConsumeResponse
    {
        [JsonProperty("consume_amount")]
        public decimal ConsumeAmount { get; set; }

        [JsonProperty("min_consume_amount")]
        public decimal MinConsumeAmount { get; set; }

        [JsonProperty("real_total_fee")]
        public decimal RealTotalFee { get; set; }

        /// <summary>
        /// The extra detail lines share the UseTableBillDetailResponse type of BillDetails, so the
        /// same handling code can read both lists.
        /// </summary>
        [JsonProperty("additional_bill_details")]
        public List<UseTableBillDetailResponse> AdditionalBillDetails { get; set; }

        [JsonProperty("kinds_additional_item")]
        public AdditionalItemResponse KindsAdditionalItem { get; set; }
    }
}
