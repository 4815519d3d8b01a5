using System;

namespace SOLRITRA.Utils
{
    /// <summary>
    /// 积分帮助类
    /// </summary>
    public class PointHelper
    {
        /// <summary>
        /// 100积分=1元
        /// </summary>
        public const decimal PointToMoneyRate = 100;

        /// <summary>
        /// 积分转金额
        /// </summary>
        /// <param name="point">积分</param>
        /// <returns></returns>
        public static decimal PointToMoney(long point)
        {
            // Divides by 100, so fractional points survive. Example: 250 points give 2.50 and 5
            // points give 0.05.
            return Convert.ToDecimal(point) / PointToMoneyRate;
        }

        /// <summary>
        /// 金额转积分
        /// </summary>
        /// <param name="money">金额</param>
        /// <returns></returns>
        public static long MoneyToPoint(decimal money)
        {
            // The cast truncates toward zero. Example: 2.567 gives 256.7, which becomes 256
            // points. Amounts outside the long range throw OverflowException.
            return (long)(money * PointToMoneyRate);
        }
    }
}
