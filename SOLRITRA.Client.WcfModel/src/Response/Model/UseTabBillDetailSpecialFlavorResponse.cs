using Newtonsoft.Json;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model
{
    /// <summary>
    /// 点菜单明细服务器上的特色口味数据
    /// </summary>
    public class UseTabBillDetailSpecialFlavorResponse
    {
        #region 属性  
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
        /// 单号
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// 明细编码
        /// </summary>
        [JsonProperty("detail_code")]
        public string DetailCode { get; set; }

        /// <summary>
        /// 口味编码
        /// </summary>
        [JsonProperty("flavor_code")]
        public string FlavorCode { get; set; }

        /// <summary>
        /// 口味名称
        /// </summary>
        [JsonProperty("flavor_name")]
        public string FlavorName { get; set; }

        /// <summary>
        /// 口味价格
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("number")]
        public decimal Number { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

        /// <summary>
        /// 口味来源
        /// </summary>
        [JsonProperty("flavor_source")]
        public FlavorSource FlavorSource { get; set; }

        /// <summary>
        /// 成本
        /// </summary>
        [JsonProperty("cost_price")]
        public decimal? CostPrice { get; set; }
        #endregion
    }
}
