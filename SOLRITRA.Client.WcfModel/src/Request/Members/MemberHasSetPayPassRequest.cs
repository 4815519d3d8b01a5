/*
 * Asks whether the member with a given card number has set a payment password, sending only the
 * card_no key.
 */
using SOLRITRA.Client.WcfModel.Request;

namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员是否设置支付密码请求
    /// </summary>
    public class MemberHasSetPayPassRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("card_no")]
        public string CardNo { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/hassetpaypass";
        }
    }
}
