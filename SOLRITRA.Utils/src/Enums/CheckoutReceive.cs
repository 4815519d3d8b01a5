namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 找零方式
    /// </summary>
    public enum CheckoutReceive
    {
        /// <summary>
        /// 找零
        /// </summary>
        Refund = 0,

        /// <summary>
        /// 收银
        /// </summary>
        Coll = 1,
    }
}
