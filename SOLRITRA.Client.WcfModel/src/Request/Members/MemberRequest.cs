/*
 * Asks for one member's information at a fixed path, sending a card id under card_id and an
 * account number under account_no.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员信息请求
    /// </summary>
    public class MemberRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("card_id")]
        public string CardId { get; set; }
        [Newtonsoft.Json.JsonProperty("account_no")]
        public string AccountNo { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmember";
        }
    }
}
