/*
 * Describes one flavor option of a dish, keyed by dish and flavor codes, with an extra price and
 * an optional cost price read from snake_case JSON keys.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// The attributes use the fully qualified Newtonsoft name because the file has no using
    /// directive. Price is a plain decimal, so a missing key reads as 0. CostPrice is nullable and
    /// stays null when absent.
    /// </summary>
    public class DishSpecialFlavorSingle
    {
        /// <summary>
        /// 编号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("store_id")]
        public string StoreId { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dish_code")]
        public string DishCode { get; set; }
        /// <summary>
        /// 口味编号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("flavor_code")]
        public string FlavorCode { get; set; }
        /// <summary>
        /// 口味名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("flavor_name")]
        public string FlavorName { get; set; }
        /// <summary>
        /// 口味价格
        /// </summary>
        [Newtonsoft.Json.JsonProperty("price")]
        public decimal Price { get; set; }
        /// <summary>
        /// 口味成本价
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cost_price")]
        public decimal? CostPrice { get; set; }
    }
}
