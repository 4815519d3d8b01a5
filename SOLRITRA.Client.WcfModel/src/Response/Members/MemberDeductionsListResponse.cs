/*
 * Deserializes a paged list of member deduction records along with a total_fee sum. Each row is a
 * MemberDeductionsSingle mapped from snake_case JSON keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    /// <summary>
    /// 会员扣款记录列表
    /// </summary>
    public class MemberDeductionsListResponse : BaseResponse
    {
        /// <summary>
        /// Zero when the key is absent, since int is not nullable here.
        /// </summary>
        [JsonProperty("page_count")]
        public int PageCount { get; set; }
        /// <summary>
        /// 记录总数
        /// </summary>
        [JsonProperty("count")]
        public int Count { get; set; }

        /// <summary>
        /// 结果集
        /// </summary>
        [JsonProperty("data")]
        public List<MemberDeductionsSingle> Data { get; set; }

        /// <summary>
        /// Decimal keeps money values exact in base ten; a JSON null here fails conversion because
        /// the type is not nullable.
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

    }

    /// <summary>
    /// single
    /// </summary>
    public class MemberDeductionsSingle
    {
        
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("phone_num")]
        public string PhoneNum { get; set; }
        [JsonProperty("card_id")]
        public string CardId { get; set; }
        [JsonProperty("card_no")]
        public string CardNo { get; set; }
        /// <summary>
        /// The three amount fields are independent decimals; nothing here checks how they relate.
        /// </summary>
        [JsonProperty("exping_amount")]
        public decimal ExpingAmount { get; set; }
        [JsonProperty("exp_amount")]
        public decimal ExpAmount { get; set; }
        [JsonProperty("exped_amount")]
        public decimal ExpedAmount { get; set; }
        /// <summary>
        /// Parsed from a number or an enum member name by Json.NET.
        /// </summary>
        [JsonProperty("exp_type")]
        public Utils.Enums.ExpType ExpType { get; set; }
        [JsonProperty("sys_desc")]
        public string SysDesc { get; set; }
        [JsonProperty("note")]
        public string Note { get; set; }
        [JsonProperty("create_on")]
        public string CreateOn { get; set; }
        [JsonProperty("creator_code")]
        public string CreatorCode { get; set; }
        [JsonProperty("creator_name")]
        public string CreatorName { get; set; }
        [JsonProperty("creator_storeid")]
        public string CreatorStoreId { get; set; }
        /// <summary>
        /// Decimal like the other amounts; zero when the key is missing.
        /// </summary>
        [JsonProperty("tui_kuan_jine")]
        public decimal TuiKuanJinE { get; set; }
        
    }
}
