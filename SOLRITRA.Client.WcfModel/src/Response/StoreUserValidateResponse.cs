namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;

    /// <summary>
    /// 验证Token有效性
    /// </summary>
    public class StoreUserValidateResponse : BaseResponse
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        [JsonProperty("merchant_no")]
        public string MerchantNo { get; set; }

        /// <summary>
        /// 授权有效期
        /// </summary>
        [JsonProperty("valid_time")]
        public string ValidTime { get; set; }
    }
}
