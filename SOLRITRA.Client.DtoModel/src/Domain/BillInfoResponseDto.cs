using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums; 
using System;

namespace SOLRITRA.Client.DtoModel.Domain
{
    /// <summary>
    /// 门店账单
    /// </summary>
    public class BillInfoResponseDto
    {
        /// <summary>
        /// 账单Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 桌台号
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 开台时间
        /// </summary>
        public DateTime DateStart { get; set; }

        /// <summary>
        /// 用餐人数
        /// </summary>
        public int ManNumber { get; set; }

        /// <summary>
        /// 客流身份类型
        /// </summary>
        public IdentityType IdentityType { get; set; }

        /// <summary>
        /// 客流身份编码
        /// </summary>
        public string IdentityCode { get; set; }

        /// <summary>
        /// 客流身份名称
        /// </summary>
        public string IdentityName { get; set; }

        /// <summary>
        /// 营业方式
        /// </summary>
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        public string Shift { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public CustomerType CustomerType { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary> 
        public string CustomerCode { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// 结束原因
        /// </summary>
        public string EndReason { get; set; }

        /// <summary>
        /// 系统描述
        /// </summary>
        public string SysDesc { get; set; }

        /// <summary>
        /// 用户备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string Sequence { get; set; }

        /// <summary>
        /// 打印状态
        /// </summary>
        public PrintStatus PrintStatus { get; set; }

        /// <summary>
        /// 结账状态
        /// </summary>
        public CheckoutStatus CheckoutStatus { get; set; }

        /// <summary>
        /// 结账日期
        /// </summary>
        public string CheckoutDate { get; set; }

        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime BusinessDate { get; set; }

        /// <summary>
        /// 是否转台
        /// </summary>
        public DefaultBoolean IsTransferTable { get; set; }

        /// <summary>
        /// 是否并台
        /// </summary>
        public DefaultBoolean IsMergeTable { get; set; }

        /// <summary>
        /// POS打印状态
        /// </summary>
        public PrintStatus PosPrintStatus { get; set; }

        /// <summary>
        /// 设备打印状态
        /// </summary>
        public PrintStatus DevPrintStatus { get; set; } 


        /// <summary>
        ///  会员ID
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        ///  会员卡号
        /// </summary>
        public string DinnerCardNo { get; set; }

        /// <summary>
        /// 账单总额
        /// </summary>
        public decimal TotalFee { get; set; }
    }
}
