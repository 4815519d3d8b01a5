namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 耗材申请人类型
    /// </summary>
    public enum BuyerType
    {
        /// <summary>
        /// 门店
        /// </summary>
        Store,

        /// <summary>
        /// 代理商
        /// </summary>
        Agent
    }
}
