/*
 * Dish list reply: the page count and record count as read from the JSON, not computed, and the
 * returned dishes as DishSingle items under "data".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDishListResponse : BaseResponse
    {
        /// <summary>
        /// 总页数
        /// </summary>
        [JsonProperty("total_page")]
        public int TotalPage { get; set; }
        /// <summary>
        /// 总记录数
        /// </summary>
        [JsonProperty("total_number")]
        public int TotalNumber { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        [JsonProperty("data")]
        public List<DishSingle> Data { get; set; }
    }
}
