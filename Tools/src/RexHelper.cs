using System.Text.RegularExpressions;

namespace Tools
{
    /// <summary>
    /// 正则验证
    /// </summary>
    public class RexHelper
    {
        /// <summary>
        /// 是否为手机号：11位，1开头，第二位3-9
        /// </summary>
        public static bool ValidPhone(string phone)
        {
            // Example: "13812345678" matches; "12812345678" fails on the second digit.
            return phone != null && Regex.IsMatch(phone, @"^1[3-9]\d{9}$");
        }
    }
}
