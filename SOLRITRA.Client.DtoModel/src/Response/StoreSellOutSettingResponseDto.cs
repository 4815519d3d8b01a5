/*
 * Adds no members to BaseResponseDto and serves only as a distinct result type.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreSellOutSettingResponseDto: BaseResponseDto
    {
    }
}
