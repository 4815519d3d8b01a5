/*
 * Requests one page of summed member consumption records at a fixed path. The rows are filtered by
 * search type, time range, keyword and store, and the order is given as a string.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员消费记录请求(合计记录)
    /// </summary>
    public class MemberExpRecordListRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("page_index")]
        public int PageIndex { get; set; }
        [Newtonsoft.Json.JsonProperty("page_size")]
        public int PageSize { get; set; }
        /// <summary>
        /// SearchType is a bare int with no named values in this class, and it is 0 when unset.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("search_type")]
        public int SearchType { get; set; }
        [Newtonsoft.Json.JsonProperty("order_by")]
        public string OrderBy { get; set; }
        [Newtonsoft.Json.JsonProperty("start_time")]
        public string StartTime { get; set; }
        [Newtonsoft.Json.JsonProperty("end_time")]
        public string EndTime { get; set; }
        [Newtonsoft.Json.JsonProperty("key_word")]
        public string KeyWord { get; set; }
        /// <summary>
        /// The store filter is a plain string, and it is null unless assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("store")]
        public string Store { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmemberexprecordlist";
        }
    }
}
