using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 明细操作类型
    /// </summary>
    public enum DetailOperType
    {
        /// <summary>
        /// 点单
        /// </summary>
        [Description("点单")]
        Orders = 0,

        /// <summary>
        /// 加单
        /// </summary>
        [Description("加单")]
        Add = 1,

        /// <summary>
        /// 退单
        /// </summary>
        [Description("退单")]
        Refunds = 2,

        /// <summary>
        /// 赠送
        /// </summary>
        [Description("赠单")]
        Give = 3,

        /// <summary>
        /// 退赠品
        /// </summary>
        [Description("退赠单")]
        RefundsGive = 4
    }
}
