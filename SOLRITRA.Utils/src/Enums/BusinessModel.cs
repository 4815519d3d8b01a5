using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 经营方式
    /// </summary>
    public enum BusinessModel
    {
        /// <summary>
        /// 正餐
        /// </summary>
        [Description("正餐")]
        Dinner = 0,

        /// <summary>
        /// 快餐
        /// </summary>
        [Description("快餐")]
        FastFood = 1,

        /// <summary>
        /// 自助快餐
        /// </summary>
        [Description("自助快餐")]
        BuffetQuickMeal = 2
    }
}
