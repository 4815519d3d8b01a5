/*
 * Yes/no values, with False as 0 and True as 1, each carrying Chinese display text.
 */
using System.ComponentModel;

namespace SOLRITRA.Utils
{
    /// <summary>
    /// 是/否
    /// </summary>
    public enum DefaultBoolean
    {
        [Description("否")]
        False = 0,

        [Description("是")]
        True = 1
    }
}
