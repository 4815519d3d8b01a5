/*
 * Sends one table code under table_code to the table-check path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableCheckRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/tablecheck";
        }
    }
}
