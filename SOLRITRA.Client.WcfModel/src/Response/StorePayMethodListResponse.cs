/*
 * Lists a store's payment methods under the JSON key data. Each StorePayMethodResponseSingle holds
 * a code, a name, a sort number, a point_times value, a remark, and DefaultBoolean flags for
 * system default and disabled.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;
    using System.Collections.Generic;

    public class StorePayMethodListResponse : BaseResponse
    {
        /// <summary>
        /// Null when data is absent, since the list has no initializer.
        /// </summary>
        [JsonProperty("data")]
        public List<StorePayMethodResponseSingle> Data { get; set; }
    }

    public class StorePayMethodResponseSingle
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("pay_code")]
        public string PayCode { get; set; }

        [JsonProperty("pay_name")]
        public string PayName { get; set; }

        [JsonProperty("sys_default")]
        public DefaultBoolean SysDefault { get; set; }

        [JsonProperty("sort_number")]
        public int SortNumber { get; set; }

        /// <summary>
        /// Decimal, so fractional point_times values are kept; it is 0 when the key is missing.
        /// </summary>
        [JsonProperty("point_times")]
        public decimal PointTimes { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// Disabled entries are still delivered in the list, because this class does no filtering.
        /// </summary>
        [JsonProperty("is_disabled")]
        public DefaultBoolean IsDisabled { get; set; }
    }
}
