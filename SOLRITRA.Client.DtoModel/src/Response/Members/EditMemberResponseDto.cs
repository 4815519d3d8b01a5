/*
 * Adds nothing to BaseResponseDto; every field of this response comes from the base class.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class EditMemberResponseDto : BaseResponseDto
    {
    }
}
