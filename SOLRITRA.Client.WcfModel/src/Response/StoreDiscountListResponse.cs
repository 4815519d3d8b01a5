/*
 * Reply listing discount schemes under "data"; each DiscountSchemeSingle has an id, store, name,
 * rate, remark and creation time.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDiscountListResponse : BaseResponse
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        [JsonProperty("data")]
        public List<DiscountSchemeSingle> Data { get; set; }
    }

    /// <summary>
    /// StoreDiscountInfoResponse.DiscountInfo also uses this class, so changing keys here affects
    /// both replies. CreateOn stays a string.
    /// </summary>
    public class DiscountSchemeSingle
    {
        [JsonProperty("discount_id")]
        public string DiscountId { get; set; }
        [JsonProperty("store_id")]
        public string StoreId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("rate")]
        public decimal Rate { get; set; }
        [JsonProperty("remark")]
        public string Remark { get; set; }
        [JsonProperty("create_on")]
        public string CreateOn { get; set; }

    }
}
