/*
 * Requests that a stored-value recharge be revoked, identified by its bill number and sent with
 * the staff code and name.
 */
namespace SOLRITRA.Client.WcfModel.Request.Members
{
    /// <summary>
    /// 撤销储值请求
    /// </summary>
    public class RevokeRechargeRequest : BaseRequest
    {
        [Newtonsoft.Json.JsonProperty("bill_no")]
        public string BillNo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        [Newtonsoft.Json.JsonProperty("staff_code")]
        public string StaffCode { get; set; }
        /// <summary>
        /// The staff name is sent next to the staff code under the staff_name key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("staff_name")]
        public string StaffName { get; set; }

        public override string GetApiName()
        {
            return "/members/member.svc/revokerecharge";
        }
    }
}
