/*
 * Sends a table code, a bill number and a staff code to the table-continue path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableContinueRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }

        [Newtonsoft.Json.JsonProperty("bill_no")]
        public string BillNo { get; set; }

        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/tablecontinue";
        }
    }
}
