/*
 * Maps a bound boolean to a colour string: "#ccc" when true and "Red" when false. The value is
 * unboxed directly, so a null or non-bool input throws. ConvertBack always returns an empty
 * string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 赠菜颜色转化器
    /// </summary>
    public class GiveDishColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value)
            {
                return "#ccc";
            }
            else
                return "Red";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
