/*
 * Value converter that turns a bound table status into the Visibility of the logs button, parsing
 * it the same way as EditBtnDisableConverter.
 */
using SOLRITRA.Utils.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// Shows the logs button for Empty, InUse or Renew tables; every other status hides it.
    /// </summary>
    public class LogsBtnDisableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no status, the button is hidden.
            if (value == null)
                return Visibility.Hidden;
            else
            {
                var states = Tools.GetDesc.ToEnum<HouseTableStatus>(value.ToString());
                // A Renew table shows the logs button but not the edit button, because
                // EditBtnDisableConverter accepts only Empty and InUse.
                if (states == HouseTableStatus.Empty || states == HouseTableStatus.InUse||states==HouseTableStatus.Renew)
                {
                    return Visibility.Visible;
                }
                else
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// ConvertBack returns an empty string for every input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
