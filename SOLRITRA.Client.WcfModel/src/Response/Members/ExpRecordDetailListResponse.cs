/*
 * Extends BaseResponse with one string data field, so the list stays as unparsed text for the
 * caller.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    /// <summary>
    /// 消费明细记录列表响应
    /// </summary>
    public class ExpRecordDetailListResponse : BaseResponse
    {
        [JsonProperty("data")]
        public string Data{ get; set; }


    }
}
