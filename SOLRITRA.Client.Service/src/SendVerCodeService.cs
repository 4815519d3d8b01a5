/*
 * Sends a member verification code through the SendVerCode WCF proxy, converting the request and
 * the reply with MapTo, with no extra mapping or checks.
 */
using AutoMapper;
using SOLRITRA.Client.DtoModel.Request.SendVerCode;
using SOLRITRA.Client.DtoModel.Response.SendVerCode;
using SOLRITRA.Client.Wcf;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.Service
{
    public class SendVerCodeService
    {
        SendVerCode api = new SendVerCode();
        public VerCodeMemberResponseDto SendVerCodeMember(VerCodeMemberRequestDto request)
        {
            var resp = api.SendVerCodeMember(request.MapTo<WcfModel.Request.SendVerCode.VerCodeMemberRequest>());
            return resp.MapTo<VerCodeMemberResponseDto>();
        }
    }
}
