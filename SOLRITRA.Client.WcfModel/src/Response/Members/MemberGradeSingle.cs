/*
 * One member grade with its code, name, discount rate and value bounds, bound to snake_case keys
 * and stored as received without any range checks.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberGradeSingle
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "account_no")]
        public string AccountNo { get; set; }

        [JsonProperty(PropertyName = "account_type")]
        public AccountType AccountType { get; set; }

        [JsonProperty(PropertyName = "grade_code")]
        public string GradeCode { get; set; }

        [JsonProperty(PropertyName = "grade_name")]
        public string GradeName { get; set; }

        /// <summary>
        /// A decimal rate at whatever scale the server uses; it is not converted here.
        /// </summary>
        [JsonProperty(PropertyName = "discount_rate")]
        public decimal DiscountRate { get; set; }

        [JsonProperty(PropertyName = "create_on")]
        public string CreateOn { get; set; }

        /// <summary>
        /// Nullable bounds: an absent or null min_value or max_value deserializes to null rather
        /// than zero, so an open-ended range stays distinguishable.
        /// </summary>
        [JsonProperty(PropertyName = "min_value")]
        public decimal? MinValue { get; set; }

        [JsonProperty(PropertyName = "max_value")]
        public decimal? MaxValue { get; set; }
    }
}
