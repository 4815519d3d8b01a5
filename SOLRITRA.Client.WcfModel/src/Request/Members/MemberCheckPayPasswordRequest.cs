/*
 * Sends a card number and a plain pay password under the card_no and pay_password keys to the
 * password-check path.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 校验储值卡支付密码
    /// </summary>
    public class MemberCheckPayPasswordRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("card_no")]
        public string CardNo { get; set; }

        [Newtonsoft.Json.JsonProperty("pay_password")]
        public string PayPassword { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/membercheckpaypassword";
        }
    }
}
