namespace SOLRITRA.Utils.Extension
{
    /// <summary>
    /// 对象扩展
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// 转为T，类型不符时为null（同 as）
        /// </summary>
        public static T As<T>(this object obj) where T : class
        {
            return obj as T;
        }
    }
}
