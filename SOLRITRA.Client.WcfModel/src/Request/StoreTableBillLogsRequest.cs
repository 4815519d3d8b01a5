/*
 * Asks for the logs of one bill, identified by bill_no, at a fixed path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreTableBillLogsRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("bill_no")]
        public string BillNo { get; set; }

        public override string GetApiName()
        {
            return "/store/table.svc/billlogs";
        }
    }
}
