namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 获取店铺续费URL响应实体
    /// </summary>
    public class StoreRenewalFeesUrlResponseDto : BaseResponseDto
    {
        /// <summary>
        /// Url地址
        /// </summary>
        public string Url { get; set; } 
    }
}
