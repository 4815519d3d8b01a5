namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 获取会员列表请求
    /// </summary>
    public class MemberListRequestDto : BaseRequestDto
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int SearchType { get; set; }
        /// <summary>
        /// Sorting uses SortName and SortOrder here, while the record requests take a single
        /// OrderBy string instead.
        /// </summary>
        public string SortName { get; set; }
        public string SortOrder { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string KeyWord { get; set; }
        public string Store { get; set; }
    }
}
