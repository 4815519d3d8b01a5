/*
 * Asks the server to send a member verification code, as one JSON POST through HttpUtil with the
 * default timeout.
 */
using SOLRITRA.Client.WcfModel.Request.SendVerCode;
using SOLRITRA.Client.WcfModel.Response.SendVerCode;

namespace SOLRITRA.Client.Wcf
{
    public class SendVerCode
    {
        /// <summary>
        /// 发送会员验证码
        /// </summary>
        public VerCodeMemberResponse SendVerCodeMember(VerCodeMemberRequest request)
        {
            return HttpUtil.PostRequest<VerCodeMemberResponse>(request);
        }
    }
}
