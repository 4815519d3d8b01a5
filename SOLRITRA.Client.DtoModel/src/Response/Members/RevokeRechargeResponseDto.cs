/*
 * Declares no members; the response holds only what BaseResponseDto defines.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class RevokeRechargeResponseDto : BaseResponseDto
    {
    }
}
