using System;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店账单信息修改请求
    /// </summary>
    public class StoreModifyBillInfoRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 用餐总人数
        /// </summary>
        public int ManNumber { get; set; }

        /// <summary>
        /// 账单开始日期
        /// </summary>
        public DateTime DateStart { get; set; }
    }
}
