/*
 * Extends BaseResponse with an error detail code and a pay name, read from error_detail_code and
 * error_pay_name.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreFastRetireResponse : BaseResponse
    {
        [JsonProperty("error_detail_code")]
        public string ErrirDetailCode { get; set; }

        [JsonProperty("error_pay_name")]
        public string ErrorPayName { get; set; }
    }
}
