namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员续费充值列表请求
    /// </summary>
    public class MemberGiftRuleListRequestDto : BaseRequestDto
    {
    }
}
