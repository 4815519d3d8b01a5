namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员离线支付扣费
    /// </summary>
    public class MemberCutPaymentRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 操作员编码
        /// </summary>
        public string StaffCode { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string StaffName { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 扣费金额
        /// </summary>
        public decimal CutAmount { get; set; }
        /// <summary>
        /// 沉淀金额是否以积分发放
        /// </summary>
        public bool IsIntegral { get; set; }
        /// <summary>
        /// 本单备注
        /// </summary>
        public string Remark { get; set; }
    }
}
