namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店账单点菜日志请求
    /// </summary>
    public class StoreTableBillLogsRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }
    }
}
