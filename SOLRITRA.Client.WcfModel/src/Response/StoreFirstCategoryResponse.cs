/*
 * Carries the store's first categories under the JSON key categorys. Each entry is read into
 * StoreFirstCategoryResponseSingle with its id, store, code, name, sort number and creation text.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class StoreFirstCategoryResponse : BaseResponse
    {
        /// <summary>
        /// The list has no initializer, so Categorys is null when the key is absent and must be
        /// checked before iterating.
        /// </summary>
        [JsonProperty("categorys")]
        public List<StoreFirstCategoryResponseSingle> Categorys { get; set; }
    }

    public class StoreFirstCategoryResponseSingle
    {
        [JsonProperty("first_id")]
        public string FirstId { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("first_code")]
        public string FirstCode { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("sort_number")]
        public int SortNumber { get; set; }

        /// <summary>
        /// Kept as a raw string; no date parsing happens here.
        /// </summary>
        [JsonProperty("create_on")]
        public string CreateOn { get; set; }
    }
}
