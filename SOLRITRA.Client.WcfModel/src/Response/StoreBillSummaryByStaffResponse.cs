/*
 * Reply for a staff-based bill summary over a business date and a start and end range. The bills
 * arrive as one JSON string rather than typed objects, so callers deserialize Bills themselves.
 * TotalNumber is read as sent and is not counted from that string. Summary is a list of key/value
 * pairs whose values are typed Object, so consumers must check each value's runtime type before
 * use.
 */
using Newtonsoft.Json;
using SOLRITRA.Client.WcfModel.Domain;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreBillSummaryByStaffResponse : BaseResponse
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
        /// 账单 JSON 字符串
        /// </summary>
        [JsonProperty("bills")]
        public String Bills { get; set; }
        /// <summary>
        /// 账单数量
        /// </summary>
        [JsonProperty("total_number")]
        public int TotalNumber { get; set; }
        /// <summary>
        /// 统计详情
        /// </summary>
        [JsonProperty("summary")]
        public List<KeyValueOption<String, Object>> Summary { get; set; }
    }
}
