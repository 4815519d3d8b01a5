using SOLRITRA.Utils;
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// One size or variant of a dish. It carries its own prices, stock and sale flags, which apply
    /// in place of the dish's own values.
    /// </summary>
    public class DishSpecSingle
    {
        /// <summary>
        /// 编号
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 规格门店编号
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 规格价位
        /// </summary>
        [JsonProperty("spec_pos")]
        public int SpecPos { get; set; }

        /// <summary>
        /// 规格编号
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        [JsonProperty("spec_name")]
        public string SpecName { get; set; }

        /// <summary>
        /// 单位编码
        /// </summary>
        [JsonProperty("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        [JsonProperty("unit_title")]
        public string UnitTitle { get; set; }

        /// <summary>
        /// 标准价格
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }
        /// <summary>
        /// 线上标准价格
        /// </summary>
        [JsonProperty("online_price")]
        public decimal OnlinePrice { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty("cost_price")]
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 标准条码
        /// </summary>
        [JsonProperty("bar_code")]
        public string BarCode { get; set; }

        /// <summary>
        /// 加价优惠
        /// </summary>
        [JsonProperty("second_discount")]
        public decimal SecondDiscount { get; set; }

        /// <summary>
        /// 允许优惠
        /// </summary>
        [JsonProperty("allow_discount")]
        public DefaultBoolean AllowDiscount { get; set; }

        /// <summary>
        /// 会员允许折扣
        /// </summary>
        [JsonProperty("allow_mbr_discount")]
        public DefaultBoolean AllowMbrDiscount { get; set; }

        /// <summary>
        /// 线上起售数量
        /// </summary>
        [JsonProperty("online_sales_num")]
        public decimal OnlineSalesNum { get; set; }

        /// <summary>
        /// 允许线上销售
        /// </summary>
        [JsonProperty("allow_online_sales")]
        public DefaultBoolean AllowOnlineSales { get; set; }

        /// <summary>
        /// 允许外卖
        /// </summary>
        [JsonProperty("allow_takeout")]
        public DefaultBoolean AllowTakeOut { get; set; }

        /// <summary>
        /// 允许内部销售
        /// </summary>
        [JsonProperty("allow_eat_in")]
        public DefaultBoolean AllowEatIn { get; set; }

        /// <summary>
        /// 助记符
        /// </summary>
        [JsonProperty("spell_code")]
        public string SpellCode { get; set; }

        /// <summary>
        /// 管理库存
        /// </summary>
        [JsonProperty("stock_goods")]
        public DefaultBoolean StockGoods { get; set; }

        /// <summary>
        /// 前台显示
        /// </summary>
        [JsonProperty("frontent")]
        public DefaultBoolean Frontent { get; set; }

        /// <summary>
        /// 菜品启停状态
        /// </summary>
        [JsonProperty("dish_st_state")]
        public DefaultBoolean DishStatus { get; set; }

        /// <summary>
        /// 是否沽清
        /// </summary>
        [JsonProperty("sell_out")]
        public DefaultBoolean SellOut { get; set; }

        /// <summary>
        /// 已销售数量
        /// </summary>
        [JsonProperty("sell_num")]
        public decimal SellNum { get; set; }

        /// <summary>
        /// 沽清数量
        /// </summary>
        [JsonProperty("sell_out_num")]
        public decimal SellOutNum { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [JsonProperty("img_path")]
        public string ImgPath { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [JsonProperty("sort_number")]
        public int SortNumber { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("create_on")]
        public string CreateOn { get; set; }
    }
}
