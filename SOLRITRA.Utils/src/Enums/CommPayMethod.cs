/*
 * Payment methods numbered 0 to 2, each with Chinese display text in its Description attribute.
 */
using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public enum CommPayMethod
    {
        [Description("微信支付")]
        WeChat = 0,

        [Description("支付宝支付")]
        Alipay = 1,

        [Description("余额扣款")]
        Balance=2
    }
}
