namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 客户注册来源
    /// </summary>
    public enum RegSource
    {
        /// <summary>
        /// 扫码点单
        /// </summary>
        ScanOrder = 0,

        /// <summary>
        /// 扫码结账
        /// </summary>
        ScanCheckout = 1,

        /// <summary>
        /// 门店员工创建
        /// </summary>
        StaffCreate = 2,

        /// <summary>
        /// 会员中心注册
        /// </summary>
        MemberCenterReg = 3,

        /// <summary>
        /// 外卖
        /// </summary>
        Takeout = 4
    }
}
