using System;

using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// One part of a set meal on a bill line. It is tied to its parent line by BillNo and
    /// DetailCode. DetailInfos multiplies Number by StructNumber to get the count shown for this
    /// part.
    /// </summary>
    public class UseTabBillDetailComboResponseDto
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
        /// 菜品编码
        /// </summary>
        /// <value></value>
        public string DishCode { get; set; }
        /// <summary>
        /// 套外品类编码
        /// </summary>
        /// <value></value>
        public string ComboCode { get; set; }
        /// <summary>
        /// 套外品类名称
        /// </summary>
        /// <value></value>
        public string ComboName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        /// <value></value>
        public decimal Number { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
        /// <summary>
        ///     组合结构类型 1、固定 2、可替换 3、可选可递增 enum ComboStructType
        /// </summary>
        /// <returns></returns>
        public ComboStructType ComboStructType { get; set; }
        
        /// <summary>
        ///     此品类数量
        /// </summary>
        /// <returns></returns>
        public decimal StructNumber { get; set; }

        /// <summary>
        /// Unit this part is served in. It can differ from the unit of the parent set line.
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 出品单位编码
        /// </summary>
        /// <value></value>
        public string ProducedDepCode { get; set; }
        /// <summary>
        /// 出品单位名称
        /// </summary>
        /// <value></value>
        public string ProducedDepName { get; set; }
        /// <summary>
        /// 打印机构编码
        /// </summary>
        /// <value></value>
        public string PrintDepCode { get; set; }
        /// <summary>
        /// 打印机构名称
        /// </summary>
        /// <value></value>
        public string PrintDepName { get; set; }
        /// <summary>
        /// 备货打印状态
        /// </summary>
        /// <value></value>
        public PrintStatus PrintStatus { get; set; }
        /// <summary>
        /// 出品单打印状态
        /// </summary>
        /// <value></value>
        public PrintStatus DevPrintStatus { get; set; }
        /// <summary>
        /// 打印时间
        /// </summary>
        /// <value></value>
        public string PrintDate { get; set; }
        /// <summary>
        /// Name of the part dish. DetailInfos shows it with a "(套)" suffix at zero price and zero
        /// total, so a part never adds to the shown charge of its line.
        /// </summary>
        public string DishName { get; set; }
    }
}
