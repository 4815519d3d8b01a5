/*
 * Spec list reply with a record count and DishSpecSingle items under "data"; the count is read,
 * not computed.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDishSpecListResponse : BaseResponse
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
        public List<DishSpecSingle> Data { get; set; }
    }
}
