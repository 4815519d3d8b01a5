/*
 * One gift rule that pairs a recharge amount with a gift amount for an account. Values are stored
 * as received, and nothing here applies the rule.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberGiftRuleSingle
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "account_no")]
        public string AccountNo { get; set; }

        [JsonProperty(PropertyName = "account_type")]
        public AccountType AccountType { get; set; }

        [JsonProperty(PropertyName = "recharge_amounts")]
        public decimal RechargeAmounts { get; set; }

        [JsonProperty(PropertyName = "gift_amounts")]
        public decimal GiftAmounts { get; set; }

        /// <summary>
        /// Creation time kept as a raw string, so no date parsing happens.
        /// </summary>
        [JsonProperty(PropertyName = "create_on")]
        public string CreateOn { get; set; }
    }
}
