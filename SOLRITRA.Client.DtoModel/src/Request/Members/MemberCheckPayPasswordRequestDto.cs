namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员储值用户选择支付密码验证支付密码
    /// </summary>
    public class MemberCheckPayPasswordRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 会员支付密码
        /// </summary>
        public string PayPassword { get; set; }
    }
}
