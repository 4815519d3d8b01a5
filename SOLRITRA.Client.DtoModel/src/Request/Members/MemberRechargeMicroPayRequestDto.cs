namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员充值收款条码支付
    /// </summary>
    public class MemberRechargeMicroPayRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 充值单号
        /// </summary>
        public string UnifyOrderId { get; set; }
        /// <summary>
        /// 扫码结果
        /// </summary>
        public string AuthCode { get; set; }
    }
}
