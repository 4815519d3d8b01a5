namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 对话框类型
    /// </summary>
    public enum DialogIcon
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 警告
        /// </summary>
        Warning = 1,

        /// <summary>
        /// 成功
        /// </summary>
        Success = 2,
       
        /// <summary>
        /// 等待
        /// </summary>
        Waiting=3,

        /// <summary>
        /// 消息
        /// </summary>
        Info = 4,

        /// <summary>
        /// 错误
        /// </summary>
        Error = 5,

        /// <summary>
        /// 询问
        /// </summary>
        Question = 6
    }
}
