/*
 * Carries only an account number beyond the shared base request fields.
 */
namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 获取会员分数列表
    /// </summary>
    public class MemberGradeListRequestDto : BaseRequestDto
    {
        public string AccountNo { get; set; }
    }
}
