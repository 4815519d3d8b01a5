namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 会员卡状态
    /// </summary>
    public enum CardStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 禁用
        /// </summary>
        Disabled = 1,

        /// <summary>
        /// 挂失
        /// </summary>
        Loss = 2
    }
}
