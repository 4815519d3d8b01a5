/*
 * Holds DishSpecialMakeSingleDto items in Data with a TotalNumber count, in the same shape as the
 * flavor list response.
 */
using System.Collections.Generic;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDishSpecialMakeListResponseDto : BaseResponseDto
    {
        public int TotalNumber { get; set; }
        public List<DishSpecialMakeSingleDto> Data { get; set; }
    }
}
