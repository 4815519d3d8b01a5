using System;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// A cooking style chosen for one bill line, matched by BillNo and DetailCode. Unlike set
    /// parts, its Price and TotalFee keep their own values in the line's DetailInfos.
    /// </summary>
    public class UseTabBillDetailSpecialMakeResponseDto
    {
        /// <summary>
        /// 编号
        /// </summary>
        /// <value></value>
        public string Id { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        /// <value></value>
        public string StoreId { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        /// <value></value>
        public string BillNo { get; set; }
        /// <summary>
        /// 账单明细流水
        /// </summary>
        /// <value></value>
        public string DetailCode { get; set; }
        /// <summary>
        /// 做法编码
        /// </summary>
        /// <value></value>
        public string MakeCode { get; set; }
        /// <summary>
        /// 做法名称
        /// </summary>
        /// <value></value>
        public string MakeName { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        /// <value></value>
        public decimal Price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        /// <value></value>
        public decimal Number { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        /// <value></value>
        public decimal TotalFee { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
    }
}
