namespace SOLRITRA.Client.WcfModel.Response
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using SOLRITRA.Utils.Enums;

    /// <summary>
    /// 验证员工权限响应
    /// </summary>
    public class StoreStaffValidateResponse : BaseResponse
    {
        /// <summary>
        /// 员工编号
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        [JsonProperty("staff_name")]
        public string StaffName { get; set; }

        /// <summary>
        /// 临时Token
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// Token失效时间(单位秒)
        /// </summary>
        [JsonProperty("expires_in")]
        public int? ExpiresIn { get; set; }

        /// <summary>
        /// 权限列表
        /// </summary>
        [JsonProperty("permissions")]
        public List<StoreStaffPerValues> Permissions { get; set; }
    }
}
