namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 支付方式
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
        Custom = 2,

        /// <summary>
        /// 会员
        /// </summary>
        MemberPay = 3
    }
}
