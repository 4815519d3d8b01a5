/*
 * Shows how many of a menu item are already picked by finding the entry with the bound menu id in
 * the selection list and returning its Count. Missing input, a non-list second value or no
 * matching id each give 0.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 显示选菜数量
    /// </summary>
    public class PageCartCountConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (Tools.StrHelper.IsNullOrDbNull(values))
            {
                return 0;
            }

            string menuId = values[0].ToString();


            List<Menus> curmenuLists = values[1] as List<Menus>;

            if (curmenuLists != null)
            {
                if (!curmenuLists.Any(x => x.Id == menuId)) return 0;

                Menus curMenu = curmenuLists.Where(x => x.Id == menuId).FirstOrDefault();

                if (curMenu == null) return 0;

                // A found count comes back as a string while the fallbacks return the integer 0,
                // so the binding target must accept both.
                return curMenu.Count.ToString();
            }
            return 0;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
