using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 明细选择数量限制
    /// </summary>
    public enum SelectedLimit
    {
        /// <summary>
        /// 不限制
        /// </summary>
        [Description("不限制")]
        None = 0,

        /// <summary>
        /// 限制数量
        /// </summary>
        [Description("指定数量")]
        LimitedQuantity = 1,

        /// <summary>
        /// 必须全选
        /// </summary>
        [Description("必须全选")]
        MustCheckAll = 2
    }
}
