/*
 * Cooking-method list reply with a record count and DishSpecialMakeSingle items under "data"; the
 * count is read as sent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDishSpecialMakeListResponse : BaseResponse
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        [JsonProperty("total_number")]
        public int TotalNumber { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        [JsonProperty("data")]
        public List<DishSpecialMakeSingle> Data { get; set; }
    }
}
