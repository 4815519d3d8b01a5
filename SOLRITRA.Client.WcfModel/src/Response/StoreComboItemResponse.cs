/*
 * Models the reply that lists a store's combo items. StoreComboItemResponse wraps the list under
 * "data". Each StoreComboItemResponseSingle carries one combo's codes, category, prices, sales
 * permissions, display data and selection limits. Its category uses the same "kinds_code" key as
 * StoreComboKindsResponseSingle, and its "combo_code" key matches StoreComboStructResponseSingle,
 * whose rows list a combo's dishes.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;
using Enums = SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    /// <summary>
    /// If "data" is missing, Data stays null rather than an empty list, so check it before
    /// iterating.
    /// </summary>
    public class StoreComboItemResponse : BaseResponse
    {
        [JsonProperty("data")]
        public List<StoreComboItemResponseSingle> Data { get; set; }
    }

    /// <summary>
    /// Only OriginalPrice and SortNumber are nullable. The other prices and counts default to 0
    /// when their keys are absent, and Newtonsoft fails on an explicit JSON null for them. The
    /// takeout price is read from the key "tackout_price"; the attribute fixes that key, so
    /// renaming the property does not change what is read. The permission keys here are
    /// "allow_takeout" and "allow_eat_in", unlike "allow_take_out" and "allow_inside_sales" in
    /// DishSingle, so do not copy keys between these classes. SelectedLimit is an enum from
    /// SOLRITRA.Utils.Enums. LimitNumber reads as 0 when absent.
    /// </summary>
    public class StoreComboItemResponseSingle
    {
        /// <summary>
        /// StoreId has no summary; it uses the same "store_id" key as BaseRequest.StoreId.
        /// </summary>
        [JsonProperty("store_id")]
        public String StoreId { get; set; }
        /// <summary>
        /// 套餐编号
        /// </summary>
        [JsonProperty("combo_code")]
        public String ComboCode { get; set; }
        /// <summary>
        /// 套餐名称
        /// </summary>
        [JsonProperty("combo_name")]
        public String ComboName { get; set; }
        /// <summary>
        /// 分类编号
        /// </summary>
        [JsonProperty("kinds_code")]
        public String KindsCode { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        [JsonProperty("original_price")]
        public decimal? OriginalPrice { get; set; }
        /// <summary>
        /// 堂吃标准价格
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }
        /// <summary>
        /// 线上标准价格
        /// </summary>
        [JsonProperty("online_price")]
        public decimal OnlinePrice { get; set; }
        /// <summary>
        /// 外卖标准价格
        /// </summary>
        [JsonProperty("tackout_price")]
        public decimal TakeoutPrice { get; set; }
        /// <summary>
        /// 标准条码
        /// </summary>
        [JsonProperty("bar_code")]
        public String BarCode { get; set; }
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
        /// 允许打包外带
        /// </summary>
        [JsonProperty("allow_takeout")]
        public DefaultBoolean AllowTakeOut { get; set; }
        /// <summary>
        /// 允许店内销售
        /// </summary>
        [JsonProperty("allow_eat_in")]
        public DefaultBoolean AllowEatIn { get; set; }
        /// <summary>
        /// 助记符
        /// </summary>
        [JsonProperty("spell_code")]
        public String SpellCode { get; set; }
        /// <summary>
        /// 前台显示
        /// </summary>
        [JsonProperty("frontent")]
        public DefaultBoolean Frontent { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        [JsonProperty("img_path")]
        public String ImgPath { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty("remark")]
        public String Remark { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [JsonProperty("sort_number")]
        public int? SortNumber { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("create_on")]
        public String CreateOn { get; set; }

        /// <summary>
        /// 已售份数
        /// </summary>
        [JsonProperty("sold_number")]
        public long SoldNumber { get; set; }

        /// <summary>
        /// 必点类型
        /// </summary>
        [JsonProperty("selected_limit")]
        public Enums.SelectedLimit SelectedLimit { get; set; }

        /// <summary>
        /// 最大点数
        /// </summary>
        [JsonProperty("limit_number")]
        public int LimitNumber { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("kinds_name")]
        public string KindsName { get; set; }
    }
}
