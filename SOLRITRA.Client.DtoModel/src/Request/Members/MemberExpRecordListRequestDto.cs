namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 获取会员消费记录请求(合计记录)
    /// </summary>
    public class MemberExpRecordListRequestDto : BaseRequestDto
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// SearchType is a bare int and KeyWord free text; this type checks neither, and an unset
        /// SearchType holds 0.
        /// </summary>
        public int SearchType { get; set; }
        public string OrderBy { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string KeyWord { get; set; }
        public string Store { get; set; }
    }
}
