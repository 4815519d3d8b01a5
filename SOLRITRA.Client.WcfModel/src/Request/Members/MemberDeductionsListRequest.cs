/*
 * Requests one page of member points-usage records at a fixed path. The page is chosen by index
 * and size, the order by a string, and the rows are filtered by time range, keyword and
 * consumption store.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 会员积分使用记录请求
    /// </summary>
    public class MemberDeductionsListRequest : BaseRequest
    {
        /// <summary>
        /// Neither paging int has a default or bound here, so an unset request sends page 0 with
        /// size 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("page_index")]
        public int PageIndex { get; set; }
        [Newtonsoft.Json.JsonProperty("page_size")]
        public int PageSize { get; set; }
        /// <summary>
        /// OrderBy is free text passed on unchanged, and no column names are checked in this class.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("order_by")]
        public string OrderBy { get; set; }
        /// <summary>
        /// 查询开始时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty("start_time")]
        public string StartTime { get; set; }
        /// <summary>
        /// 查询结束时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty("end_time")]
        public string EndTime { get; set; }
        /// <summary>
        /// 查询关键字，卡号，流水号，会员姓名
        /// </summary>
        [Newtonsoft.Json.JsonProperty("key_word")]
        public string KeyWord { get; set; }
        /// <summary>
        /// 消费门店
        /// </summary>
        [Newtonsoft.Json.JsonProperty("store")]
        public string Store { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/getmemberdeductionslist";
        }
    }
}
