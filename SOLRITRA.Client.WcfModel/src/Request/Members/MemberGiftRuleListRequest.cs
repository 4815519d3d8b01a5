/*
 * Has no properties of its own and only supplies the fixed path for listing member gift rules.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员赠送规则列表请求
    /// </summary>
    public class MemberGiftRuleListRequest : BaseRequest
    {
        public override string GetApiName()
        {
            return "/members/member.svc/getmembergiftrulelist";
        }
    }
}
