/*
 * Holds DishSingleDto items in Data, alongside the TotalPage and TotalNumber counts sent with
 * them.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDishListResponseDto : BaseResponseDto
    {
        public int TotalPage { get; set; }
        public int TotalNumber { get; set; }
        public List<DishSingleDto> Data { get; set; }
    }
}
