using Newtonsoft.Json;
using SOLRITRA.Utils;
using System;

namespace SOLRITRA.Client.WcfModel
{
    /// <summary>
    /// Base for every request to the store service: each one carries the store number and operator
    /// token, and subclasses supply only the interface name.
    /// </summary>
    public abstract class BaseRequest
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// Saas 操作员钥匙
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// 获取接口名称
        /// </summary>
        /// <returns></returns>
        public abstract String GetApiName();

        /// <summary>
        /// 获取接口地址
        /// </summary>
        /// <returns></returns>
        public virtual String GetApiUrl()
        {
            // Every request shares the same service root taken from the session, so changing it
            // here moves all calls that don't override this.
            return Session.SaaSApiUrl;
        }
        /// <summary>
        /// 获取接口完整 URL（如 http://{{API域名}}/{{接口名称}}）
        /// </summary>
        /// <returns></returns>
        public virtual String GetRequestUrl()
        {
            return GetApiUrl() + GetApiName();
        }
    }
}
