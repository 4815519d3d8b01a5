namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// Merges the bill of OldTableCode into NewTableCode; both tables and the acting staff code are
    /// required.
    /// </summary>
    public class StoreTableMergeRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 原桌台编码
        /// </summary>
        public string OldTableCode { get; set; }

        /// <summary>
        /// 新桌台编码
        /// </summary>
        public string NewTableCode { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }
    }
}
