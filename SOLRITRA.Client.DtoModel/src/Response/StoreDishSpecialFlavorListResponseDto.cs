/*
 * Holds DishSpecialFlavorSingleDto items in Data, with TotalNumber as the count reported alongside
 * them.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDishSpecialFlavorListResponseDto : BaseResponseDto
    {
        public int TotalNumber { get; set; }
        public List<DishSpecialFlavorSingleDto> Data { get; set; }
    }
}
