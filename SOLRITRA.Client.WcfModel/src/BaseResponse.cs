/*
 * Defines the common reply fields that the reply classes here extend: a success flag, an error
 * code and a message.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel
{
    /// <summary>
    /// When "status" is missing, Newtonsoft leaves Status false, so the reply reads as a failure.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 请求响应状态
        /// </summary>
        [JsonProperty("status")]
        public bool Status { get; set; }

        /// <summary>
        /// 错误返回码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
