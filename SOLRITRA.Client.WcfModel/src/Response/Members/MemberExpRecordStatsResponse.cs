/*
 * Wraps a single MemberExpRecordSingle under data, the same row shape that the list reply uses.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberExpRecordStatsResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "data")]
        public MemberExpRecordSingle Data { get; set; }
    }
}
