namespace SOLRITRA.Client.DtoModel.VirtualKeyboard
{
    /// <summary>
    /// 键盘类型
    /// </summary>
    public enum KeyboardStatus:int
    {
        /// <summary>
        /// 数字
        /// </summary>
        Number,

        /// <summary>
        /// 小写字母
        /// </summary>
        Lower,

        /// <summary>
        /// 大写字母
        /// </summary>
        Upper
    }
}
