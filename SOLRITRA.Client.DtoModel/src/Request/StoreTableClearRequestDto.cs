namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店清台请求
    /// </summary>
    public class StoreTableClearRequestDto: BaseRequestDto
    {
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }
    }
}
