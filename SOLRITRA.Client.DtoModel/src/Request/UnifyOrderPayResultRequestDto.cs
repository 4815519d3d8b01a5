namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店统一下单轮询支付结果
    /// </summary>
    public class UnifyOrderPayResultRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 统一订单Id
        /// </summary>
        public string UnifyOrderId { get; set; }
    }
}
