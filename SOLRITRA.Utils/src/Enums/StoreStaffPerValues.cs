namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 操作员权限
    /// </summary>
    public enum StoreStaffPerValues
    {
        /// <summary>
        /// 进入预定界面
        /// </summary>
        P00000004,

        /// <summary>
        /// 进入明细界面
        /// </summary>
        P00000005,

        /// <summary>
        /// 进入消费账单界面
        /// </summary>
        P00000006,

        /// <summary>
        /// 进入转台,并桌,翻桌界面
        /// </summary>
        P00000007,

        /// <summary>
        /// 房台
        /// </summary>
        P00000008,

        /// <summary>
        /// 房台过账
        /// </summary>
        P00000009,

        /// <summary>
        /// 消费次数清零
        /// </summary>
        P00000010,

        /// <summary>
        /// 修改消费账单
        /// </summary>
        P00000011,

        /// <summary>
        /// 消费次数清零
        /// </summary>
        P00000012,

        /// <summary>
        /// 修改已结账账单时间
        /// </summary>
        P00000013,

        /// <summary>
        /// 进入出品界面
        /// </summary>
        P00000015,

        /// <summary>
        /// 打印预结账单
        /// </summary>
        P00000016,

        /// <summary>
        /// Members without a description are still valid permission values.
        /// </summary>
        P00000017,
 
        /// <summary>
        /// The numbers in these names skip values, but the enum values are sequential from 0. The
        /// name, not the number, identifies the permission.
        /// </summary>
        P00000019,

        /// <summary>
        /// 结账
        /// </summary>
        P00000020,

        /// <summary>
        /// 反结账
        /// </summary>
        P00000021,

        /// <summary>
        /// Inserting or removing a member here shifts the value of every later member. This breaks
        /// stored or transmitted integer values, but not string names.
        /// </summary>
        P00000023,

        /// <summary>
        /// 打印结账水单
        /// </summary>
        P00000025,

        P00000026,
        P00000027,
        P00000028,
        P00000029,

        /// <summary>
        /// 进入点单界面
        /// </summary>
        P00000031,

        P00000032,

        /// <summary>
        /// 显示订单上已售菜品总额
        /// </summary>
        P00000033,

        /// <summary>
        /// 显示订单上的赠送总额
        /// </summary>
        P00000034,

        /// <summary>
        /// 零售
        /// </summary>
        P00000035,

        /// <summary>
        /// Permission checks compare enum values with Contains, so a name parsed from the server
        /// must match one declared here.
        /// </summary>
        P00000036,

        P00000037,

        P00000038,

        /// <summary>
        /// 水吧茶价 
        /// </summary>
        P00000039,

        /// <summary>
        /// 会员管理
        /// </summary>
        MemberManage,

        /// <summary>
        /// 查看营业汇总
        /// </summary>
        QueryBusinessCollect,

        /// <summary>
        /// 订单查询
        /// </summary>
        OrderQuery,

        /// <summary>
        /// 续单
        /// </summary>
        RepeatOrder,

        /// <summary>
        /// 退菜
        /// </summary>
        RefundDish,

        /// <summary>
        /// 修改菜品数量
        /// </summary>
        EditNumber
    }
}
