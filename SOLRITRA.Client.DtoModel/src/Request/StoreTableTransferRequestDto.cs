namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店桌台转台
    /// </summary>
    public class StoreTableTransferRequestDto:BaseRequestDto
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
