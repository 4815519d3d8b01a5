namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店补打账单请求
    /// </summary>
    public class StoreReprintCheckoutTicketRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }
    }
}
