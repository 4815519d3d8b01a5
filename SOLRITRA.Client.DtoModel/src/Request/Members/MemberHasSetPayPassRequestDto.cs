namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员储值用户选择支付密码
    /// </summary>
    public class MemberHasSetPayPassRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }
    }
}
