/*
 * Decides whether a bill line's sub-item area is shown. A multi-binding passes the make, flavor
 * and combo lists, and the result is Visible when any of them has at least one entry, otherwise
 * Collapsed.
 */
using SOLRITRA.Client.DtoModel.Response.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 判断是否要显示点单小项集合
    /// </summary>
    public class BillDetailSubViewConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null) return Visibility.Collapsed;
            // Expects at least three bound values in this order. A value of another type becomes
            // null through as, and so counts as empty.
            List<UseTabBillDetailSpecialMakeResponseDto> details = values[0] as List<UseTabBillDetailSpecialMakeResponseDto>;
            List<UseTabBillDetailSpecialFlavorResponseDto> flavors = values[1] as List<UseTabBillDetailSpecialFlavorResponseDto>;
            List<UseTabBillDetailComboResponseDto> combos = values[2] as List<UseTabBillDetailComboResponseDto>;
            if ((details != null && details.Count > 0)||(flavors!=null && flavors.Count>0)||(combos!=null && combos.Count>0))
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

}
