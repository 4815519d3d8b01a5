/*
 * Response with TotalFee and GiveTotalFee totals, plus a list of TotalFeeInfo entries, each
 * pairing a Desc string with its own TotalFee.
 */
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberRechangeStatsResponseDto : BaseResponseDto
    {
        public decimal TotalFee { get; set; }
        public decimal GiveTotalFee { get; set; }
        public List<TotalFeeInfo> Data { get; set; }
    }
    public class TotalFeeInfo
    {
        public String Desc { get; set; }
        public decimal TotalFee { get; set; }
    }
}
