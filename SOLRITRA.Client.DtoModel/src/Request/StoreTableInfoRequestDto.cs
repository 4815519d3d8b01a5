namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店桌台信息请求
    /// </summary>
    public class StoreTableInfoRequestDto : BaseRequestDto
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
        /// 是否同时返回上一桌信息（如果存在）
        /// </summary>
        public bool ReturnLastAccountInfo { get; set; }
    }
}
