namespace Tools
{
    /// <summary>
    /// 客显显示类型
    /// </summary>
    public enum CustomerDisplayType
    {
        /// <summary>
        /// 单价
        /// </summary>
        UnitPrice,

        /// <summary>
        /// 总计
        /// </summary>
        TotalFee,

        /// <summary>
        /// 收款
        /// </summary>
        ReceiveFee,

        /// <summary>
        /// 找零
        /// </summary>
        Change
    }
}
