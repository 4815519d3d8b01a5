/*
 * One recharge record as returned in a record list. It covers order and account identity, the
 * amounts involved, method and status, who created it, and revoke details. The type only binds
 * JSON keys; it computes nothing and does not check that the amounts or the revoke fields agree.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class RechangeRecordSingle
    {
        [JsonProperty(PropertyName = "order_no")]
        public string OrderNo { get; set; }

        [JsonProperty(PropertyName = "account_no")]
        public string AccountNo { get; set; }

        [JsonProperty(PropertyName = "account_type")]
        public AccountType AccountType { get; set; }

        [JsonProperty(PropertyName = "card_id")]
        public string CardId { get; set; }

        [JsonProperty(PropertyName = "card_no")]
        public string CardNo { get; set; }

        /// <summary>
        /// The four amounts (recharging, recharge, give, recharged) arrive as independent decimals,
        /// and no member derives one from the others, so any sum shown must be computed by the
        /// caller.
        /// </summary>
        [JsonProperty(PropertyName = "recharging_amount")]
        public decimal RechargingAmount { get; set; }

        [JsonProperty(PropertyName = "recharge_amount")]
        public decimal RechargeAmount { get; set; }

        [JsonProperty(PropertyName = "give_amount")]
        public decimal GiveAmount { get; set; }

        [JsonProperty(PropertyName = "recharged_amount")]
        public decimal RechargedAmount { get; set; }

        /// <summary>
        /// An enum value paired with a separate description string; nothing here maps one to the
        /// other.
        /// </summary>
        [JsonProperty(PropertyName = "recharge_method")]
        public RechargeMethod RechargeMethod { get; set; }

        [JsonProperty(PropertyName = "recharge_method_desc")]
        public string RechargeMethodDesc { get; set; }

        [JsonProperty(PropertyName = "recharge_status")]
        public RechargeStatus RechargeStatus { get; set; }

        /// <summary>
        /// Date kept as a raw string.
        /// </summary>
        [JsonProperty(PropertyName = "recharge_date")]
        public string RechargeDate { get; set; }

        [JsonProperty(PropertyName = "creator_code")]
        public string CreatorCode { get; set; }

        [JsonProperty(PropertyName = "creator_name")]
        public string CreatorName { get; set; }

        [JsonProperty(PropertyName = "creator_storeid")]
        public string CreatorStoreId { get; set; }

        /// <summary>
        /// A plain bool; the revoke code, name, date and reason are separate strings and are
        /// neither cleared nor checked against it.
        /// </summary>
        [JsonProperty(PropertyName = "has_revoke")]
        public bool HasRevoke { get; set; }

        [JsonProperty(PropertyName = "revoke_code")]
        public string RevokeCode { get; set; }

        [JsonProperty(PropertyName = "revoke_name")]
        public string RevokeName { get; set; }

        [JsonProperty(PropertyName = "revoke_date")]
        public string RevokeDate { get; set; }

        [JsonProperty(PropertyName = "revoke_reason")]
        public string RevokeReason { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "phone_num")]
        public string PhoneNum { get; set; }

        [JsonProperty(PropertyName = "grade_name")]
        public string GradeName { get; set; }
    }
}
