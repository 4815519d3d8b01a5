namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 门店用户状态
    /// </summary>
    public enum StoreUserStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0
    }
}
