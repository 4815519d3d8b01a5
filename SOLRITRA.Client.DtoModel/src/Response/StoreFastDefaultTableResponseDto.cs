/*
 * Returns one table's code and name on top of BaseResponseDto.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreFastDefaultTableResponseDto : BaseResponseDto
    {
        public string TableCode { get; set; }
        public string TableName { get; set; }
    }
}
