using System;

namespace Tools
{
    /// <summary>
    /// 字符串帮助类
    /// </summary>
    public class StrHelper
    {
        /// <summary>
        /// 是否为null或DBNull
        /// </summary>
        public static bool IsNullOrDbNull(object obj)
        {
            return obj == null || obj is DBNull;
        }

        /// <summary>
        /// 是否为空字符串
        /// </summary>
        public static bool IsNull(string str)
        {
            return string.IsNullOrWhiteSpace(str);
        }
    }
}
