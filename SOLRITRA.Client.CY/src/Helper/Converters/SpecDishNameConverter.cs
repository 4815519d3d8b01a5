using SOLRITRA.Client.DtoModel.ViewModel;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 获取菜品名称 包含规格
    /// </summary>
    public class SpecDishNameConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects the item type, the dish name and the spec name, in that order.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            if (values == null)
            {
                return "菜品名称";
            }
            // While a binding is not yet resolved, the placeholder caption is shown instead of
            // parsing the type.
            if (values[0].ToString() == "{DependencyProperty.UnsetValue}")
                return "菜品名称";
            string strdishname = values[1].ToString();
            string specName = values[2] == null ? "" : values[2].ToString();
            OrderItemType enumitem = Tools.GetDesc.ToEnum<OrderItemType>(values[0].ToString());
            // Only multi-spec dishes get the spec name in brackets after the name; a null third
            // value gives empty brackets.
            if (enumitem == OrderItemType.MultSpecDish)
            {
                return strdishname + "(" + specName + ")";
            }
            return strdishname;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
