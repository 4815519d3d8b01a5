using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店点餐员工下单
    /// </summary>
    public class StoreDinnerStaffOrderSubmitRequestDto : BaseRequestDto
    {
        /// <summary>
        /// 营业方式
        /// </summary>
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 是否打印小票
        /// </summary>
        public bool PrintSmallTicket { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string StaffName { get; set; }

        /// <summary>
        /// 就餐人数
        /// </summary>
        public int ManNumber { get; set; }

        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 账单总额
        /// </summary>
        public decimal TotalFee { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 会员卡Id
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 账单项列表
        /// </summary>
        public List<UnifyOrderDetailSingle100Dto> Details { get; set; }
    }
}
