/*
 * Adds a nullable Size, so a missing value stays distinct from zero.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreTableClearAllResponseDto: BaseResponseDto
    {
        public int? Size { get; set; }
    }
}
