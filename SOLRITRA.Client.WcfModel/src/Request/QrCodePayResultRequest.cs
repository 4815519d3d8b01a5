/*
 * Asks for a QR-code payment result, sending pay_id, table_code and bill_no in the body under the
 * getqrcodepayresult path. The three keys are set independently, and none is required by this
 * type.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class QrCodePayResultRequest: BaseRequest
    {
        [JsonProperty(PropertyName = "pay_id")]
        public string PayId { get; set; }

        [JsonProperty(PropertyName = "table_code")]
        public string TableCode { get; set; }

        [JsonProperty(PropertyName = "bill_no")]
        public string BillNo { get; set; }


        public override string GetApiName()
        {
            return "/store/ordermanager.svc/getqrcodepayresult";
        }
    }
}
