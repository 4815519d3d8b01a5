namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 撤销入金请求(会员储值)
    /// </summary>
    public class RevokeRechargeRequestDto : BaseRequestDto
    {

        /// <summary>
        /// 账单号码
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 员工编号
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string StaffName { get; set; }
    }
}
