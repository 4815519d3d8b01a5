/*
 * Gives the dish image width from the MainInnerViewModel: 0 with image mode off, which leaves the
 * image no room, and 80 otherwise.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 菜品图片宽度转换器
    /// </summary>
    public class ImageWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null falls back to the full 80; a non-null value must be a MainInnerViewModel.
            if (value == null) return 80;
            var model = value as MainInnerViewModel;
            if (model.IsImageModel == DefaultBoolean.False) return 0;
            return 80;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
