namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 员工修改密码请求
    /// </summary>
    public class StoreStaffEditPsdRequestDto
    {
        /// <summary>
        /// Unlike the other requests shown, this one does not derive from BaseRequestDto.
        /// </summary>
        public string StoreId { get; set; }
        public string StaffCode { get; set; }
        public string OldPassword { get; set; }
        public string ConfirmPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
