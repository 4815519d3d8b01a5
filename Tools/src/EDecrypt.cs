using System.Security.Cryptography;
using System.Text;

namespace Tools
{
    /// <summary>
    /// 加密
    /// </summary>
    public class EDecrypt
    {
        /// <summary>
        /// MD5（UTF-8），小写十六进制
        /// </summary>
        public static string MD5Encrypt(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
