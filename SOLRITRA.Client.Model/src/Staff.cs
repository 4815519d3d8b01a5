using System;

namespace SOLRITRA.Client.Model
{
    /// <summary>
    /// 收银员
    /// </summary>
    public class Staff
    {
        /// <summary>
        /// 收银员工号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 签到密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 密码长度
        /// </summary>
        public int PassLength { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }
    }
}
