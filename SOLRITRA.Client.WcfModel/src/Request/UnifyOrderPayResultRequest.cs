/*
 * Asks for the payment result of a unified order, identified by unify_order_id, at a fixed path.
 */
namespace SOLRITRA.Client.WcfModel.Request
{
    public class UnifyOrderPayResultRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("unify_order_id")]
        public string UnifyOrderId { get; set; }

        public override string GetApiName()
        {
            return "/store/ordermanager.svc/unifyorderpayresult";
        }
    }
}
