/*
 * Bill summary reply for a date range; the bill data stays a raw JSON string in Data for the
 * caller to parse.
 */
using Newtonsoft.Json;
using System;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreBillSummaryResponse : BaseResponse
    {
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
        /// Json账单数据
        /// </summary>
        [JsonProperty("data")]
        public String Data { get; set; }
    }
}
