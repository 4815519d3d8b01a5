/*
 * Value converter that shows a table status as text. The value's string form is parsed into
 * HouseTableStatus and passed to Tools.GetDesc.Description, and a null value stays null.
 */
using SOLRITRA.Utils.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    public class HouseTableStatusNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            else
            {
                return Tools.GetDesc.Description(Tools.GetDesc.ToEnum<HouseTableStatus>(value.ToString()));
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
