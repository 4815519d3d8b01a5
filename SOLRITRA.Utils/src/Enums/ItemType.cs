using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 加收项目类别
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// 特殊制作
        /// </summary>
        [Description("特殊制作")]
        Default = 0,

        /// <summary>
        /// 打包
        /// </summary>
        [Description("打包")]
        Pack = 1,     
    }
}
