/*
 * Builds a bill line's display name from a multi-binding of name and operation type, adding the
 * gifted mark when the type is Give or RefundsGive.
 */
using SOLRITRA.Utils.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Tools;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    public class ItemNameStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0) return null;
            // With only one value, or a missing, empty or unset type, the name passes through
            // unchanged.
            if (values.Length < 2)
            {
                return values[0];
            }
            if (values[1] == null || string.IsNullOrEmpty(values[1].ToString()) || values[1] == DependencyProperty.UnsetValue) return values[0];
            // The type text is turned into a DetailOperType by GetDesc.ToEnum before the switch.
            DetailOperType type = GetDesc.ToEnum<DetailOperType>(values[1].ToString());
            var name = values[0];
            string str = string.Empty;
            // Give and RefundsGive both get the gifted mark. All other types add nothing.
            switch (type)
            {
                //赠送--不打厨房单要显示赠送标识
                //赠送--不打印厨房单
                case DetailOperType.Give:
                case DetailOperType.RefundsGive:
                    str = "(赠)";
                    break;
            }
            // Concatenation yields a string: a name Fish whose type parses to Give returns
            // Fish(赠), and other types return the name as text.
            return name + str;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
