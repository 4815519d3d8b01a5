namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 货币类型
    /// </summary>
    public enum FeeType
    {
        /// <summary>
        /// The only member is 0, so every default value of this type is CNY.
        /// </summary>
        CNY = 0
    }
}
