/*
 * Holds one payment entry as a pay code, a pay name and a decimal amount, serialized under
 * pay_code, pay_name and total_fee, and it has no endpoint path.
 */
namespace SOLRITRA.Client.WcfModel.Request.Order
{
    public class CustomPayMethod
    {
        [Newtonsoft.Json.JsonProperty("pay_code")]
        public string PayCode { get; set; }
        [Newtonsoft.Json.JsonProperty("pay_name")]
        public string PayName { get; set; }
        [Newtonsoft.Json.JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }
    }
}
