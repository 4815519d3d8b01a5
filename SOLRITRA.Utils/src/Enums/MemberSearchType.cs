using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 会员资料查询方式（按时间检索）；-1 为不限
    /// </summary>
    public enum MemberSearchType
    {
        /// <summary>
        /// 入会时间
        /// </summary>
        [Description("入会时间")]
        入会时间 = 0,

        /// <summary>
        /// 最近消费
        /// </summary>
        [Description("最近消费")]
        最近消费 = 1
    }
}
