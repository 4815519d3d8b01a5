namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 微信支付快速下单响应实体类
    /// </summary>
    public class FastUnifyOrderResponse100Dto:BaseResponseDto
    {
        /// <summary>
        /// 微信支付二维码Url
        /// </summary>
        public string QrCodeUrl { get; set; }

        /// <summary>
        /// 二维码有效时长
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// 统一下单ID
        /// </summary>
        public string UnifyOrderId { get; set; }

        /// <summary>
        /// 订单应付金额，即交易支付金额
        /// </summary>
        public decimal TotalFee { get; set; }
    }
}
