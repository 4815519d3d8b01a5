namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// 台位账户明细响应数据传输实体
    /// </summary>
    public class AccountDetailResponseDto
    {
        /// <summary>
        /// 账户ID
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 付款方式（现金、银联、会员账？）
        /// </summary>
        public string PayName { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal TotalFee { get; set; }
    }
}
