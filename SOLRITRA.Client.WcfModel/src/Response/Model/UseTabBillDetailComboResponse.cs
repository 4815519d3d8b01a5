using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model
{
    /// <summary>
    /// 套餐
    /// </summary>
    public class UseTabBillDetailComboResponse
    {
        #region 属性
        /// <summary>
        /// 营业点菜单明细套餐表ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// 点菜单详细编码
        /// </summary>
        [JsonProperty("detail_code")]
        public string DetailCode { get; set; }

        /// <summary>
        /// 菜肴编码
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// 套餐编码
        /// </summary>
        [JsonProperty("combo_code")]
        public string ComboCode { get; set; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        [JsonProperty("combo_name")]
        public string ComboName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("number")]
        public decimal Number { get; set; }

        /// <summary>
        /// 结构类型
        /// </summary>
        [JsonProperty("combo_struct_type")]
        public ComboStructType ComboStructType { get; set; }

        /// <summary>
        /// 结构类型数量
        /// </summary>
        [JsonProperty("struct_number")]
        public decimal StructNumber { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty("cost_price")]
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [JsonProperty("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 出菜部门编码
        /// </summary>
        [JsonProperty("produced_dep_code")]
        public string ProducedDepCode { get; set; }

        /// <summary>
        /// 出菜部门名称
        /// </summary>
        [JsonProperty("produced_dep_name")]
        public string ProducedDepName { get; set; }

        /// <summary>
        /// 打印部门编码
        /// </summary>
        [JsonProperty("print_dep_code")]
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 打印部门名称
        /// </summary>
        [JsonProperty("print_dep_name")]
        public string PrintDepName { get; set; }

        /// <summary>
        /// 打印状态
        /// </summary>
        [JsonProperty("print_status")]
        public PrintStatus PrintStatus { get; set; }

        /// <summary>
        /// 设备打印状态
        /// </summary>
        [JsonProperty("dev_print_status")]
        public PrintStatus DevPrintStatus { get; set; }

        /// <summary>
        /// 打印日期
        /// </summary>
        [JsonProperty("print_date")]
        public string PrintDate { get; set; }
        #endregion

        #region 冗余
        /// <summary>
        /// 菜肴名称
        /// </summary>
        [JsonProperty("dish_name")]
        public string DishName { get; set; }
        #endregion
    }
}
