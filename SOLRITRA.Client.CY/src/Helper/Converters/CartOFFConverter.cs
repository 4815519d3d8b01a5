/*
 * Multi-binding converter that shows a control only on the row for the newest entry of the current
 * cart. It returns Visible when values[0] as text equals the Id of the latest-created
 * UserTempMenus entry of the cart whose Id equals MenuId. It returns Hidden in every other case,
 * including a cart whose UserTempMenus list is missing or empty. For rows of a non-empty cart,
 * CartONConverter gives the opposite result.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.ViewModel;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    public class CartOFFConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return 0;
            string val = values[0].ToString();
            var viewModel = values[1] as MainInnerViewModel;
            // The row binds the list's view model, unset until the row is in the list.
            if (viewModel == null) return Visibility.Hidden;

           // Only the cart matching MenuId is considered; with no match, the control is hidden.
           var cart= viewModel.Carts.Where(x=>x.Id==viewModel.MenuId);
           if (cart.FirstOrDefault()!=null&&cart.First().UserTempMenus!=null&&cart.First().UserTempMenus.Count!=0)
           {
               // Ordering by CreateOn descending leaves the newest entry at index 0, which is the
               // only entry compared below.
               var currentCart= cart.First().UserTempMenus.OrderByDescending(x=>x.CreateOn).ToList();

               if (currentCart!=null||currentCart.Count!=0)
               {
                   // values[0] is compared through its ToString() text, so a row id must match the
                   // entry Id as a string.
                   if (currentCart.First().Id==val)
                   {
                       return Visibility.Visible;
                   }
                   else
                       return Visibility.Hidden;
               }
               else
                   return Visibility.Hidden;
           }
           else
            return Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
