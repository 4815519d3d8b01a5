/*
 * Wraps one MemberExpRecordSingleDto in Data instead of a list, with no paging counts.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    /// <summary>
    /// 会员卡消费记录统计信息
    /// </summary>
    public class MemberExpRecordStatsResponseDto : BaseResponseDto
    {
        public MemberExpRecordSingleDto Data { get; set; }
    }
}
