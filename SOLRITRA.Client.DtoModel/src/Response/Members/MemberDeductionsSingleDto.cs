using System;

using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Members
{
    /// <summary>
    /// One deduction or refund on a member card. It holds the balance before and after the change.
    /// For a deduction the usual relation is ExpedAmount = ExpingAmount - ExpAmount, for example
    /// 100 - 30 = 70. TuiKuanJinE holds the refunded amount and is set when ExpType marks a refund.
    /// </summary>
    public class MemberDeductionsSingleDto
    {
        /// <summary>
        /// 持卡人姓名
        /// </summary>
        /// <value></value>
        public String Name { get; set; }
        /// <summary>
        /// 持卡人手机号码
        /// </summary>
        /// <value></value>
        public String PhoneNum { get; set; }
        /// <summary>
        /// 卡Id
        /// </summary>
        /// <value></value>
        public String CardId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        /// <value></value>
        public String CardNo { get; set; }
        /// <summary>
        /// 扣账前金额
        /// </summary>
        /// <value></value>
        public decimal ExpingAmount { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        /// <value></value>
        public decimal ExpAmount { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal TuiKuanJinE { get; set; }
        /// <summary>
        /// 扣账后金额
        /// </summary>
        /// <value></value>
        public decimal ExpedAmount { get; set; }
        /// <summary>
        /// 支付方式 0记账 1退款
        /// </summary>
        /// <value></value>
        public ExpType ExpType { get; set; }
        /// <summary>
        /// 操作描述(账单号)
        /// </summary>
        /// <value></value>
        public String SysDesc { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        /// <value></value>
        public String Note { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        /// <value></value>
        public String CreateOn { get; set; }
        /// <summary>
        /// 操作员编码
        /// </summary>
        /// <value></value>
        public String CreatorCode { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        /// <value></value>
        public String CreatorName { get; set; }
        /// <summary>
        /// 创建门店Id
        /// </summary>
        /// <value></value>
        public String CreatorStoreId { get; set; }
    }
}
