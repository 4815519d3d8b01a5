/*
 * Reply to a QR payment status query, adding a state and its description.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// PayState is a string, so its codes are compared as text.
    /// </summary>
    public class QrCodePayResultResponse : BaseResponse
    {
        /// <summary>
        /// 0：支付成功1：支付失败（10秒后用户仍未支付成功）2：支付中，查询间隔15秒
        /// </summary>
        [JsonProperty("pay_state")]
        public string PayState { get; set; }

        /// <summary>
        /// 支付状态描述（异常情况提示使用）
        /// </summary>
        [JsonProperty("pay_stae_desc")]
        public string PayStateDesc { get; set; }
    }
}
