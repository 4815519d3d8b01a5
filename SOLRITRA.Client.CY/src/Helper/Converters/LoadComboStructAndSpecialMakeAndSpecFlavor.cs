/*
 * Builds the detail text shown under an ordered item from its item type and its lists of cooking
 * methods, flavours and set-meal components. Set meals list each component as name × number unit
 * on its own line, and additional items get an empty string. Every other type gets methods and
 * then flavours, each followed by "、", with a price suffix when the price is above zero.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 获取菜品做法、口味、套餐组成
    /// </summary>
    public class LoadComboStructAndSpecialMakeAndSpecFlavor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            if (values == null)
            {
                return null;
            }
            // An unbound first value arrives as the unset-value sentinel, whose string form is
            // compared here, and the converter then yields null.
            if (values[0].ToString() == "{DependencyProperty.UnsetValue}")
                return null;
            string strContext = "";
            // A null list is replaced by an empty one so the loops below run zero times. A value
            // of another type still gives null from the cast.
            List<SpecialMake> _listSpecialMakes = values[1] == null ? new List<SpecialMake>() : values[1] as List<SpecialMake>;
            List<SpecialFlavor> _listSpecialFlavors = values[2] == null ? new List<SpecialFlavor>() : values[2] as List<SpecialFlavor>;

            List<ComboMenu> _listComboMenus = values[3] == null ? new List<ComboMenu>() : values[3] as List<ComboMenu>;
            OrderItemType enumitem = Tools.GetDesc.ToEnum<OrderItemType>(values[0].ToString());
            //套餐
            if (enumitem == OrderItemType.Combo)
            {
                strContext = "";
                foreach (ComboMenu item in _listComboMenus)
                {
                    // Example: component "Cola" with Number 2 and Unit "cup" gives "Cola×2cup"
                    // followed by a CRLF.
                    strContext += item.ComboName + "×" + item.Number + item.Unit + "\r\n";
                }
            }
            else if (enumitem != OrderItemType.AdditionalItem)
            {
                strContext = "";
                //做法
                foreach (SpecialMake item in _listSpecialMakes)
                {
                    strContext += item.Name;
                    // Each entry ends with "、", so a free "Spicy" and an "Extra cheese" at 3 give
                    // "Spicy、Extra cheese ￥3、", trailing separator included.
                    if (item.Price > 0)
                        strContext += " ￥" + item.Price + "、";
                    else
                        strContext += "、";
                }
                //口味
                foreach (var item in _listSpecialFlavors)
                {
                    strContext += item.Name;
                    if (item.Price > 0)
                        strContext += " ￥" + item.Price + "、";
                    else
                        strContext += "、";
                }
                return strContext;
            }
            return strContext;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
