namespace SOLRITRA.Client.WcfModel.Request
{
    /// <summary>
    /// 业主支付二维码支付方式
    /// </summary>
    public enum PayMethod100
    {
        /// <summary>
        /// 微信 
        /// </summary>
        WxPay = 0,
        /// <summary>
        /// 支付宝
        /// </summary>
        Alipay = 1,
        /// <summary>
        /// 自定义
        /// </summary>
        Custom = 2
    }
}
