using SOLRITRA.Client.DtoModel.Domain;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店POS补打请求
    /// </summary>
    public class StorePosRePrintRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 补打方式
        /// </summary>
        public RePrintTypeDto RePrintType { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 补打部门列表
        /// </summary>
        public List<string> Departments { get; set; }

        /// <summary>
        /// 补打设备部门列表
        /// </summary>
        public List<string> DevDepartments { get; set; }
    }
}
