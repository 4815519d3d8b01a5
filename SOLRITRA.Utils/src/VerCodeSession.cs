namespace SOLRITRA.Utils
{
    /// <summary>
    /// 客户端验证
    /// </summary>
    public class VerCodeSession
    {
        /// <summary>
        /// 身份验证KEY
        /// </summary>
        public static string Key { get; set; }
        /// <summary>
        /// 身份验证值
        /// </summary>
        public static int Value
        {
            // Defaults to 0 until it is set.
            get;set;
        }
    }
}
