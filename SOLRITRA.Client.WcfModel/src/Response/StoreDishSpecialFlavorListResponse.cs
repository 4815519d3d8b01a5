/*
 * Flavor list reply with a record count and DishSpecialFlavorSingle items under "data"; the count
 * is read as sent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDishSpecialFlavorListResponse : BaseResponse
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
        public List<DishSpecialFlavorSingle> Data { get; set; }
    }
}
