/*
 * User categories numbered 0 to 3, with Unknown as the zero default and Chinese labels in
 * Description.
 */
using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 用户类别
    /// </summary>
    public enum DefaultUserType
    {
        [Description("匿名")]
        Unknown = 0,

        [Description("代理商")]
        Agent = 1,

        [Description("推广员")]
        Promoters = 2,

        [Description("门店")]
        Store = 3
    }
}
