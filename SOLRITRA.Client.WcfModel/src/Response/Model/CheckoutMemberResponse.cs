/*
 * Holds a member's card, name, balance and grade for checkout, read by Json.NET from snake_case
 * keys.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Model {
    /// <summary>
    /// 会员结账
    /// </summary>
    public class CheckoutMemberResponse {
        [JsonProperty("card_id")]
        public string CardId { get; set; }

        [JsonProperty("card_no")]
        public string CardNo { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("balance")]
        public decimal Balance { get; set; }

        /// <summary>
        /// A long, bound to the inegral key as spelled; absent means zero.
        /// </summary>
        [JsonProperty("inegral")]
        public long Inegral { get; set; }

        [JsonProperty("grade_name")]
        public string GradeName { get; set; }
    }
}
