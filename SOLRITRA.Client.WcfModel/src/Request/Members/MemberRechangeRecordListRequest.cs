/*
 * Requests one page of stored-value recharge records at a fixed path. It filters by time range,
 * keyword, recharge status, recharge method and store, sorts by name and order strings, and can
 * include revoked recharges through HasRevoke.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取储值记录请求
    /// </summary>
    public class MemberRechangeRecordListRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("page_index")]
        public int PageIndex { get; set; }
        [Newtonsoft.Json.JsonProperty("page_size")]
        public int PageSize { get; set; }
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
        /// <summary>
        /// RechargeStatus and RechargeMethod are bare ints with no named values in this class, and
        /// both are 0 when unset.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("recharge_status")]
        public int RechargeStatus { get; set; }
        [Newtonsoft.Json.JsonProperty("recharge_method")]
        public int RechargeMethod { get; set; }
        /// <summary>
        /// The property is named store in lower case, and the attribute fixes the JSON key to store
        /// whatever the property is named.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("store")]
        public string store { get; set; }
        /// <summary>
        /// 是否显示已撤销的储值
        /// </summary>
        [Newtonsoft.Json.JsonProperty("has_revoke")]
        public bool HasRevoke { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/memberrechangerecordlist";
        }
    }
}
