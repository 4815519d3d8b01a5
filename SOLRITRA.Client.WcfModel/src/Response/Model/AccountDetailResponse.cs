/*
 * Holds one payment line of an account: a pay name and a total fee, linked to an account, a store
 * and a bill number by their ids.
 */
namespace SOLRITRA.Client.WcfModel.Response.Model
{
    using Newtonsoft.Json;

    public class AccountDetailResponse
    {
        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        [JsonProperty("pay_name")]
        public string PayName { get; set; }

        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }
    }
}
