using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model 
{
    /// <summary>
    /// 附加项目
    /// </summary>
    public class AdditionalItemResponse 
    {
        /// <summary>
        /// ID
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 附加项目编码
        /// </summary>
        [JsonProperty("item_code")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 附加项目名称
        /// </summary>
        [JsonProperty("Item_name")]
        public string ItemName { get; set; }

        /// <summary>
        /// 附加项目价格
        /// </summary>
        [JsonProperty("item_price")]
        public decimal ItemPrice { get; set; }

        /// <summary>
        /// 计算条件
        /// </summary>
        [JsonProperty("calc_condition")]
        public CalcCondition CalcCondition { get; set; }

        /// <summary>
        /// 超时小时单价
        /// </summary>
        [JsonProperty("timeout_hour_price")]
        public decimal TimeoutHourPrice { get; set; }

        /// <summary>
        /// 超时时长
        /// </summary>
        [JsonProperty("timeout")]
        public int Timeout { get; set; }

        /// <summary>
        /// 超时价格
        /// </summary>
        [JsonProperty("timeout_price")]
        public decimal TimeoutPrice { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [JsonProperty("modify_date")]
        public string ModifyDate { get; set; }

        /// <summary>
        /// 打印部门编码
        /// </summary>
        [JsonProperty("print_dep_code")]
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        [JsonProperty("dep_name")]
        public string DepName { get; set; }

        /// <summary>
        /// 类别编码
        /// </summary>
        [JsonProperty("kinds_code")]
        public string KindsCode { get; set; }

        /// <summary>
        /// 打印部门名称
        /// </summary>
        [JsonProperty("print_dep_name")]
        public string PrintDepName { get; set; }
    }
}
