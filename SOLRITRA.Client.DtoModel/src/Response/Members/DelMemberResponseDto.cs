/*
 * Declares no members, so the response carries only what BaseResponseDto defines.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class DelMemberResponseDto : BaseResponseDto
    {
    }
}
