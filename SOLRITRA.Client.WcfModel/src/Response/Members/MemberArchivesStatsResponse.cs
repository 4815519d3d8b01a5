using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    /// <summary>
    /// 会员信息统计响应
    /// </summary>
    public class MemberArchivesStatsResponse : BaseResponse
    {
        /// <summary>
        /// 	余额明细数
        /// </summary>
        [JsonProperty("balance")]
        public decimal Balance { get; set; }

        /// <summary>
        /// 积分记录数
        /// </summary>
        [JsonProperty("integral")]
        public int Integral { get; set; }

        /// <summary>
        /// 操作金额记录数
        /// </summary>
        [JsonProperty("edit_count")]
        public int EditCount { get; set; }
 
    }
}
