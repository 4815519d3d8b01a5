/*
 * Wraps a single DishSingleDto in Data on top of BaseResponseDto.
 */
using SOLRITRA.Client.DtoModel.Request;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDishResponseDto : BaseResponseDto
    {
        public DishSingleDto Data { get; set; }
    }

    
}
