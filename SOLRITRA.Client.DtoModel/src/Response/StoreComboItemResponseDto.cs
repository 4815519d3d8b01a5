/*
 * Response that wraps a list of store combo item records in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreComboItemResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 门店对象
        /// </summary>
        public List<StoreComboItemSingleDto> Data { get; set; }
    }
}
