namespace SOLRITRA.Client.DtoModel.Request.Members
{
    /// <summary>
    /// 删除会员
    /// </summary>
    public class DelMemberRequestDto :BaseRequestDto
    {
        /// <summary>
        /// 会员Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string StaffCode { get; set; }
    }
}
