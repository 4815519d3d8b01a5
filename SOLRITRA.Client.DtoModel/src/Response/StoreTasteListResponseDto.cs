/*
 * Returns taste items as StoreTasteListResponseSingleDto entries in Tastes.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreTasteListResponseDto: BaseResponseDto
    {
        public List<StoreTasteListResponseSingleDto> Tastes { get; set; }
    }
}
