using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 门店类型
    /// </summary>
    public enum StoreType
    {
        /// <summary>
        /// 总店
        /// </summary>
        [Description("总店")]
        HQStore = 0,

        /// <summary>
        /// 连锁门店
        /// </summary>
        [Description("连锁店")]
        JoinStore = 1
    }
}
