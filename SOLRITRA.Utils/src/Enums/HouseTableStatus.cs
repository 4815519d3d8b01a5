using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 房台状态
    /// </summary>
    public enum HouseTableStatus
    {
        /// <summary>
        /// 空闲
        /// </summary>
        [Description("空闲")]
        Empty = 0,

        /// <summary>
        /// 在用
        /// </summary>
        [Description("在用")]
        InUse = 1,

        /// <summary>
        /// 续单
        /// </summary>
        [Description("续单")]
        Renew = 2,

        /// <summary>
        /// 已结账
        /// </summary>
        [Description("已结账")]
        Checkout = 3,

        /// <summary>
        /// 禁用
        /// </summary>
        [Description("禁用")]
        Disable = 4,

        /// <summary>
        /// 预定
        /// </summary>
        [Description("预定")]
        FixInAdvance = 5,

        /// <summary>
        /// 隐藏
        /// </summary>
        [Description("隐藏")]
        Hidden = 6
    }
}
