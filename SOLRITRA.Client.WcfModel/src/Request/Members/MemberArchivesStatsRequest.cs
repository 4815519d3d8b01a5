/*
 * Asks for member archive statistics over a time range, filtered by a keyword and a numeric search
 * type, at a fixed path.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员信息统计请求
    /// </summary>
    public class MemberArchivesStatsRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("key_word")]
        public string KeyWord { get; set; }
        /// <summary>
        /// The JSON key is statr_time, spelled as written in the attribute, and the property name
        /// matches it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("statr_time")]
        public string StatrTime { get; set; }
        [Newtonsoft.Json.JsonProperty("end_time")]
        public string EndTime { get; set; }
        [Newtonsoft.Json.JsonProperty("search_type")]
        public int SearchType { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmemberarchivesstats";
        }
    }
}
