using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 会员类型
    /// </summary>
    public enum MemberType
    {
        /// <summary>
        /// 共享会员
        /// </summary>
        [Description("共享会员")]
        Share = 0,

        /// <summary>
        /// 独立会员
        /// </summary>
        [Description("独立会员")]
        Independent = 1
    }
}
