namespace SOLRITRA.Client.CY.Modules.Util
{
    /// <summary>
    /// 屏幕枚举
    /// </summary>
    public enum ScreenType
    {
        /// <summary>
        /// 主屏
        /// </summary>
        Primary,

        /// <summary>
        /// 副屏
        /// </summary>
        Minor
    }
}
