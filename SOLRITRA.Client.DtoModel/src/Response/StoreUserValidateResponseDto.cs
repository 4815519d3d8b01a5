namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 验证门店登陆响应实体
    /// </summary>
    public class StoreUserValidateResponseDto: BaseResponseDto
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string StoreId { get; set; } 

        /// <summary>
        /// 商户编号
        /// </summary>
        public string MerchantNo { get; set; }

        /// <summary>
        /// 有效期到
        /// </summary>
        public string ValidTime { get; set; }
    }
}
