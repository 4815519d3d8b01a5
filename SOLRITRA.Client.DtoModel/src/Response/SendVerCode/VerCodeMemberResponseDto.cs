/*
 * Adds no members to BaseResponseDto and only gives this response its own type.
 */
namespace SOLRITRA.Client.DtoModel.Response.SendVerCode
{
    public class VerCodeMemberResponseDto:BaseResponseDto
    {
    }
}
