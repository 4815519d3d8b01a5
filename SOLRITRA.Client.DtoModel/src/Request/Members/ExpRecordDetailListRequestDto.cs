namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 获取会员消费记录请求
    /// </summary>
    public class ExpRecordDetailListRequestDto : BaseRequestDto
    {
        /// <summary>
        /// StartTime and EndTime are plain strings, so this type checks no date format or range.
        /// </summary>
        public string CardId { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string OrderBy { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Store { get; set; }
    }
}
