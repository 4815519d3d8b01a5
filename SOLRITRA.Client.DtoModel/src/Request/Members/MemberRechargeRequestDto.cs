using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// Member top-up request. Money is the amount credited, Paycode and TradeType pick how it is
    /// paid, and the staff fields record who performed the top-up.
    /// </summary>
    public class MemberRechargeRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 会员编码
        /// </summary>
        public string MemberId { get; set; }
        /// <summary> 
        /// 支付方式编码
        /// </summary>
        public string Paycode { get; set; }

        /// <summary>
        /// 交易方式
        /// </summary>
        public TradeType TradeType { get; set; }

        /// <summary>
        /// 入金金额
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string StaffName { get; set; }
    }
}
