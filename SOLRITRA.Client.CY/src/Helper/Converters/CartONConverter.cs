/*
 * Multi-binding converter that, for a non-empty cart, hides the control on the row whose id
 * matches the newest UserTempMenus entry of the cart selected by MenuId, and shows it on every
 * other row. When no cart matches, or the matching cart has no entries, it returns Hidden, so an
 * empty cart shows nothing.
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
    public class CartONConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return 0;
            string val = values[0].ToString();
            var viewModel = values[1] as MainInnerViewModel;
            // The row binds the list's view model, unset until the row is in the list.
            if (viewModel == null) return Visibility.Hidden;

           // Selects the cart whose Id matches the view model's MenuId; FirstOrDefault() yields null when no
           // cart matches.
           var cart= viewModel.Carts.Where(x=>x.Id==viewModel.MenuId);
           // The null check on UserTempMenus comes before Count, so a cart with no list falls
           // through to Hidden instead of throwing.
           if (cart.FirstOrDefault()!=null&&cart.First().UserTempMenus!=null&&cart.First().UserTempMenus.Count!=0)
           {
               var currentCart= cart.First().UserTempMenus.OrderByDescending(x=>x.CreateOn).ToList();

               if (currentCart!=null&&currentCart.Count!=0)
               {
                   // Example: with an older entry "a" and a newer entry "b", row "b" gets Hidden
                   // and row "a" gets Visible.
                   if (currentCart.First().Id==val)
                   {
                       return Visibility.Hidden;
                   }
                   else
                       return Visibility.Visible;
               }
               else
                   return Visibility.Visible;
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
