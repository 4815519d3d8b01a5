/*
 * Paged recharge-record list. page_count and count accompany the RechangeRecordSingle rows in
 * data, which stays null if the reply omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberRechangeRecordListResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "page_count")]
        public int PageCount { get; set; }

        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<RechangeRecordSingle> Data { get; set; }
    }
}
