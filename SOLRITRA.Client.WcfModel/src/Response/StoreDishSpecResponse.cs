/*
 * Single spec reply wrapping one DishSpecSingle under "data"; it is null if absent.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDishSpecResponse : BaseResponse
    {
        /// <summary>
        /// 门店菜品详情
        /// </summary>
        [JsonProperty("data")]
        public DishSpecSingle Data { get; set; }
    }
}
