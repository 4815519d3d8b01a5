/*
 * Adds only two snake_case keys, a unify order id and an auth code, to BaseRequest, and names the
 * fastunifyordermicropay path as its endpoint.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Request
{
    public class FastUnifyOrderMicroPayRequest : BaseRequest
    {
        [JsonProperty(PropertyName = "unify_order_id")]
        public string UnifyOrderId { get; set; }

        [JsonProperty(PropertyName = "auth_code")]
        public string AuthCode { get; set; }

        public override string GetApiName()
        {
            return "/store/ordermanager.svc/fastunifyordermicropay";
        }
    }
}
