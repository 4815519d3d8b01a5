using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 常用交易类型
    /// </summary>
    public enum CommonTradeType
    {
        /// <summary>
        /// 公众账号支付
        /// </summary>
        [Description("公众号支付")]
        JSAPI = 0,
        /// <summary>
        /// 扫码支付
        /// </summary>
        [Description("扫码支付")]
        NATIVE = 1,
        /// <summary>
        /// App支付
        /// </summary>
        [Description("APP支付")]
        APP = 2,
        /// <summary>
        /// 刷卡支付
        /// </summary>
        [Description("刷卡支付")]
        MICROPAY = 3,
        /// <summary>
        /// 余额扣款
        /// </summary>
        [Description("余额扣款")]
        Balance = 9
    }
}
