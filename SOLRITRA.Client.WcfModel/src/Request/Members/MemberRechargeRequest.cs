/*
 * Requests a stored-value top-up for one member, naming the pay code, a trade type, the amount and
 * the staff code and name.
 */
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 会员储值请求
    /// </summary>
    public class MemberRechargeRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("member_id")]
        public string MemberId { get; set; }
        /// <summary>
        /// The C# name is Paycode with a lower-case c, and the attribute fixes the key to pay_code.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("pay_code")]
        public string Paycode { get; set; }
        [Newtonsoft.Json.JsonProperty("trade_type")]
        public TradeType TradeType { get; set; }
        /// <summary>
        /// The decimal amount is sent as set, with no sign or range check here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("money")]
        public decimal Money { get; set; }
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }
        [Newtonsoft.Json.JsonProperty("staff_name")]
        public string StaffName { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/memberrecharge";
        }
    }
}
