namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店查询账单需要打印的部门
    /// </summary>
    public class StoreQueryPrintDepartmentRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编码
        /// </summary>
        public string BillNo { get; set; }
    }
}
