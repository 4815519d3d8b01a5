using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 计算公式
    /// </summary>
    public enum CalcCondition
    {
        /// <summary>
        /// 按客计费
        /// </summary>
        [Description("人数计算")]
        ManNumber = 0,

        /// <summary>
        /// 按钟点计费
        /// </summary>
        [Description("按小时")]
        Hour = 1,

        /// <summary>
        /// 固定值
        /// </summary>
        [Description("固定值")]
        Fixed = 2,

        /// <summary>
        /// 满足消费取最低消
        /// </summary>
        [Description("房台最低消费")]
        GreaterOrEquals = 3,

        /// <summary>
        /// 按百分比
        /// </summary>
        [Description("百分比")]
        Percent = 4,

        /// <summary>
        /// 按20分钟计费
        /// </summary>
        [Description("20分钟计算")]
        Minutes20 = 5,

        /// <summary>
        /// 按人头最低消费
        /// </summary>
        [Description("每人最低消费")]
        EachMinConsume = 6,

        /// <summary>
        /// 满足消费取最低消:时间最低消费与房台最低消费相加
        /// </summary>
        [Description("房台与计时最低消费")]
        TableAndTimeMinConsume = 7,

    }
}
