using SOLRITRA.Utils;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// A full dish record. Prices and quantities are non-nullable decimals, so a missing key reads
    /// as 0, not as unknown.
    /// </summary>
    public class DishSingle
    {
        /// <summary>
        /// 标准菜品编号
        /// </summary>
        [JsonProperty("dish_id")]
        public string DishId { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }
        /// <summary>
        /// 出品档口 编号
        /// </summary>
        [JsonProperty("pro_dep_code")]
        public string ProDepCode { get; set; }
        /// <summary>
        /// 出品档口名称
        /// </summary>
        [JsonProperty("pro_dep_name")]
        public string ProDepName { get; set; }
        /// <summary>
        /// 打印档口 编号
        /// </summary>
        [JsonProperty("prt_dep_code")]
        public string PrtDepCode { get; set; }
        /// <summary>
        /// 打印档口名称
        /// </summary>
        [JsonProperty("prt_dep_name")]
        public string PrtDepName { get; set; }
        /// <summary>
        /// 标准菜品编号
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        [JsonProperty("dish_name")]
        public string DishName { get; set; }
        /// <summary>
        /// 系统编号
        /// </summary>
        [JsonProperty("second_code")]
        public string SecondCode { get; set; }
        /// <summary>
        /// 系统编号名称
        /// </summary>
        [JsonProperty("second_name")]
        public string SecondName { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        [JsonProperty("original_price")]
        public decimal OriginalPrice { get; set; }
        /// <summary>
        /// 店内标准价格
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
        /// 标准库存
        /// </summary>
        [JsonProperty("standard_stock")]
        public decimal StandardStock { get; set; }
        /// <summary>
        /// 允许线上销售
        /// </summary>
        [JsonProperty("allow_online_sales")]
        public DefaultBoolean AllowOnlineSales { get; set; }
        /// <summary>
        /// 允许内部销售
        /// </summary>
        [JsonProperty("allow_inside_sales")]
        public DefaultBoolean AllowInsideSales { get; set; }
        /// <summary>
        /// 允许花价
        /// </summary>
        [JsonProperty("allow_change_price")]
        public DefaultBoolean AllowChangePrice { get; set; }
        /// <summary>
        /// 允许打包外带
        /// </summary>
        [JsonProperty("allow_take_out")]
        public DefaultBoolean AllowTakeOut { get; set; }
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

        /// <summary>
        /// 已售份数
        /// </summary>
        [JsonProperty("sold_number")]
        public long SoldNumber { get; set; }
        /// <summary>
        /// 菜品是否有规格
        /// </summary>
        [JsonProperty("is_spec")]
        public DefaultBoolean IsSpec { get; set; }
        /// <summary>
        /// 规格列表
        /// </summary>
        [JsonProperty("mult_spec")]
        public List<DishSpecSingle> MultSpec { get; set; }
    }
}
