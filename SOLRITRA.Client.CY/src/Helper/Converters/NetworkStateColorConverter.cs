/*
 * Colors the network state indicator: true gives a white brush and false a red one, with a new
 * brush made on each conversion.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 网络状态的颜色
    /// </summary>
    public class NetworkStateColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a bool; null or any other type makes the unboxing cast
            // throw.
            var state = (bool)value;
            if (state)
            {
                return new SolidColorBrush(Colors.White);
            }
            else
            {
                return new SolidColorBrush(Colors.Red);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
