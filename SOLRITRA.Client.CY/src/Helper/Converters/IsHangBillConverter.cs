/*
 * Turns the hang-bill flag into the button caption. DefaultBoolean.True gives the "clear hang
 * bill" text and any other value gives the "hang bill" text. The value is cast directly, so it
 * must be a DefaultBoolean.
 */
using SOLRITRA.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 是否挂单
    /// </summary>
    public class IsHangBillConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DefaultBoolean _isHangBill = (DefaultBoolean)value;
            if (_isHangBill == DefaultBoolean.True)
            {
                return "清除挂单";
            }
            return "挂单";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
