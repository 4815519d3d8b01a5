/*
 * Picks the row brush for a bill detail line from four bound values: detail type, operation type,
 * detail code and the whole bill detail list. Type is checked first, so set-meal, extra-charge and
 * seat-fee rows are grey whatever their operation. Refund rows are red next. Otherwise the list is
 * searched for the rows sharing this code and the rows pointing back to it as returns, and a zero
 * combined quantity turns the row red. Every other path yields black.
 */
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Tools;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 账单明细明细颜色转化器
    /// </summary>
    public class DishColorConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects detail type, detail operation type, detail code and the full bill detail list, in
        /// that order, and returns the row brush: grey, red or black.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DetailType detailType;
            DetailOperType detailOperType;
            string detailCode;

            // A values array flagged by StrHelper.IsNullOrDbNull gives black before any index is
            // read.
            if (StrHelper.IsNullOrDbNull(values))
            {
                return new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
            }
            else
            {
                // The first two values are turned into enums through their string form, so each
                // must be non-null.
                detailType = GetDesc.ToEnum<DetailType>(values[0].ToString()); //账单明细类型
                detailOperType = GetDesc.ToEnum<DetailOperType>(values[1].ToString());//明细操作类型                

                detailCode = values[2].ToString(); //账单明细编号              
                // If the fourth value is not this exact list type, the cast gives null and the
                // quantity check is skipped, which leaves black.
                List<UseTableBillDetailResponseDto> _BillDetailList = values[3] as List<UseTableBillDetailResponseDto>; //账单明细

                List<UseTableBillDetailResponseDto> retreatList = new List<UseTableBillDetailResponseDto>();

                //套餐、加收项目、餐位费 背景灰色
                if (detailType == DetailType.Combo || detailType == DetailType.AdditionalItem || detailType == DetailType.MealFee)
                    return new SolidColorBrush(System.Windows.Media.Color.FromRgb(171, 171, 171));

                // Refund and gift-refund rows are red without checking returns.
                if (detailOperType == DetailOperType.Refunds || detailOperType == DetailOperType.RefundsGive) //退单、退赠单 背景 红色
                    return new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));

                if (_BillDetailList != null)
                {
                    // Rows whose RetreatDetailCode equals this code are the return rows recorded
                    // against it.
                    retreatList = _BillDetailList.Where(x => x.RetreatDetailCode == detailCode).ToList();
                    // Rows with the same DetailCode. Their Number sum plus the return rows' sum is
                    // the net quantity. For example, Numbers 2 and -2 give 0, so the row turns
                    // red, while 2 and -1 give 1 and the row stays black.
                    _BillDetailList = _BillDetailList.Where(x => x.DetailCode == detailCode).ToList();

                    if (_BillDetailList == null) return new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
                    if (retreatList == null) return new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));

                    //当全部退菜的情况下 背景 红色
                    if (_BillDetailList.Sum(x => x.Number) + retreatList.Sum(x => x.Number) == 0)
                        return new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));

                    return new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
                }
                return new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
