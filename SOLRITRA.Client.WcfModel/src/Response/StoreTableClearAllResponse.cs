/*
 * Adds a nullable size that stays null when the key is missing.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreTableClearAllResponse : BaseResponse
    {
        [JsonProperty("size")]
        public int? Size { get; set; }
    }
}
