/*
 * Recharge statistics: overall total_fee and give_total_fee plus a breakdown list of labelled
 * amounts.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberRechangeStatsResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "total_fee")]
        public decimal TotalFee { get; set; }

        [JsonProperty(PropertyName = "give_total_fee")]
        public decimal GiveTotalFee { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<TotalFeeInfo> Data { get; set; }
    }

    /// <summary>
    /// One breakdown entry, a description paired with a decimal amount, kept in the order the
    /// server sends.
    /// </summary>
    public class TotalFeeInfo
    {
        [JsonProperty(PropertyName = "desc")]
        public string Desc { get; set; }

        [JsonProperty(PropertyName = "total_fee")]
        public decimal TotalFee { get; set; }
    }
}
