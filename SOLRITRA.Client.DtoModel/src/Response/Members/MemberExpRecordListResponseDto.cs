/*
 * Pairs PageCount and Count integers with a list of MemberExpRecordSingleDto rows in Data.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberExpRecordListResponseDto : BaseResponseDto
    {
        public int PageCount { get; set; }
        public int Count { get; set; }
        public List<MemberExpRecordSingleDto> Data { get; set; }
    }
}
