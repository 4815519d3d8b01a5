/*
 * Lists tastes under the JSON key tastes. Each StoreTasteListResponseSingle has an id, a store, a
 * code, a name, a plus_price and an optional cost_price. StoreTempDishBasicDataRsponse reuses this
 * element type.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;
    using System.Collections.Generic;

    public class StoreTasteListResponse : BaseResponse
    {
        /// <summary>
        /// Null when the tastes key is absent.
        /// </summary>
        [JsonProperty("tastes")]
        public List<StoreTasteListResponseSingle> Tastes { get; set; }
    }

    public class StoreTasteListResponseSingle
    {
        [JsonProperty("taste_id")]
        public string TasteId { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("taste_code")]
        public string TasteCode { get; set; }

        [JsonProperty("taste_name")]
        public string TasteName { get; set; }

        /// <summary>
        /// PlusPrice is non-nullable and reads 0 when missing, while CostPrice is nullable and
        /// stays null.
        /// </summary>
        [JsonProperty("plus_price")]
        public decimal PlusPrice { get; set; }

        [JsonProperty("cost_price")]
        public decimal? CostPrice { get; set; }
    }
}
