/*
 * Pre-checkout reply with the same fields as the checkout reply, minus result_code.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDinnerPreCheckoutResponse : BaseResponse
    {
        [JsonProperty("qr_code_url")]
        public string QrCodeUrl { get; set; }

        [JsonProperty("pay_id")]
        public string PayId { get; set; }

        /// <summary>
        /// HasNetworkPay reads false and NetworkPayFee reads 0 when their keys are absent.
        /// </summary>
        [JsonProperty("has_network_pay")]
        public bool HasNetworkPay { get; set; }

        [JsonProperty("network_pay_fee")]
        public decimal NetworkPayFee { get; set; }
    }
}
