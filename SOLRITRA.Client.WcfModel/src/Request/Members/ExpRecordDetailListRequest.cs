/*
 * Requests one page of consumption detail records for a card, filtered by a time window and a
 * store, at a fixed path. The card key is written exactly as card_Id, with a capital I, because
 * the attribute sets it.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员消费记录请求
    /// </summary>
    public class ExpRecordDetailListRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("card_Id")]
        public string CardId { get; set; }
        /// <summary>
        /// These paging ints have no default or lower bound set here, so both are 0 if the caller
        /// never assigns them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("page_index")]
        public int PageIndex { get; set; }
        [Newtonsoft.Json.JsonProperty("page_size")]
        public int PageSize { get; set; }
        [Newtonsoft.Json.JsonProperty("order_by")]
        public string OrderBy { get; set; }
        /// <summary>
        /// StartTime and EndTime are plain strings, sent with whatever format the caller uses.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("start_time")]
        public string StartTime { get; set; }
        [Newtonsoft.Json.JsonProperty("end_time")]
        public string EndTime { get; set; }
        [Newtonsoft.Json.JsonProperty("store")]
        public string Store { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/exprecorddetaillist";
        }
    }
}
