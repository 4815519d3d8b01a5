namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店清空台账请求
    /// </summary>
    public class StoreTableClearAllRequestDto: BaseRequestDto
    {
        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }
    }
}
