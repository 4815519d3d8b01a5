/*
 * Response that wraps a list of combo structure records in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreComboStructResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 门店对象
        /// </summary>
        public List<StoreComboStructResponseSingleDto> Data { get; set; }
    }
}
