namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 桌台账单续台请求
    /// </summary>
    public class StoreTableContinueRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 员工编号
        /// </summary>
        public string StaffCode { get; set; }

    }
}
