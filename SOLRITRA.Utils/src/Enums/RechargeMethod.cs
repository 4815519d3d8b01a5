using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 充值方式
    /// </summary>
    public enum RechargeMethod
    {
        /// <summary>
        /// 自定义
        /// </summary>
        [Description("自定义支付方式")]
        Custom = 0,

        /// <summary>
        /// 微信
        /// </summary>
        [Description("微信")]
        Wxpay = 1,

        /// <summary>
        /// 支付宝
        /// </summary>
        [Description("支付宝")]
        Alipay = 2
    }
}
