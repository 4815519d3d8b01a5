namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 积分变动类型
    /// </summary>
    public enum IntegralChangeType
    {
        /// <summary>
        /// 加积分
        /// </summary>
        Plus = 0,

        /// <summary>
        /// 扣积分
        /// </summary>
        Minus = 1
    }
}
