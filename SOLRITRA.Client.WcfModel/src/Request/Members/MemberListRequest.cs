/*
 * Requests one page of members at a fixed path. The page is set by index and size, the sort by a
 * name and an order string, and the rows are filtered by search type, time range, keyword and
 * store.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员列表请求
    /// </summary>
    public class MemberListRequest : BaseRequest
    {
        /// <summary>
        /// Both paging ints default to 0 and have no bound checked here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("page_index")]
        public int PageIndex { get; set; }
        [Newtonsoft.Json.JsonProperty("page_size")]
        public int PageSize { get; set; }
        [Newtonsoft.Json.JsonProperty("search_type")]
        public int SearchType { get; set; }
        /// <summary>
        /// SortName and SortOrder are sent as free strings under sort_name and sort_order, unlike
        /// the single order_by string used by the record-list requests.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sort_name")]
        public string SortName { get; set; }
        [Newtonsoft.Json.JsonProperty("sort_order")]
        public string SortOrder { get; set; }
        [Newtonsoft.Json.JsonProperty("start_time")]
        public string StartTime { get; set; }
        [Newtonsoft.Json.JsonProperty("end_time")]
        public string EndTime { get; set; }
        [Newtonsoft.Json.JsonProperty("key_word")]
        public string KeyWord { get; set; }
        [Newtonsoft.Json.JsonProperty("store")]
        public string Store { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmemberlist";
        }
    }
}
