/*
 * This pre-checkout result adds QrCodeUrl, PayId and the network-pay fields to BaseResponseDto. It
 * matches StoreDinnerCheckoutResponseDto except that it has no ResultCode.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDinnerPreCheckoutResponseDto : BaseResponseDto
    {
        public string QrCodeUrl { get; set; }

        public string PayId { get; set; }

        /// <summary>
        /// 有无网络支付
        /// </summary>
        public bool HasNetworkPay { get; set; }

        /// <summary>
        /// 网络支付手续费
        /// </summary>
        public decimal NetworkPayFee { get; set; }
    }
}
