/*
 * Maps the network state to one of two fixed single-character strings, the first for true and the
 * second for false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 网络状态 显示图片
    /// </summary>
    public class NetworkStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same bool precondition as the color converter: the cast throws on null.
            if ((bool)value)
            {
                return "\xe734";
            }
            else
            {
                return "\xe766";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
