using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 门店点餐预结算
    /// </summary>
    public class StoreDinnerPreCheckoutRequestDto: BaseRequestDto
    {
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public string StaffCode { get; set; }

        /// <summary>
        /// 当前营业方式
        /// </summary>
        public string CurrentCode { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public List<KeyValueOptionDtoExt<string, string, decimal>> PayMethods { get; set; }

        /// <summary>
        /// 会员卡编码
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 广州档案ID
        /// </summary>
        public string GZArchivesId { get; set; }

        /// <summary>
        /// 是否免单
        /// </summary>
        public bool Free { get; set; }

        /// <summary>
        /// 是否打印小票
        /// </summary>
        public bool PrintSmallTicket { get; set; }

        /// <summary>
        /// 餐位费
        /// </summary>
        public decimal ReceiptFee { get; set; }

        /// <summary>
        /// 手动退折
        /// </summary>
        public decimal ManualDerate { get; set; }

        /// <summary>
        /// 自动退折
        /// </summary>
        public decimal AutoDerate { get; set; }

        /// <summary>
        /// 优惠券信息
        /// </summary>
        public CouponRequestDto Coupon { get; set; }

        /// <summary>
        /// 折扣信息
        /// </summary>
        public DiscountRequestDto Discount { get; set; }

        /// <summary> 
        /// 桌台编码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 结账方式
        /// </summary>
        public CheckoutReceive AmountType { get; set; }

        /// <summary>
        /// 使用积分抵扣
        /// </summary>
        public bool IsPointDeductible { get; set; }

        /// <summary>
        /// 是否打印支付二维码
        /// </summary>
        public bool IsPrintPayQrCode { get; set; }
    }
}
