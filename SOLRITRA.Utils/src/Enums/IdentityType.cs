using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 类别标识
    /// </summary>
    public enum IdentityType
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
