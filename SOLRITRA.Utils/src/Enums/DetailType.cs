using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 明细类型
    /// </summary>
    public enum DetailType
    {
        /// <summary>
        /// 菜品
        /// </summary>
        [Description("菜品")]
        Dish = 0,

        /// <summary>
        /// 套餐
        /// </summary>
        [Description("套餐")]
        Combo = 1,

        /// <summary>
        /// 加收项目
        /// </summary>
        [Description("加收项目")]
        AdditionalItem = 2,

        /// <summary>
        /// 房台费
        /// </summary>
        [Description("房台费")]
        HouseTableCost = 3,

        /// <summary>
        /// 多规格菜
        /// </summary>
        [Description("多规格菜品")]
        MultSpecDish = 4,

        /// <summary>
        /// 餐位费
        /// </summary>
        [Description("餐位费")]
        MealFee = 5
    }
}
