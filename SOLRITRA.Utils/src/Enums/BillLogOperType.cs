using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 订单日志操作人类别
    /// </summary>
    public enum BillLogOperType
    {
        /// <summary>
        /// 门店员工
        /// </summary>
        [Description("门店员工")]
        Staff = 0,
        /// <summary>
        /// 会员
        /// </summary>
        [Description("会员")]
        Member = 1,
        /// <summary>
        /// 临客
        /// </summary>
        [Description("临客")]
        TempGuest = 1,
        /// <summary>
        /// 系统用户
        /// </summary>
        [Description("系统用户")]
        System = 2
    }
}
