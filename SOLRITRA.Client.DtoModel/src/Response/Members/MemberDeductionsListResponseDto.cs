/*
 * Holds PageCount and Count, a list of MemberDeductionsSingleDto rows, and a decimal TotalFee kept
 * beside the rows.
 */
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberDeductionsListResponseDto : BaseResponseDto
    {
        public int PageCount { get; set; }
        public int Count { get; set; }
        public List<MemberDeductionsSingleDto> Data { get; set; }
        public decimal TotalFee { get; set; }
    }
}
