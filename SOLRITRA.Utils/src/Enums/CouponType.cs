namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// Values are fixed at 0 and 1, independent of member order.
    /// </summary>
    public enum CouponType
    {
        /// <summary>
        /// 实物劵
        /// </summary>
        InKind = 0,

        /// <summary>
        /// 虚拟劵
        /// </summary>
        Virtual = 1
    }
}
