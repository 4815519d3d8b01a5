namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 浏览器客户端类型
    /// </summary>
    public enum BrowserClient
    {
        /// <summary>
        /// Weixin is 0 and Alipay is 1 by position. Keep the order if these values are persisted.
        /// </summary>
        Weixin,
        Alipay
    }
}
