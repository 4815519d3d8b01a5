namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 用户终端
    /// </summary>
    public enum UserTerminal
    {
        /// <summary>
        /// 管理后台
        /// </summary>
        Admin,

        /// <summary>
        /// Bs客户端
        /// </summary>
        PCClient,

        /// <summary>
        /// 门店客户端
        /// </summary>
        Store
    }
}
