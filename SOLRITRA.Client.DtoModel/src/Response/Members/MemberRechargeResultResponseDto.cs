/*
 * Empty subclass; the response carries only the fields of BaseResponseDto.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberRechargeResultResponseDto : BaseResponseDto
    {
    }
}
