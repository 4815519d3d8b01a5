/*
 * Describes one cooking-method option of a dish: its codes, extra price, optional cost price,
 * detail text, remark, an ItemType value and an on/off status.
 */
using SOLRITRA.Utils;
using Enums = SOLRITRA.Utils.Enums;
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// Enums is an alias for SOLRITRA.Utils.Enums, so Enums.ItemType is looked up there. This class
    /// does not extend BaseResponse, so its "status" key maps to a DefaultBoolean Status. Do not
    /// confuse it with the envelope's bool Status when reading items from a list reply. CostPrice
    /// is nullable and stays null when the key is absent, while Price defaults to 0.
    /// </summary>
    public class DishSpecialMakeSingle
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
        /// 做法编号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("make_code")]
        public string MakeCode { get; set; }
        /// <summary>
        /// 做法名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("make_name")]
        public string MakeName { get; set; }
        /// <summary>
        /// 做法价格
        /// </summary>
        [Newtonsoft.Json.JsonProperty("price")]
        public decimal Price { get; set; }
        /// <summary>
        /// 做法成本价
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cost_price")]
        public decimal? CostPrice { get; set; }
        /// <summary>
        /// 做法详细说明
        /// </summary>
        [Newtonsoft.Json.JsonProperty("make_detail")]
        public string MakeDetail { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [Newtonsoft.Json.JsonProperty("remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("item_type")]
        public Enums.ItemType ItemType { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status")]
        public DefaultBoolean Status { get; set; }
    }
}
