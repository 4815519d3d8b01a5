using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public enum CustomerType
    {
        /// <summary>
        /// 散客
        /// </summary>
        [Description("散客")]
        Fit = 0,

        /// <summary>
        /// 临客
        /// </summary>
        [Description("临客")]
        TempGuest = 1,

        /// <summary>
        /// 会员
        /// </summary>
        [Description("会员")]
        Member = 2
    }
}
