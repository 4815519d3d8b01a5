using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 打印状态
    /// </summary>
    public enum PrintStatus
    {
        /// <summary>
        /// 未打印
        /// </summary>
        [Description("未打印")]
        NotPrint = 0,

        /// <summary>
        /// 打印失败
        /// </summary>
        [Description("打印失败")]
        PrintFail = 1,

        /// <summary>
        /// 打印完成
        /// </summary>
        [Description("打印完成")]
        Complete = 2,

        /// <summary>
        /// NonPrinting (3) is distinct from NotPrint (0). Code that treats every non-Complete value
        /// as pending must exclude it.
        /// </summary>
        [Description("不打印")]
        NonPrinting = 3
    }
}
