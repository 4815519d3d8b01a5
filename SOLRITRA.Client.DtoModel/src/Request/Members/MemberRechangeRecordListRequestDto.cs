namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 获取储值记录请求
    /// </summary>
    public class MemberRechangeRecordListRequestDto : BaseRequestDto
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SortName { get; set; }
        public string SortOrder { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string KeyWord { get; set; }
        /// <summary>
        /// RechargeStatus and RechargeMethod are plain ints, so an unset field holds 0 rather than
        /// null. HasRevoke likewise defaults to false.
        /// </summary>
        public int RechargeStatus { get; set; }
        public int RechargeMethod { get; set; }
        public string store { get; set; }
        public bool HasRevoke { get; set; }
    }
}
