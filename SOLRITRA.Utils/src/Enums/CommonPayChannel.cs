/*
 * Payment channels: the two named channels are 0 and 1, and the unknown channel skips to 5.
 */
using System.ComponentModel;

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 支付通道
    /// </summary>
    public enum CommonPayChannel
    {
        [Description("官方通道")]
        Official = 0,

        [Description("利楚通道")]
        LiChu = 1,

        [Description("")]
        Unknow = 5
    }
}
