/*
 * Adds one bool, MustOpenTable, read from the JSON key mult_open_table.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreTableCheckResponse : BaseResponse
    {
        [JsonProperty("mult_open_table")]
        public bool MustOpenTable { get; set; }
    }
}
