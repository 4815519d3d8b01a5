/*
 * Wraps a single DishSpecSingleDto in Data on top of BaseResponseDto.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDishSpecResponseDto : BaseResponseDto
    {
        public DishSpecSingleDto Data { get; set; }
    }
}
