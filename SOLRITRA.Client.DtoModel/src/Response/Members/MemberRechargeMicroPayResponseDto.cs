/*
 * Declares no members; everything in this response is inherited from BaseResponseDto.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberRechargeMicroPayResponseDto : BaseResponseDto
    {
    }
}
