/*
 * The payload is a single string in Data rather than a typed list of records.
 */
namespace SOLRITRA.Client.DtoModel.Response.Members
{
    /// <summary>
    /// 查看会员开账信息的订单列表
    /// </summary>
    public class ExpRecordDetailListResponseDto : BaseResponseDto
    {
        public string Data { get; set; }
    }
}
