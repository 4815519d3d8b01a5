namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店判断桌台信息请求
    /// </summary>
    public class StoreTableCheckRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }
    }
}
