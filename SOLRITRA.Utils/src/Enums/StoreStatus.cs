using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 门店营业状态
    /// </summary>
    public enum StoreStatus
    {
        /// <summary>
        /// 门店正常营业
        /// </summary>
        [Description("正在营业")]
        Being = 0,

        /// <summary>
        /// 门店暂停营业
        /// </summary>
        [Description("暂停营业")]
        Suspend = 1
    }
}
