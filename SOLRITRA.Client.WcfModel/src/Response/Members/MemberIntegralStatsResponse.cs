/*
 * Two totals from an integral statistics reply, increase_totalfee and reduce_totalfee, held as
 * decimals; nothing here nets one against the other.
 */
using Newtonsoft.Json;

namespace SOLRITRA.Client.WcfModel.Response.Members
{
    public class MemberIntegralStatsResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "increase_totalfee")]
        public decimal IncreaseTotalFee { get; set; }

        [JsonProperty(PropertyName = "reduce_totalfee")]
        public decimal ReduceTotalFee { get; set; }
    }
}
