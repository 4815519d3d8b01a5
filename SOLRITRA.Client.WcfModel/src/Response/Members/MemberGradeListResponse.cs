/*
 * Carries the MemberGradeSingle entries under data; the list is null when the reply has no data
 * key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberGradeListResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "data")]
        public List<MemberGradeSingle> Data { get; set; }
    }
}
