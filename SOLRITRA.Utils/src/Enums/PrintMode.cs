using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 订单打印方式
    /// </summary>
    public enum PrintMode
    {
        /// <summary>
        /// 总单
        /// </summary>
        [Description("总单")]
        TotalTicket = 0,

        /// <summary>
        /// 一菜一单
        /// </summary>
        [Description("一菜一单")]
        OneDishOneTicket = 1
    }
}
