namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店桌台账单请求
    /// </summary>
    public class StoreTableBillInfoRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }
    }
}
