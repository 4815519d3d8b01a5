using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 折扣类型
    /// </summary>
    public enum DiscountType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无折扣")]
        Null = 0,

        /// <summary>
        /// 折扣方案
        /// </summary>
        [Description("折扣方案")]
        DiscountScheme = 1,

        /// <summary>
        /// 全局折扣
        /// </summary>
        [Description("全局折扣")]
        GlobalDiscount = 2,

        /// <summary>
        /// 会员折扣
        /// </summary>
        [Description("会员折扣")]
        MbrDiscount = 3
    }
}
