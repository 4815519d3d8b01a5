namespace SOLRITRA.Client.DtoModel.ViewModel
{
    /// <summary>
    /// 账单项属性来源类型
    /// </summary>
    public enum ItemSoureType:int
    {
        /// <summary>
        /// 特殊操作
        /// </summary>
        Special,

        /// <summary>
        /// 口味要求
        /// </summary>
        Flavor,

        /// <summary>
        /// 赠送菜
        /// </summary>
        GiveDish
    }

    /// <summary>
    /// Which dish set to load: everything, single dishes only, combos only, or search results.
    /// </summary>
    public enum LoadingModel:int
    {
        /// <summary>
        /// Zero is the default, so an unset value loads everything.
        /// </summary>
        All=0,
        Dish=1,
        Combo=2,
        Search=3
    }
}
