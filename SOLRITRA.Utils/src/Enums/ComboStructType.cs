namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 选择明细
    /// </summary>
    public enum ComboStructType
    {
        /// <summary>
        /// 菜品
        /// </summary>
        Dish = 0,

        /// <summary>
        /// 自定义项目
        /// </summary>
        SpecialUse = 1
    }
}
