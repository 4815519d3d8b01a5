/*
 * Asks the order-history service for one bill's detail, which it identifies only by bill_no, under
 * the billdetail path.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class StoreBillDetailRequest : BaseRequest
    {
        [JsonProperty(PropertyName = "bill_no")]
        public string BillNo { get; set; }



        public override string GetApiName()
        {
            return "/store/orderhistory.svc/billdetail";
        }
    }
}
