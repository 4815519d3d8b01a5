using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 厨打手指标识
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// 即起
        /// </summary>
        [Description("即起")]
        Promptly = 0,

        /// <summary>
        /// 等叫
        /// </summary>
        [Description("等叫")]
        Wait = 1,

        /// <summary>
        /// 叫单
        /// </summary>
        [Description("叫单")]
        Call = 2,

        /// <summary>
        /// 催单
        /// </summary>
        [Description("催单")]
        Urge = 3,

        /// <summary>
        /// 急催
        /// </summary>
        [Description("急催")]
        Urgent = 4,

        /// <summary>
        /// 外卖
        /// </summary>
        [Description("外卖")]
        TakeOut = 5
    }
}
