using System;

using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// A flavour chosen for one bill line, matched to that line by BillNo and DetailCode. Its
    /// Price, Number and TotalFee are copied straight into the line's DetailInfos.
    /// </summary>
    public class UseTabBillDetailSpecialFlavorResponseDto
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
        /// 口味编码
        /// </summary>
        /// <value></value>
        public string FlavorCode { get; set; }
        /// <summary>
        /// 口味或味型名称
        /// </summary>
        /// <value></value>
        public string FlavorName { get; set; }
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
        /// 口味来源 0口味点击 1口味输入
        /// </summary>
        /// <value></value>
        public FlavorSource FlavorSource { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
    }
}
