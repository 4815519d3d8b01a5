using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 审计状态
    /// </summary>
    public enum AuditStatus
    {
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        Waiting = 0,

        /// <summary>
        /// 通过
        /// </summary>
        [Description("通过")]
        OK = 1,

        /// <summary>
        /// 驳回
        /// </summary>
        [Description("驳回")]
        Reject = 2
    }
}
