/*
 * Adds a single flag, MustOpenTable, to the base response.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreTableCheckResponseDto: BaseResponseDto
    {
        public bool MustOpenTable { get; set; }
    }
}
