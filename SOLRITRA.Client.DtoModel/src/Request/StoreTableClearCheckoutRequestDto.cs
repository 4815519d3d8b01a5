namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店清台结账请求
    /// </summary>
    public class StoreTableClearCheckoutRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }
    }
}
