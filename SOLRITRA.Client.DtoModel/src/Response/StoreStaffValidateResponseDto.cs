using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// Reply to staff login; carries the token and permissions.
    /// </summary>
    public class StoreStaffValidateResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 员工代码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string StaffName { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Token过期时间
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// 权限集合
        /// </summary>
        public List<StoreStaffPerValues> Permissions { get; set; }
    }
}
