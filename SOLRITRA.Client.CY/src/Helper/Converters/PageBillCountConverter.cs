/*
 * Computes how many pages of 13 rows the bill detail list fills, rounding up. A null or non-list
 * value gives 0.
 */
using SOLRITRA.Client.DtoModel.Response.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 餐台点菜 
    /// 显示账单页数
    /// </summary>
    public class PageBillCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var billLists = value as List<UseTableBillDetailResponseDto>;

            if (Tools.StrHelper.IsNullOrDbNull(value))
            {
                return 0;
            }
            //每页显示条数
            int pageSize = 13;
            if (billLists != null)
            {
                // Ceiling division: 27 rows leave remainder 1, so the result is 27/13 + 1 = 3
                // pages. 26 rows give exactly 2, and an empty list gives 0.
                if (billLists.Count() % pageSize > 0)
                    return (billLists.Count() / pageSize + 1);
                return billLists.Count() / pageSize;
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
