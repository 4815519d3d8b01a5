/*
 * Builds the payment summary text for an order. The first four values are the WeChat, Alipay,
 * stored-value card and on-account amounts, each added as "label(amount)" only when above zero.
 * The fifth value is an order-query or bill-detail view model whose AccountDetails each add a
 * "PayName(TotalFee)" entry. Entries are joined with commas, so an order paid 12.5 by WeChat alone
 * reads "微信(12.50)".
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Response.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 支付方法
    /// </summary>
    public class PayMethodStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var payList = new List<string>();

            if (values != null)
            {
                decimal wxpaymoney;
                // A value that does not parse leaves the amount at 0, so that payment is left out
                // instead of raising an error.
                decimal.TryParse(values[0].ToString(), out wxpaymoney);
                if (wxpaymoney > 0) payList.Add("微信(" + wxpaymoney.ToString("F2") + ")");
                decimal alipaymoney;
                decimal.TryParse(values[1].ToString(), out alipaymoney);
                if (alipaymoney > 0) payList.Add("支付宝(" + alipaymoney.ToString("F2") + ")");
                decimal storedpaymoney;
                decimal.TryParse(values[2].ToString(), out storedpaymoney);
                if (storedpaymoney > 0) payList.Add("储值卡(" + storedpaymoney.ToString("F2") + ")");
                decimal transmoney;
                decimal.TryParse(values[3].ToString(), out transmoney);
                if (transmoney > 0) payList.Add("挂账(" + transmoney.ToString("F2") + ")");
            }

            List<AccountDetailResponseDto> accounts = null;
            // Only these two view model types are recognised, and any other fifth value adds no
            // account entries.
            if (values[4] is OrderQueryViewModel)
            {
                OrderQueryViewModel vm = values[4] as OrderQueryViewModel;
                accounts = vm?.AccountDetails;
            }
            else if (values[4] is BillDetailViewModel)
            {
                BillDetailViewModel vm = values[4] as BillDetailViewModel;
                accounts = vm?.AccountDetails;
            }
            if (accounts != null && accounts.Count > 0)
            {
                accounts.ForEach(x =>
                {
                    payList.Add(x.PayName + "(" + x.TotalFee.ToString("F2") + ")");
                });
            }
            return string.Join(",", payList);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
