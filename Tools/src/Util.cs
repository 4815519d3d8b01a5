using System.Text.RegularExpressions;

namespace Tools
{
    /// <summary>
    /// 折扣换算等
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 折扣率转折数：优惠比例0.12为8.8折（同MemberSingleDto.DiscountRateText）
        /// </summary>
        public static decimal RateToDiscount(decimal rate)
        {
            return (1 - rate) * 10;
        }

        /// <summary>
        /// 折数转折扣率：8.8折为0.12
        /// </summary>
        public static decimal DiscountToRate(decimal discount)
        {
            return 1 - discount / 10;
        }

        /// <summary>
        /// 取开头的数字，最多保留两位小数："8.856折"为"8.85"，非数字为""
        /// </summary>
        public static string ReplaceTowNumber(string value)
        {
            // The pattern is anchored at the start: "8.856折" gives "8.85", "8." gives "8.", and
            // "折8" gives "".
            return Regex.Match(value ?? "", @"^\d+(\.\d{0,2})?").Value;
        }
    }
}
