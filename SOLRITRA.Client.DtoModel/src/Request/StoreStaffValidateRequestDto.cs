namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店员工认证请求
    /// </summary>
    public class StoreStaffValidateRequestDto
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 员工密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 是否生成token
        /// </summary>
        public bool IsGenerateToken { get; set; }

        /// <summary>
        /// 是否校验门店状态 
        /// </summary>
        public bool IsValidStoreStatus { get; set; }
        
        /// <summary>
        /// 是否拉取权限
        /// </summary>
        public bool IsPullPermission { get; set; }
    }
}
