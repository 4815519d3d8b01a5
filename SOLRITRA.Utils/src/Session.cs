using System;
using System.Collections.Generic;
using System.Linq;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Utils
{
    /// <summary>
    /// 当前会话信息
    /// </summary>
    public class Session
    {
        /// <summary>
        /// 产品版本ID
        /// </summary>
        public static string CurrentVersionId { get; set; }

        /// <summary>
        /// 产品版本号
        /// </summary>
        public static string CurrentVersionNo { get; set; }

        /// <summary>
        /// 门店标识
        /// </summary>
        public static string StoreId { get; set; }

        /// <summary>
        /// 连接身份验证TOKEN
        /// </summary>
        public static string Token { get; set; }

        /// <summary>
        /// 当前门店名称
        /// </summary>
        public static string StoreName { get; set; }

        /// <summary>
        /// 当前登录的员工账号
        /// </summary>
        public static string StaffCode { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public static string StaffName { get; set; }

        /// <summary>
        /// 登录时间
        /// </summary>
        public static DateTime LoginTime { get; set; }

        /// <summary>
        /// 员工权限
        /// </summary>
        static List<StoreStaffPerValues> Permissions = new List<StoreStaffPerValues>();

        /// <summary>
        /// saas官网
        /// </summary>
        public static string SaaSUrl { get; set; }

        /// <summary>
        /// saas接口地址
        /// </summary>
        public static string SaaSApiUrl { get; set; }

        /// <summary>
        /// 服务器当前时间
        /// </summary>
        public static DateTime ServerDateTime { get; set; }

        /// <summary>
        /// Default table code and name for this session, set independently of each other.
        /// </summary>
        public static class TableInfo
        {
            /// <summary>
            /// 默认房台标识
            /// </summary>
            public static string DefaultTableCode { get; set; }

            /// <summary>
            /// 默认房台号
            /// </summary>
            public static string DefaultTableName { get; set; }
        }

        /// <summary>
        /// A null argument is ignored and leaves the previous permissions in place. A non-null list
        /// is stored by reference, not copied, so later changes to it change the session.
        /// </summary>
        public static void SetPermissions(List<StoreStaffPerValues> permissions)
        {
            if (permissions != null)
                Permissions = permissions;
        }

        /// <summary>
        /// Returns true only if the exact enum value is in the stored list. An empty list denies
        /// everything.
        /// </summary>
        public static bool ValidPermissions(StoreStaffPerValues permission)
        {
            // Permissions starts as an empty list and SetPermissions never assigns null, so this
            // check only guards against direct reassignment.
            if (Permissions == null) return false;
            return Permissions.Contains(permission);
        }
    }
}
