using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Model
{
    /// <summary>
    /// 点菜单明细服务器上的特色做法数据
    /// </summary>
    public class UseTabBillDetailSpecialMakeResponse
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
        /// 做法编码
        /// </summary>
        [JsonProperty("make_code")]
        public string MakeCode { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        [JsonProperty("make_name")]
        public string MakeName { get; set; }

        /// <summary>
        /// 价格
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
        /// 成本价
        /// </summary>
        [JsonProperty("costo_price")]
        public decimal? CostPrice { get; set; }
        #endregion
    }
}
