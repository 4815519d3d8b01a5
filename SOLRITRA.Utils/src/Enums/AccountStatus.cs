using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 结账单状态
    /// </summary>
    public enum AccountStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        None = 0,

        /// <summary>
        /// 已续单
        /// </summary>
        [Description("已续单")]
        Continue = 1,

        /// <summary>
        /// 已反结算
        /// </summary>
        [Description("已反结算")]
        CounterSettlement = 2
    }
}
