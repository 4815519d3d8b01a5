/*
 * Extends BaseResponse with the code and name of one table, read from table_code and table_name.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    public class StoreFastDefaultTableResponse : BaseResponse
    {
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        [JsonProperty("table_name")]
        public string TableName { get; set; }
    }
}
