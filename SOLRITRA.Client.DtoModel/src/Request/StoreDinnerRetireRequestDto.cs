using SOLRITRA.Client.DtoModel.Domain;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店点餐退菜请求
    /// </summary>
    public class StoreDinnerRetireRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 桌台编号
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 退菜列表
        /// </summary>
        public List<KeyValueOptionDto<string, decimal>> DishList { get; set; }
    }
}
