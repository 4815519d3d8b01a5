/*
 * Gives the width of the dish detail grid from the MainInnerViewModel: 193 with image mode off and
 * 245 otherwise, the same 52 narrowing as the enclosing control.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 菜品左边明细的宽度绑定
    /// </summary>
    public class ImageDishGridWidthsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null keeps the image-mode width; any other value must be a MainInnerViewModel.
            if (value == null) return 245;
            var model = value as MainInnerViewModel;
            if (model.IsImageModel == DefaultBoolean.False) return 193;
            return 245;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
