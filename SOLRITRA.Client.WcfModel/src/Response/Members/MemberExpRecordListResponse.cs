/*
 * Paged list of member spending records. page_count and count accompany the data list of
 * MemberExpRecordSingle rows, and data stays null if the reply omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberExpRecordListResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "page_count")]
        public int PageCount { get; set; }

        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<MemberExpRecordSingle> Data { get; set; }
    }
}
