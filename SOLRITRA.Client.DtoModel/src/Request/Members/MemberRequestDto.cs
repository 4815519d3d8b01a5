namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// Looks up a member by card or account; either field can identify the member.
    /// </summary>
    public class MemberRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 会员卡
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 会员账户
        /// </summary>
        public string AccountNo { get; set; }
    }
}
