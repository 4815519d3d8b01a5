/*
 * Discount info reply with the discountable and discounted amounts, the same pair for returned
 * dishes, and the discount scheme that was added.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// DiscountInfo reuses DiscountSchemeSingle from StoreDiscountListResponse.cs and stays null
    /// when "discount_info" is absent. The four amounts default to 0.
    /// </summary>
    public class StoreDiscountInfoResponse : BaseResponse
    {
        /// <summary>
        /// 可折让金额
        /// </summary>
        [JsonProperty("can_discount_amounts")]
        public decimal CanDiscountAmounts { get; set; }
        /// <summary>
        /// 折让金额
        /// </summary>
        [JsonProperty("discount_amounts")]
        public decimal DiscountAmounts { get; set; }
        /// <summary>
        /// 退菜可折让金额
        /// </summary>
        [JsonProperty("retreat_food_can_discount_amounts")]
        public decimal RetreatFoodCanDiscountAmounts { get; set; }
        /// <summary>
        /// 退菜折让金额
        /// </summary>
        [JsonProperty("retreat_food_discount_amounts")]
        public decimal RetreatFoodDiscountAmounts { get; set; }
        /// <summary>
        /// 添加的折让账户
        /// </summary>
        [JsonProperty("discount_info")]
        public DiscountSchemeSingle DiscountInfo { get; set; }
    }
}
