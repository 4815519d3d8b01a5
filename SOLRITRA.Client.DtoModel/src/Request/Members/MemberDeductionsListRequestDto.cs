namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 会员积分使用记录请求
    /// </summary>
    public class MemberDeductionsListRequestDto : BaseRequestDto
    {
        /// <summary>
        /// Paging values are kept as given; nothing here rejects a zero or negative page index or
        /// size.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string OrderBy { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string KeyWord { get; set; }
        public string Store { get; set; }
    }
}
