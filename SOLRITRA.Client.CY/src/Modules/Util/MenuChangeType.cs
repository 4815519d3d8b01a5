namespace SOLRITRA.Client.CY.Modules.Util
{
    /// <summary>
    /// 菜单变动类型
    /// </summary>
    public enum MenuChangeType
    {
        /// <summary>
        /// 菜品数据变动
        /// </summary>
        Dish,

        /// <summary>
        /// 菜品数量变动
        /// </summary>
        Number
    }
}
