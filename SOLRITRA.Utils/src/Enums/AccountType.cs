namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 账单类型
    /// </summary>
    public enum AccountType
    {
        /// <summary>
        /// No explicit values, so Merchant is 0 and Store is 1. Reordering the members changes
        /// stored values.
        /// </summary>
        Merchant,
        Store,
    }
}
