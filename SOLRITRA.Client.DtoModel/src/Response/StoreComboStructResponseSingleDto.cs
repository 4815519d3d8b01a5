using SOLRITRA.Utils.Enums;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 门店套餐组成保存响应单个dto
    /// </summary>
    public class StoreComboStructResponseSingleDto
    {
        /// <summary>
        /// 门店id
        /// </summary>
        public string StoreId { get; set; }
        /// <summary>
        /// 套餐组成明细代码
        /// </summary>
        public string DetailCode { get; set; }
        /// <summary>
        /// 套餐编码
        /// </summary>
        public string ComboCode { get; set; }
        /// <summary>
        /// 菜品代码
        /// </summary>
        public string DishCode { get; set; }
        /// <summary>
        /// 结构类型
        /// </summary>
        public ComboStructType ComboStructType { get; set; }
        /// <summary>
        /// 组排序号
        /// </summary>
        public int? SortNumber { get; set; }
        /// <summary>
        /// 是否必选
        /// </summary>
        public DefaultBoolean IsRequired { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Number { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品标收
        /// </summary>
        public decimal DishPrice { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitText { get; set; }
        /// <summary>
        /// 厨打部门名称
        /// </summary>
        public string ProDepName { get; set; }
        /// <summary>
        /// 厨打部门代码
        /// </summary>
        public string ProDepCode { get; set; }
        /// <summary>
        /// 收银部门名称
        /// </summary>
        public string PrtDepName { get; set; }
        /// <summary>
        /// 收银部门代码
        /// </summary>
        public string PrtDepCode { get; set; }
        /// <summary>
        /// 杶每份最大选择个数
        /// </summary>
        public int LimitNumber { get; set; }
    }
}
