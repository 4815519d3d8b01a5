/*
 * Returns a store's users under the JSON key users. Each StoreUserDto carries an id, a store, a
 * login name, a role code, a default flag, a status and WeChat binding details.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;
	using SOLRITRA.Utils.Enums;
    using System.Collections.Generic;

    public class StoreQueryUserResponse : BaseResponse
    {
        /// <summary>
        /// Null rather than empty when the users key is missing.
        /// </summary>
        [JsonProperty("users")]
        public List<StoreUserDto> Users { get; set; }
    }

    /// <summary>
    /// Filled the same way as the other entry types here, as plain properties from snake_case keys
    /// with no checks or defaults.
    /// </summary>
    public class StoreUserDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("login_name")]
        public string LoginName { get; set; }

        /// <summary>
        /// Kept as a raw code string; nothing here maps it to a role.
        /// </summary>
        [JsonProperty("role_code")]
        public string RoleCode { get; set; }

        /// <summary>
        /// IsDefault and BindWx use DefaultBoolean rather than bool, like the other flags in these
        /// responses.
        /// </summary>
        [JsonProperty("is_default")]
        public DefaultBoolean IsDefault { get; set; }

        /// <summary>
        /// 用户状态
        /// </summary>
        [JsonProperty("status")]
        public StoreUserStatus Status { get; set; }

        /// <summary>
        /// 是否已绑定微信服务服号
        /// </summary>
        [JsonProperty("bind_wx")]
        public DefaultBoolean BindWx { get; set; }

        /// <summary>
        /// 微信服务号OpenId
        /// </summary>
        [JsonProperty("wx_openid")]
        public string WxOpenId { get; set; }

        /// <summary>
        /// 绑定时间
        /// </summary>
        [JsonProperty("bind_time")]
        public string BindTime { get; set; }
    }
}
