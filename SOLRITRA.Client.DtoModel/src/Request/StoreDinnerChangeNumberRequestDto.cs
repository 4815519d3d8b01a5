namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店点餐改变数量请求
    /// </summary>
    public class StoreDinnerChangeNumberRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 账单项编码
        /// </summary>
        public string DetailCode { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 账单项新数量
        /// </summary>
        public decimal NewNumber { get; set; }
    }
}
