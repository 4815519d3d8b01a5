/*
 * Sends a unified order id together with an auth code to the member recharge micro-pay path, under
 * the unify_order_id and auth_code keys.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 会员微支付储值请求
    /// </summary>
    public class MemberRechargeMicroPayRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("unify_order_id")]
        public string UnifyOrderId { get; set; }
        [Newtonsoft.Json.JsonProperty("auth_code")]
        public string AuthCode { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/memberrechargemicropay";
        }
    }
}
