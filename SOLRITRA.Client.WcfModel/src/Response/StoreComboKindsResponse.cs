/*
 * Models the reply that lists a store's combo categories. The wrapper holds them under "data".
 * Each entry gives the category code and name, sort order, creation time and three sales
 * permissions.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreComboKindsResponse : BaseResponse
    {
        /// <summary>
        /// Data stays null when "data" is absent.
        /// </summary>
        [JsonProperty("data")]
        public List<StoreComboKindsResponseSingle> Data { get; set; }
    }

    /// <summary>
    /// KindsCode is the value that combo items carry in their own "kinds_code". SortNumber is
    /// nullable, so a missing order stays null instead of 0.
    /// </summary>
    public class StoreComboKindsResponseSingle
    {
        [JsonProperty("kinds_code")]
        public String KindsCode { get; set; }
        [JsonProperty("store_id")]
        public String StoreId { get; set; }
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
        /// 名称
        /// </summary>
        [JsonProperty("kinds_name")]
        public string KindsName { get; set; }
        /// <summary>
        /// 允许内部销售
        /// </summary>
        [JsonProperty("allow_inside_sales")]
        public DefaultBoolean AllowInsideSales { get; set; }
        /// <summary>
        /// 允许外卖
        /// </summary>
        [JsonProperty("allow_takeout")]
        public DefaultBoolean AllowTakeOut { get; set; }
        /// <summary>
        /// 允许线上销售
        /// </summary>
        [JsonProperty("allow_online_sales")]
        public DefaultBoolean AllowOnlineSales { get; set; }
    }
}
