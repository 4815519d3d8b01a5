/*
 * Result of a QR code payment query: the base status fields plus the payment state and its
 * description text.
 */
namespace SOLRITRA.Client.DtoModel.Response
{
    public class QrCodePayResultResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 支付状态
        /// </summary>
        public string PayState { get; set; }

        /// <summary>
        /// 支付状态对应信息
        /// </summary>
        public string PayStateDesc { get; set; }
    }
}
