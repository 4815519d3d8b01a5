/*
 * Returns two lists of sell-out rows, data1 and data2, both of SellOutTableResponseSingle. Each
 * row gives a dish name and code, decimal sell_num and sellout_num values, an is_spec flag and a
 * spec code.
 */
namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using SOLRITRA.Utils;
    using System.Collections.Generic;

    public class StoreSellOutTableResponse : BaseResponse
    {
        /// <summary>
        /// Each list is null when its own key is missing, whatever the other contains.
        /// </summary>
        [JsonProperty("data1")]
        public List<SellOutTableResponseSingle> Data1 { get; set; }

        [JsonProperty("data2")]
        public List<SellOutTableResponseSingle> Data2 { get; set; }
    }

    public class SellOutTableResponseSingle
    {
        [JsonProperty("dish_name")]
        public string DishName { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("sell_num")]
        public decimal SellNum { get; set; }

        [JsonProperty("sellout_num")]
        public decimal SellOutNum { get; set; }

        [JsonProperty("is_spec")]
        public DefaultBoolean IsSpec { get; set; }

        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }
    }
}
