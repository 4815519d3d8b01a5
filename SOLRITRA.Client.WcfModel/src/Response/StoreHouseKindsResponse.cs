/*
 * Wraps a list of kinds entries under the JSON key data. Each StoreHouseKindsResponseSingle pairs
 * a kinds code and name with a store id and a house_dep_code.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class StoreHouseKindsResponse : BaseResponse
    {
        /// <summary>
        /// Null, not empty, when the data key is missing.
        /// </summary>
        [JsonProperty("data")]
        public List<StoreHouseKindsResponseSingle> Data { get; set; }
    }

    public class StoreHouseKindsResponseSingle
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// The same kinds_code key appears on the table entries in StoreHouseTableResponseSingle.
        /// </summary>
        [JsonProperty("kinds_code")]
        public string KindsCode { get; set; }

        [JsonProperty("kinds_name")]
        public string KindsName { get; set; }

        [JsonProperty("house_dep_code")]
        public string HouseDepCode { get; set; }
    }
}
