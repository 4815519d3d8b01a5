using Newtonsoft.Json;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model 
{
    /// <summary>
    /// 菜肴部门
    /// </summary>
    public class ProDepartmentResponse 
    {
        /// <summary>
        /// 菜肴部门ID
        /// </summary>
        [JsonProperty("dep_id")]
        public string DepId { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 部门编码
        /// </summary>
        [JsonProperty("dep_code")]
        public string DepCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        [JsonProperty("dep_name")]
        public string DepName { get; set; }

        /// <summary>
        /// 一级打印机编码
        /// </summary>
        [JsonProperty("first_printer_code")]
        public string FirstPrinterCode { get; set; }

        /// <summary>
        /// 二级打印机编码
        /// </summary>
        [JsonProperty("second_printer_code")]
        public string SecondPrinterCode { get; set; }

        /// <summary>
        /// 打印方式
        /// </summary>
        [JsonProperty("print_mode")]
        public PrintMode PrintMode { get; set; }

        /// <summary>
        /// 打印序号
        /// </summary>
        [JsonProperty("print_number")]
        public int? PrintNumber { get; set; }

        /// <summary>
        /// 是否打印部门汇总
        /// </summary>
        [JsonProperty("print_summary")]
        public DefaultBoolean PrintSummary { get; set; }
    }
}
