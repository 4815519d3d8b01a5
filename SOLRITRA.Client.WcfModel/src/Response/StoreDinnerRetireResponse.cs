/*
 * Retire reply that adds a detail code, read from "error_detail_code", to the envelope.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.WcfModel.Response
{
    public class StoreDinnerRetireResponse : BaseResponse
    {
        /// <summary>
        /// 退菜返回错误明细编号
        /// </summary>
        [JsonProperty("error_detail_code")]
        public string ErrirDetailCode { get; set; }
    }
}
