/*
 * Multi-binding converter that gives a dish row a size from the cart state. It returns Double.NaN,
 * which a WPF Width or Height reads as Auto, when values[0] as text equals the Id of the newest
 * UserTempMenus entry in the cart whose Id matches the MenuId of values[1], a MainInnerViewModel.
 * Otherwise it returns zero. ConvertBack returns null.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.ViewModel;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    public class CartDishFunctionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return 0;
            string val = values[0].ToString();
            var viewModel = values[1] as MainInnerViewModel;
            // The row binds the list's view model, unset until the row is in the list.
            if (viewModel == null) return 0d;

           var cart= viewModel.Carts.Where(x=>x.Id==viewModel.MenuId);
           if (cart.FirstOrDefault()!=null&&cart.First().UserTempMenus!=null&&cart.First().UserTempMenus.Count!=0)
           {
               // Sorting by CreateOn descending puts the newest entry first, so only the
               // latest-created entry can match; with two entries, the one created later is the
               // one compared.
               var currentCart= cart.First().UserTempMenus.OrderByDescending(x=>x.CreateOn).ToList();

               if (currentCart!=null||currentCart.Count!=0)
               {
                   // Ids are compared as strings, so the row's id counts by its ToString() text.
                   if (currentCart.First().Id==val)
                   {
                       return Double.NaN;
                   }
                   else
                       return 0d;
               }
               else
                   return 0d;
           }
           else
            return "0";
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
