/*
 * Declares no members; the response consists only of BaseResponseDto's fields.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberCheckPayPasswordResponseDto : BaseResponseDto
    {
    }
}
