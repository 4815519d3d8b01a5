/*
 * Requests a deduction from one member's balance, recording the staff code and name along with the
 * amount, a points flag and a remark.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 会员扣款请求
    /// </summary>
    public class MemberCutPaymentRequest : BaseRequest
    {
        /// <summary>
        /// 为了记录操作人
        /// </summary>
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }
        /// <summary>
        /// 为了记录操作人,用于显示
        /// </summary>
        [Newtonsoft.Json.JsonProperty("staff_name")]
        public string StaffName { get; set; }
        [Newtonsoft.Json.JsonProperty("member_id")]
        public string MemberId { get; set; }
        /// <summary>
        /// A decimal keeps the amount exact in base ten. No sign or range check is made here, so a
        /// zero or negative value is sent as set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cut_amount")]
        public decimal CutAmount { get; set; }
        /// <summary>
        /// This bool is false unless the caller sets it, so a deduction is sent with is_integral
        /// false by default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("is_integral")]
        public bool IsIntegral { get; set; }
        [Newtonsoft.Json.JsonProperty("remark")]
        public string Remark { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/membercutpayment";
        }
    }
}
