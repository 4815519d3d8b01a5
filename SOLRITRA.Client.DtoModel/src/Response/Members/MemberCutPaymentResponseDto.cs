/*
 * Empty subclass; all the data in this response comes from BaseResponseDto.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberCutPaymentResponseDto : BaseResponseDto
    {
    }
}
