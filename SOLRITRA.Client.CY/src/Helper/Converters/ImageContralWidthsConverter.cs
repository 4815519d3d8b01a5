/*
 * Gives the width of a dish's enclosing control from the MainInnerViewModel: 198 when image mode
 * is off, otherwise 250, so hiding images narrows the control by 52.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
   /// <summary>
   /// 菜品所属控件的宽度转换器
   /// </summary>
    public class ImageContralWidthsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null keeps the image-mode width; any other value must be a MainInnerViewModel.
            if (value == null) return 250;
            var model = value as MainInnerViewModel;
            if (model.IsImageModel == DefaultBoolean.False) return 198;
            return 250;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
