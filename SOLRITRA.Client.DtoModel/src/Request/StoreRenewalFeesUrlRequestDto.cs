namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店续费请求
    /// </summary>
    public class StoreRenewalFeesUrlRequestDto
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string StoreId { get; set; }
    }
}
