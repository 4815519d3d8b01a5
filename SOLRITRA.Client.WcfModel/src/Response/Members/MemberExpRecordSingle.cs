/*
 * One row of member spending statistics as sent by the server, with identity fields (account,
 * card, phone, name, grade) followed by counters and running totals. It is only a deserialization
 * target, and nothing here derives one total from another. The same shape serves as a list row and
 * as the single stats payload.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberExpRecordSingle
    {
        [JsonProperty(PropertyName = "account_no")]
        public string AccountNo { get; set; }

        /// <summary>
        /// A plain int here, whereas the other member types in this namespace use the AccountType
        /// enum for the same key.
        /// </summary>
        [JsonProperty(PropertyName = "account_type")]
        public int AccountType { get; set; }

        [JsonProperty(PropertyName = "card_id")]
        public string CardId { get; set; }

        [JsonProperty(PropertyName = "card_no")]
        public string CardNo { get; set; }

        [JsonProperty(PropertyName = "phone_num")]
        public string PhoneNum { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "grade_name")]
        public string GradeName { get; set; }

        /// <summary>
        /// Averages and totals are decimals, which keeps the server's decimal places without binary
        /// rounding.
        /// </summary>
        [JsonProperty(PropertyName = "kedan_junjia")]
        public decimal KeDanJunJia { get; set; }

        /// <summary>
        /// A whole-number count.
        /// </summary>
        [JsonProperty(PropertyName = "xiaofei_cishu")]
        public int XiaoFeiCiShu { get; set; }

        [JsonProperty(PropertyName = "leiji_yingshou")]
        public decimal LeiJiYingShou { get; set; }

        [JsonProperty(PropertyName = "leiji_zhekou")]
        public decimal LeiJiZheKou { get; set; }

        [JsonProperty(PropertyName = "leiji_mianshou")]
        public decimal LeiJiMianShou { get; set; }

        [JsonProperty(PropertyName = "leiji_shishou")]
        public decimal LeiJiShiShou { get; set; }

        [JsonProperty(PropertyName = "leiji_chuzhi")]
        public decimal LeiJiChuZhi { get; set; }

        /// <summary>
        /// Held as an int, unlike the decimal running totals around it.
        /// </summary>
        [JsonProperty(PropertyName = "leiji_jifen")]
        public int LeiJiJiFen { get; set; }

        [JsonProperty(PropertyName = "leiji_fapiao")]
        public decimal LeiJiFaPiao { get; set; }

        [JsonProperty(PropertyName = "balance")]
        public decimal Balance { get; set; }
    }
}
