/*
 * Asks for the member grade list, sending only an account number under the account_no key, at a
 * fixed path.
 */
using SOLRITRA.Client.WcfModel.Request;

namespace SOLRITRA.Client.WcfModel.Request.Members
{
    public class MemberGradeListRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("account_no")]
        public string AccountNo { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmembergradelist";
        }
    }
}
