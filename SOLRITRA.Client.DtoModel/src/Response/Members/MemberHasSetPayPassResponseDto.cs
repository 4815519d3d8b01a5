/*
 * Declares no members; only the BaseResponseDto fields reach the caller.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberHasSetPayPassResponseDto : BaseResponseDto
    {
    }
}
