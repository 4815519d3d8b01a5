/*
 * Returns a store's login users as StoreUserDto items in Users. Each user carries a role code, a
 * status, a default flag and WeChat binding details.
 */
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreQueryUserResponseDto: BaseResponseDto
    {
        public List<StoreUserDto> Users { get; set; }
    }

    public class StoreUserDto
    {
        public string Id { get; set; }

        public string StoreId { get; set; }

        public string LoginName { get; set; }

        public string RoleCode { get; set; }

        public DefaultBoolean IsDefault { get; set; }

        public StoreUserStatus Status { get; set; }

        /// <summary>
        /// 绑定微信状态
        /// </summary>
        public DefaultBoolean BindWx { get; set; }

        public string WxOpenId { get; set; }

        /// <summary>
        /// BindTime is nullable, so a user with no binding can hold null here instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? BindTime { get; set; }
    }
}
