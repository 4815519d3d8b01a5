namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 用户查询请求
    /// </summary>
    public class StoreQueryUserRequestDto
    {
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string Phone { get; set; }
    }
}
