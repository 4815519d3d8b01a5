/*
 * Business summary reply for a date and a range, shaped like the staff bill summary without its
 * bills string and count. Summary values are typed Object, so each one must be type-checked before
 * use.
 */
using Newtonsoft.Json;
using SOLRITRA.Client.WcfModel.Domain;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreBusinessSummaryResponse : BaseResponse
    {
        /// <summary>
        /// 查询日期
        /// </summary>
        [JsonProperty("business_date")]
        public String BusinessDate { get; set; }
        /// <summary>
        /// 日期开始
        /// </summary>
        [JsonProperty("date_start")]
        public string DateStart { get; set; }
        /// <summary>
        /// 日期结束
        /// </summary>
        [JsonProperty("date_end")]
        public string DateEnd { get; set; }
        /// <summary>
        /// 统计详情
        /// </summary>
        [JsonProperty("summary")]
        public List<KeyValueOption<String, Object>> Summary { get; set; }
    }
}
