/*
 * Carries the MemberGiftRuleSingle rules under data; the list is null when the reply has no data
 * key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberGiftRuleListResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "data")]
        public List<MemberGiftRuleSingle> Data { get; set; }
    }
}
