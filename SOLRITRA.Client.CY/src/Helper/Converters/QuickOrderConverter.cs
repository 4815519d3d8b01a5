/*
 * Converts the quick-dish flag to the text "True" or "False" for the view. A value the helper
 * treats as null or DB null returns Visibility.Hidden instead. ConvertBack always returns "False".
 */
using SOLRITRA.Utils;
using System;
using System.Windows.Data;
using System.Windows;
using Tools;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    ///  快菜
    /// </summary>
    public class QuickOrderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (StrHelper.IsNullOrDbNull(value))
            {
                return Visibility.Hidden;
            }
            // This is a direct cast, so a non-null value must be a DefaultBoolean.
            DefaultBoolean _bool = (DefaultBoolean)value;
            if (_bool == DefaultBoolean.True)
            {
                return "True";
            }
            return "False";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return "False";
        }
    }
}
