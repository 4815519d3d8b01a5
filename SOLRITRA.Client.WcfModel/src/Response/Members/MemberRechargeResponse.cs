/*
 * Recharge reply whose details sit in a nested Info object that holds the QR flag and URL, amount,
 * expiry, order number and pay name.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberRechargeResponse:BaseResponse
    {
        [JsonProperty(PropertyName = "info")]
        public Info Info { get; set; }
    }

    public class Info
    {
        /// <summary>
        /// ShowQrCode and QrCodeUrl arrive independently; nothing here checks that the URL is set
        /// when the flag is true.
        /// </summary>
        [JsonProperty(PropertyName = "show_qr_code")]
        public bool ShowQrCode { get; set; }

        [JsonProperty(PropertyName = "qr_code_url")]
        public string QrCodeUrl { get; set; }

        [JsonProperty(PropertyName = "total_fee")]
        public decimal TotalFee { get; set; }

        [JsonProperty(PropertyName = "expiresin")]
        public int ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "order_no")]
        public string OrderNo { get; set; }

        [JsonProperty(PropertyName = "pay_name")]
        public string PayName { get; set; }
    }
}
