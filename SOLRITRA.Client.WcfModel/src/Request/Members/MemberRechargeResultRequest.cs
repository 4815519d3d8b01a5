/*
 * Asks for the result of a member recharge, identified only by an order number sent under
 * order_no.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 会员微信储值结果请求
    /// </summary>
    public class MemberRechargeResultRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("order_no")]
        public string OrderNo { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmemberrechargeresult";
        }
    }
}
