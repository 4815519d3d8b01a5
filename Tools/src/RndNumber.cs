using System;
using System.Text;

namespace Tools
{
    /// <summary>
    /// 随机数字
    /// </summary>
    public class RndNumber
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 获取指定位数的随机数字串
        /// </summary>
        public static string GetRndNumber(int length)
        {
            StringBuilder sb = new StringBuilder();
            // Random is not thread-safe, so concurrent calls share it under this lock.
            lock (random)
            {
                // Leading zeros are kept, e.g. "0427".
                for (int i = 0; i < length; i++)
                    sb.Append(random.Next(10));
            }
            return sb.ToString();
        }
    }
}
