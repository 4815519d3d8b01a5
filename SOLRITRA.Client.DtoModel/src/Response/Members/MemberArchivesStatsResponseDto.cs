/*
 * Response with a decimal Balance and two Int32 counts, Integral and EditCount.
 */
using System;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberArchivesStatsResponseDto : BaseResponseDto
    {
        public decimal Balance { get; set; }
        public Int32 Integral { get; set; }
        public Int32 EditCount { get; set; }
    }
}
