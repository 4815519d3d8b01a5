/*
 * Reply to a unified-order request: a QR code URL, its lifetime in seconds, the unified order id
 * used for payment, and the total amount.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// ExpiresIn is an int count of seconds; a missing key reads as 0.
    /// </summary>
    public class FastUnifyOrderResponse100 : BaseResponse
    {
        /// <summary>
        /// 二维码地址
        /// </summary>
        [JsonProperty("qr_code_url")]
        public string QrCodeUrl { get; set; }

        /// <summary>
        /// 二维码有效秒数
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        /// <summary>
        /// 统一订单号（支付用）
        /// </summary>
        [JsonProperty("unify_order_id")]
        public string UnifyOrderId { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }
    }
}
