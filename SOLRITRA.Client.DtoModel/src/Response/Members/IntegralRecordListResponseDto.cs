/*
 * Pairs the PageCount and Count integers with a list of IntegralRecordSingleDto rows in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class IntegralRecordListResponseDto : BaseResponseDto
    {
        public int PageCount { get; set; }
        public int Count { get; set; }
        public List<IntegralRecordSingleDto> Data { get; set; }
    }
}
