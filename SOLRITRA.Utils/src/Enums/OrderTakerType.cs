using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 订单接收人类型
    /// </summary>
    public enum OrderTakerType
    {
        /// <summary>
        /// 门店员工
        /// </summary>
        [Description("门店员工")]
        Staff = 0,

        /// <summary>
        /// 临客
        /// </summary>
        [Description("临客")]
        TempGuest = 2,

        /// <summary>
        /// 会员
        /// </summary>
        [Description("会员")]
        Member = 3
    }
}
