/*
 * Single dish reply wrapping one DishSingle under "data"; it is null when absent.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDishResponse : BaseResponse
    {
        /// <summary>
        /// 门店菜品详情
        /// </summary>
        [JsonProperty("data")]
        public DishSingle Data { get; set; }
    }
}
