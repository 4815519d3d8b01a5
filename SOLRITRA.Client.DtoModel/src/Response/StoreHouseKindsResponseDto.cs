/*
 * Returns the store's table categories as StoreHouseKindsResponseSingleDto items in Data, on top
 * of BaseResponseDto.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店台位类别响应dto
    /// </summary>
    public class StoreHouseKindsResponseDto:BaseResponseDto
    {
        public List<StoreHouseKindsResponseSingleDto> Data { get; set; }
    }
}
