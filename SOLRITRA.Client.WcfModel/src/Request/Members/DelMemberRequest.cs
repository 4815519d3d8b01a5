/*
 * Carries the id of the member to delete and a staff code, serialized by Newtonsoft under the id
 * and staff_code keys, for one fixed delete path.
 */
using SOLRITRA.Client.WcfModel.Request;

namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 删除会员信息请求
    /// </summary>
    public class DelMemberRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/delmember";
        }
    }
}
