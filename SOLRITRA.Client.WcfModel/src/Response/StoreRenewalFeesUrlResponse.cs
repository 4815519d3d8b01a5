/*
 * Adds a single url string to the BaseResponse fields.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreRenewalFeesUrlResponse : BaseResponse
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
