namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 登录模式
    /// </summary>
    public enum LoginMode
    {
        /// <summary>
        /// 帐号登录
        /// </summary>
        AccountNumber = 0,

        /// <summary>
        /// 扫码登录
        /// </summary>
        QrCode = 1
    }
}
