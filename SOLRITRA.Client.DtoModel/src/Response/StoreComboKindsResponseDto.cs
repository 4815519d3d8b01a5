/*
 * Response that wraps a list of combo kind records in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreComboKindsResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 门店对象
        /// </summary>
        public List<StoreComboKindsSingleDto> Data { get; set; }
    }
}
