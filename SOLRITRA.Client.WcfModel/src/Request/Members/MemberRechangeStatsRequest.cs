/*
 * Asks for member recharge statistics over a time range. It filters by keyword, numeric search
 * type and store, and it can include revoked recharges.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 获取会员充值统计请求
    /// </summary>
    public class MemberRechangeStatsRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("key_word")]
        public string KeyWord { get; set; }
        /// <summary>
        /// The start key is statr_time, as written in the attribute, matching the other stats
        /// requests.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("statr_time")]
        public string StatrTime { get; set; }
        [Newtonsoft.Json.JsonProperty("end_time")]
        public string EndTime { get; set; }
        [Newtonsoft.Json.JsonProperty("search_type")]
        public int SearchType { get; set; }
        /// <summary>
        /// The lower-case property store is serialized under the store key.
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
            return "/members/member.svc/getmemberrechangestats";
        }
    }
}
