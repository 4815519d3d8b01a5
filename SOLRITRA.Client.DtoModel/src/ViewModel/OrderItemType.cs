namespace SOLRITRA.Client.DtoModel.ViewModel
{
    /// <summary>
    /// 账单项类型
    /// </summary>
    public enum OrderItemType:int
    {
        /// <summary>
        /// 单菜
        /// </summary>
        Dish,

        /// <summary>
        /// 套餐
        /// </summary>
        Combo,

        /// <summary>
        /// 加料
        /// </summary>
        AdditionalItem,

        /// <summary>
        /// 多规格菜
        /// </summary>
        MultSpecDish
    }
}
