/*
 * Carries the figures for a quick refund of one bill: totals, the points and discount amounts with
 * their display texts, the bill lines, and an observable list of refund amounts per payment
 * method. The Desc properties are computed from their amounts on each read and raise no change
 * events, so a view shows new text only when it rereads them. Only FastRefundMethod.RefundFee
 * notifies, through ViewModelBase's OnPropertyChanged.
 */
using SOLRITRA.Client.DtoModel.Response.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class FastRefundViewModel
    {
        /// <summary>单据编号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>退款总额
        /// </summary>
        public decimal RefundTotalFee { get; set; }
        /// <summary>实付金额
        /// </summary>
        public decimal ActualPayAmount { get; set; }
        /// <summary>积分抵现金额
        /// </summary>
        public decimal PointDeductible { get; set; }

        /// <summary>
        /// Returns text only for a positive amount, formatted with two decimals in the current
        /// culture (12.5 gives "积分抵扣(12.50元)"). Zero or a negative amount gives an empty string, so
        /// the label stays blank.
        /// </summary>
        public string PointDeductibleDesc { get { if (PointDeductible > 0M) { return string.Format("积分抵扣({0}元)", PointDeductible.ToString("F2")); } else return ""; } }
        /// <summary>消费减免金额
        /// </summary>
        public decimal MktConsumeDeratePay { get; set; }

        public string MktConsumeDeratePayDesc { get { if (MktConsumeDeratePay > 0M) { return string.Format("消费满减({0}元)", MktConsumeDeratePay.ToString("F2")); } else return ""; } }
        /// <summary>应退积分
        /// </summary>
        public long RefundPoint { get; set; }

        /// <summary>
        /// Points are a whole number, so there is no decimal formatting. Zero or less gives an
        /// empty string.
        /// </summary>
        public string RefundPointDesc { get { if (RefundPoint > 0) { return string.Format("应退积分:{0}", RefundPoint); } else return ""; } }

        #region 退会员优惠记录
        /// <summary>退会员优惠记录
        /// </summary>
        public decimal RefundMktConsumeDeratePay { get; set; }
        /// <summary>
        /// Follows the same rule as the other descriptions: positive amounts only, with two
        /// decimals, so 3 shows as 3.00.
        /// </summary>
        public string RefundMktConsumeDeratePayDesc { get { if (RefundMktConsumeDeratePay > 0M) { return string.Format("消费满减退回:{0}", RefundMktConsumeDeratePay.ToString("F2")); } else return ""; } }
        #endregion

        /// <summary>账单明细
        /// </summary>
        public List<UseTableBillDetailResponseDto> BillDetails { get; set; }
        /// <summary>退款账目明细
        /// </summary>
        public ObservableCollection<FastRefundMethod> AccountDetails { get; set; }
    }
    /// <summary>快退账目退款方式
    /// </summary>
    public class FastRefundMethod : ViewModelBase
    {
        /// <summary>
        /// Backing field for RefundFee. Write through the property so that bound views get the
        /// change event.
        /// </summary>
        private decimal refundFee;
        /// <summary>支付方式代码
        /// </summary>
        public string PayTags { get; set; }
        /// <summary>支付方式名称
        /// </summary>
        public string PayName { get; set; }
        /// <summary>总用款
        /// </summary>
        public decimal TotalFee { get; set; }
        /// <summary>退款金额
        /// </summary>
        public decimal RefundFee { get { return refundFee; } set { refundFee = value; OnPropertyChanged("RefundFee"); } }
    }
}
