namespace SOLRITRA.Client.DtoModel.Request.SendVerCode
{
    /// <summary>
    /// Requests a verification code for a member phone number; Id identifies the member when
    /// SendType marks a phone number change.
    /// </summary>
    public class VerCodeMemberRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNum { get; set; }
        /// <summary>
        /// 验证码发送类型
        /// </summary>
        /// <remarks>
        /// 20:注册验证码, 30:找回密码-忘记密码 ,101:编辑网红会员-用户修改手机号</remarks>
        public int SendType { get; set; }

        /// <summary>
        /// 如果修改手机号的话，这边要疯传会员不等Id
        /// </summary>
        public string Id { get; set; }
    }
}
