/*
 * Decides the height of the expandable methods and flavours area for an ordered item: 0 collapses
 * it and Double.NaN leaves it at automatic height. Set meals always collapse. Other items collapse
 * only when both the method and flavour lists are empty. The component list is read but plays no
 * part in the choice.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 做法/口味/套餐组成 是否展开
    /// </summary>
    public class SpecialHeightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            if (values == null)
            {
                return null;
            }
            if (values[0].ToString() == "{DependencyProperty.UnsetValue}")
                return null;

            List<SpecialMake> _listSpecialMakes = values[1] == null ? new List<SpecialMake>() : values[1] as List<SpecialMake>;//做法
            List<SpecialFlavor> _listSpecialFlavors = values[2] == null ? new List<SpecialFlavor>() : values[2] as List<SpecialFlavor>;//口味
            List<ComboMenu> _listComboMenus = values[3] == null ? new List<ComboMenu>() : values[3] as List<ComboMenu>;
            OrderItemType enumitem = Tools.GetDesc.ToEnum<OrderItemType>(values[0].ToString());
            if (enumitem == OrderItemType.Combo)
            {
                return 0.0;
            }
            else
            {
                // A list of the wrong type becomes null through the cast, and null is treated the
                // same as empty here.
                if ((_listSpecialMakes == null || _listSpecialMakes.Count == 0) && (_listSpecialFlavors == null || _listSpecialFlavors.Count == 0))
                    return 0.0;
                else
                    return Double.NaN;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
