/*
 * Asks for the bill information of one table, identified by table_code, at a fixed path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableBillInfoRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/tablebillinfo";
        }
    }
}
