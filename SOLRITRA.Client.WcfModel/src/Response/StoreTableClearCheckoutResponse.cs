/*
 * Adds a result_code string beside the fields BaseResponse already carries.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreTableClearCheckoutResponse : BaseResponse
    {
        [JsonProperty("result_code")]
        public string ResultCode { get; set; }
    }
}
