namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// Date range comes as strings; BillSummaryTable is an untyped DataTable read by column name.
    /// </summary>
    public class StoreBillSummaryResponseDto:BaseResponseDto
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string DateStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string DateEnd { get; set; }

        /// <summary>
        /// 账单概要表
        /// </summary>
        public System.Data.DataTable BillSummaryTable { get; set; }
    }
}
