using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Model 
{
    /// <summary>
    /// 菜肴单位
    /// </summary>
    public class DishUnitResponse 
    {
        /// <summary>
        /// 菜肴单位ID
        /// </summary>
        [JsonProperty("unit_id")]
        public string UnitId { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 菜肴单位编码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// 菜肴单位标题
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
