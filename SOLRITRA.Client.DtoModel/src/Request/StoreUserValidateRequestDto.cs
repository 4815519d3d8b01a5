namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 用户认证请求
    /// </summary>
    public class StoreUserValidateRequestDto
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password { get; set; }
    }
}
