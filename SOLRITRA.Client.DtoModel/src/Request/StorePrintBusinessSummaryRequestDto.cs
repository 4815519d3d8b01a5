using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 打印营业小结请求
    /// </summary>
    public class StorePrintBusinessSummaryRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 打印结班的员工ID，如果不传，默认取当前登录员工
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 打印班结人
        /// </summary>
        public string PrintByStaffCode { get; set; }

        /// <summary>
        /// 营业方式（为空的话，所有打印班结）
        /// </summary>
        public BusinessModel? BusinessModel { get; set; }
    }
}
