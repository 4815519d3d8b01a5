namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 餐饮结账的返回值
    /// </summary>
    public class StoreDinnerCheckoutResponseDto : BaseResponseDto
    {
        /// <summary>
        /// Set by the server when checkout needs a scanned payment; the client shows it for the
        /// customer.
        /// </summary>
        public string QrCodeUrl { get; set; }

        /// <summary>
        /// Identifies the payment started by this checkout.
        /// </summary>
        public string PayId { get; set; }

        /// <summary>
        /// 有无网络支付
        /// </summary>
        public bool HasNetworkPay { get; set; }

        /// <summary>
        /// 网络支付手续费
        /// </summary>
        public decimal NetworkPayFee { get; set; }

        /// <summary>
        /// 银联通预打印的返回结果
        /// </summary>
        public string ResultCode { get; set; }
    }
}
