/*
 * Builds a random string of the requested length from the 62 ASCII letters and digits, drawing
 * each character from four bytes of the cryptographic generator.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Tools
{
    public static  class NonceStr
    {
        /// <summary>
        /// 获取随机字符串
        /// </summary>
        /// <param name="length">字符创长度</param>
        /// <returns></returns>
        public static string GetStr(int length)
        {

            string result = string.Empty;//用来装每一位随机数
            string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";//随机选择的字符串
            using (RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider())//随机对象
            {
                byte[] buffer = new byte[4];
                for (int j = 0; j < length; j++)
                {
                    rnd.GetBytes(buffer);
                    // The four bytes are read as a uint and reduced modulo 62: a value of 100
                    // gives index 38, which is M. A length of zero or less gives an empty string.
                    result += chars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)chars.Length)].ToString();//在指定的范围内获得一个随机数
                }
            }
            return result;
        }
    }
}
