/*
 * Describes one spec entry of a dish. Each property is read by Newtonsoft.Json from the snake_case
 * key named in its JsonProperty attribute. The store_id, dish_code and spec_code keys tie the
 * entry to its store and dish. Prices and quantities are decimal, and the yes/no settings use
 * DefaultBoolean. The class has no logic: deserialization fills it and callers only read it.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;

    public class DishSpecSingle
    {
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        [JsonProperty("spec_name")]
        public string SpecName { get; set; }

        /// <summary>
        /// Four separate prices are kept: original, spec, online and cost. A missing key leaves any
        /// of them at 0, which cannot be told apart from a real zero price.
        /// </summary>
        [JsonProperty("spec_original_price")]
        public decimal SpecOriginalPrice { get; set; }

        [JsonProperty("spec_price")]
        public decimal SpecPrice { get; set; }

        [JsonProperty("spec_online_price")]
        public decimal SpecOnlinePrice { get; set; }

        [JsonProperty("spec_cost_price")]
        public decimal SpecCostPrice { get; set; }

        [JsonProperty("spec_bar_code")]
        public string SpecBarCode { get; set; }

        [JsonProperty("spec_second_discount")]
        public decimal SpecSecondDiscount { get; set; }

        [JsonProperty("spec_allow_discount")]
        public DefaultBoolean SpecAllowDiscount { get; set; }

        /// <summary>
        /// These counts are decimal, so fractional values in the JSON are kept as sent rather than
        /// rounded.
        /// </summary>
        [JsonProperty("spec_online_sales_num")]
        public decimal SpecOnlineSalesNum { get; set; }

        [JsonProperty("spec_standard_stock")]
        public decimal SpecStandardStock { get; set; }

        [JsonProperty("spec_allow_online_sales")]
        public DefaultBoolean SpecAllowOnlineSales { get; set; }

        [JsonProperty("spec_allow_change_price")]
        public DefaultBoolean SpecAllowChangePrice { get; set; }

        [JsonProperty("spec_allow_take_out")]
        public DefaultBoolean SpecAllowTakeOut { get; set; }

        [JsonProperty("spec_spell_code")]
        public string SpecSpellCode { get; set; }

        [JsonProperty("spec_stock_goods")]
        public DefaultBoolean SpecStockGoods { get; set; }

        [JsonProperty("spec_frontent")]
        public DefaultBoolean SpecFrontent { get; set; }

        [JsonProperty("spec_sell_out")]
        public DefaultBoolean SpecSellOut { get; set; }

        [JsonProperty("spec_sell_num")]
        public decimal SpecSellNum { get; set; }

        [JsonProperty("spec_img_path")]
        public string SpecImgPath { get; set; }

        [JsonProperty("spec_remark")]
        public string SpecRemark { get; set; }

        /// <summary>
        /// A plain int, so an entry with no spec_sort_number reads as 0 and sorts before any entry
        /// with a positive number.
        /// </summary>
        [JsonProperty("spec_sort_number")]
        public int SpecSortNumber { get; set; }

        /// <summary>
        /// Bound to the JSON key spec_create_no. The property can be renamed without affecting the
        /// JSON, but the key string must stay the same.
        /// </summary>
        [JsonProperty("spec_create_no")]
        public string SpecCreateOn { get; set; }

        /// <summary>
        /// A whole-number long, unlike the decimal sell and stock counts around it.
        /// </summary>
        [JsonProperty("spec_sold_number")]
        public long SpecSoldNumber { get; set; }

        [JsonProperty("spec_sell_out_num")]
        public decimal SpecSellOutNum { get; set; }

        [JsonProperty("spec_allow_inside_sales")]
        public DefaultBoolean SpecAllowInsideSales { get; set; }

        [JsonProperty("spec_allow_mbr_discount")]
        public DefaultBoolean SpecAllowMbrDiscount { get; set; }
    }
}
