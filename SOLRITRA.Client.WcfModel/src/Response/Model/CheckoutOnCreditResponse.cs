/*
 * Holds an on-credit account's company and contact details for checkout, mapped by Json.NET from
 * snake_case keys. The balance and limit are nullable decimals, so a missing or null value stays
 * null instead of becoming zero.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Model {
    /// <summary>
    /// 挂账结账
    /// </summary>
    public class CheckoutOnCreditResponse {
        [JsonProperty("archives_id")]
        public string ArchivesId { get; set; }

        [JsonProperty("company_name")]
        public string CompanyName { get; set; }

        [JsonProperty("contacts")]
        public string Contacts { get; set; }

        [JsonProperty("contact_number")]
        public string ContactNumber { get; set; }

        /// <summary>
        /// 挂账余额
        /// </summary>
        [JsonProperty("on_credit_balance")]
        public decimal? OnCreditBalance { get; set; }

        /// <summary>
        /// 挂账额度
        /// </summary>
        [JsonProperty("on_credit_limit")]
        public decimal? OnCreditLimit { get; set; }
    }
}
