using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 订单日志类别
    /// </summary>
    public enum BillLogType
    {
        /// <summary>
        /// 退菜
        /// </summary>
        [Description("退菜")]
        Retreat = 0,

        /// <summary>
        /// 续单
        /// </summary>
        [Description("续单")]
        Continue = 1,

        /// <summary>
        /// 结账
        /// </summary>
        [Description("结账")]
        Checkout = 2,

        /// <summary>
        /// 转台
        /// </summary>
        [Description("转台")]
        Transfer = 3,

        /// <summary>
        /// 并台
        /// </summary>
        [Description("并台")]
        Merge = 4,

        /// <summary>
        /// 赠菜
        /// </summary>
        [Description("赠菜")]
        Give = 5,

        /// <summary>
        /// 修改订单信息
        /// </summary>
        [Description("修改订单信息")]
        Update = 6,

        /// <summary>
        /// 订单重打
        /// </summary>
        [Description("订单重打")]
        BillRepeat = 7,
        /// <summary>
        /// 反结算
        /// </summary>
        [Description("反结算")]
        CounterSettlement = 8,
        /// <summary>
        /// 重打结账单
        /// </summary>
        [Description("重打结账单")]
        RePrintAccountTicket = 9,
        /// <summary>
        /// 退单
        /// </summary>
        [Description("退单")]
        QuitBill = 10,
        /// <summary>
        /// 退款
        /// </summary>
        [Description("退款")]
        Refund = 11,
        /// <summary>
        /// 打印预结账单
        /// </summary>
        [Description("打印预结账单")]
        PrintPreCheckout = 12,
        /// <summary>
        /// 前厅水单重打
        /// </summary>
        [Description("前厅水单重打")]
        PosRepeat = 13,
        /// <summary>
        /// 清除结账
        /// </summary>
        [Description("清除结账")]
        CleanCheckout = 14,
        /// <summary>
        /// 重新打印传菜单
        /// </summary>
        [Description("重新打印传菜单")]
        ReDeliverMenu = 15,
    }
}
