/*
 * Clears a table at checkout, identifying it by table_code and the bill by bill_no, and it also
 * sends the staff code.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableClearCheckoutRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("table_code")]
        public string TableCode { get; set; }

        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        [Newtonsoft.Json.JsonProperty("bill_no")]
        public string BillNo { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/tableclearcheckout";
        }
    }
}
