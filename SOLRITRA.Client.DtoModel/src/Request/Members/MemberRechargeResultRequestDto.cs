namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员储值 会员储值充值扫码 轮询支付接口
    /// </summary>
    public class MemberRechargeResultRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 充值单号
        /// </summary>
        public string OrderNo { get; set; }
    }
}
