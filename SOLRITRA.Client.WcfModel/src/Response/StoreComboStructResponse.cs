/*
 * Models the reply that lists combo structure rows. The wrapper holds them under "data". Each row
 * ties a dish (dish_code) to a combo (combo_code) and adds its own detail code, a structure type,
 * a required flag, a quantity, a price, a unit, production and print stations, and a pick limit.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;
using Enums = SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreComboStructResponse : BaseResponse
    {

        /// <summary>
        /// Data stays null when "data" is absent, so check it before iterating.
        /// </summary>
        [JsonProperty("data")]
        public List<StoreComboStructResponseSingle> Data { get; set; }
    }

    /// <summary>
    /// Number is a decimal, so quantities need not be whole. DishName, DishPrice and UnitText are
    /// carried in the row itself. The station keys pro_dep_* and prt_dep_* match those in
    /// DishSingle. SortNumber is the only nullable field; the other numbers read as 0 when absent.
    /// </summary>
    public class StoreComboStructResponseSingle
    {
        /// <summary>
        /// StoreId has no summary; its key matches "store_id" in the other classes.
        /// </summary>
        [JsonProperty("store_id")]
        public String StoreId { get; set; }
        /// <summary>
        /// 自身编号
        /// </summary>
        [JsonProperty("detail_code")]
        public String DetailCode { get; set; }
        /// <summary>
        /// 套餐编号
        /// </summary>
        [JsonProperty("combo_code")]
        public String ComboCode { get; set; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        [JsonProperty("dish_code")]
        public String DishCode { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [JsonProperty("combo_struct_type")]
        public Enums.ComboStructType ComboStructType { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        [JsonProperty("sort_number")]
        public int? SortNumber { get; set; }
        /// <summary>
        /// 是否必选
        /// </summary>
        [JsonProperty("is_required")]
        public DefaultBoolean IsRequired { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("number")]
        public decimal Number { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        [JsonProperty("dish_name")]
        public string DishName { get; set; }
        /// <summary>
        /// 菜品价格
        /// </summary>
        [JsonProperty("dish_price")]
        public decimal DishPrice { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [JsonProperty("unit_text")]
        public string UnitText { get; set; }

        /// <summary>
        /// 出品档口名称
        /// </summary>
        [JsonProperty("pro_dep_name")]
        public string ProDepName { get; set; }

        /// <summary>
        /// 出品档口编号
        /// </summary>
        [JsonProperty("pro_dep_code")]
        public string ProDepCode { get; set; }

        /// <summary>
        /// 打印档口名称
        /// </summary>
        [JsonProperty("prt_dep_name")]
        public string PrtDepName { get; set; }

        /// <summary>
        /// 打印档口编号
        /// </summary>
        [JsonProperty("prt_dep_code")]
        public string PrtDepCode { get; set; }

        /// <summary>
        /// 最大点数
        /// </summary>
        [JsonProperty("limit_number")]
        public int LimitNumber { get; set; }

    }
}
