/*
 * Holds DishSpecSingleDto items in Data with a TotalNumber count, but unlike the dish list it has
 * no TotalPage.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDishSpecListResponseDto : BaseResponseDto
    {
        public int TotalNumber { get; set; }
        public List<DishSpecSingleDto> Data { get; set; }
    }
}
