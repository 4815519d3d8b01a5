using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 充值金额状态
    /// </summary>
    public enum RechargeStatus
    {
        /// <summary>
        /// 待支付
        /// </summary>
        [Description("待支付")]
        WaitingPay = 0,

        /// <summary>
        /// 待充值
        /// </summary>
        [Description("待充值")]
        WaitingRecharge = 1,

        /// <summary>
        /// 充值完成
        /// </summary>
        [Description("充值完成")]
        RechargeComplete = 2,

        /// <summary>
        /// 充值失败
        /// </summary>
        [Description("充值失败")]
        RechargeFail = 3
    }
}
