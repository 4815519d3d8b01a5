/*
 * Clears one table identified by table_code, and sends the staff code with it.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableClearRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }

        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/tableclear";
        }
    }
}
