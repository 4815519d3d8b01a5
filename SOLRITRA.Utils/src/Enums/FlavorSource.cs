namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 口味来源
    /// </summary>
    public enum FlavorSource
    {
        /// <summary>
        /// 专用口味
        /// </summary>
        Exclusive = 0,
        
        /// <summary>
        /// 通用口味
        /// </summary>
        CommnoUse = 1,
    }
}
