using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 整单规格修正方式
    /// </summary>
    public enum SystemAccountCalcMethod
    {
        /// <summary>
        /// 按原金额计算
        /// </summary>
        [Description("普通")]
        Default = 0,

        /// <summary>
        /// 四舍五入
        /// </summary>
        [Description("四舍五入")]
        Round = 1,

        /// <summary>
        /// 仅收整数元
        /// </summary>
        [Description("全入")]
        Ceiling = 2,

        /// <summary>
        /// 仅收整数元
        /// </summary>
        [Description("全免")]
        Floor = 3
    }
}
