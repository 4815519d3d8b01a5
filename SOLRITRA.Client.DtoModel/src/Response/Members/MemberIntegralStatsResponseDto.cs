/*
 * Response with two decimal totals, IncreaseTotalFee and ReduceTotalFee, and nothing else.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    public class MemberIntegralStatsResponseDto : BaseResponseDto
    {
        public decimal IncreaseTotalFee { get; set; }
        public decimal ReduceTotalFee { get; set; }
    }
}
