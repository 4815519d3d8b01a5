using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// 门店台位账户响应数据传输对象
    /// </summary>
    public class AccountResponseDto
    {
        /// <summary>
        /// 账户ID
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
        /// 账务日期
        /// </summary>
        public DateTime AccountDate { get; set; }
        
        /// <summary>
        /// 账户状态（0挂起，1已结账，2已退账）
        /// </summary>
        public AccountStatus Status { get; set; }

        /// <summary>
        /// 结账人员工身份（老板、员工等）
        /// </summary>
        public OperType CheckoutOperType { get; set; }

        /// <summary>
        /// 结账人员员工号（老板结账时为会员存储ID）
        /// </summary>
        public string CheckoutUserCode { get; set; }
        
        /// <summary>
        /// 结账人员名称
        /// </summary>
        public string CheckoutUserName { get; set; }

        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal TotalFee { get; set; }
        
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal ActualPayAmount { get; set; }
        
        /// <summary>
        /// 折扣类型（抹零、折扣）
        /// </summary>
        public DiscountType DiscountType { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal DiscountRate { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountFee { get; set; }

        /// <summary>
        /// 应付金额  Total - Derate
        /// </summary>
        public decimal PayAmount { get; set; }

        /// <summary>
        /// 是否免单标志
        /// </summary>
        public DefaultBoolean Free { get; set; }

        /// <summary>
        /// 自动抹零额 - AutoDerate
        /// </summary>
        public decimal AutoDerate { get; set; }

        /// <summary>
        /// 人工抹零额 - ManualDerate
        /// </summary>
        public decimal ManualDerate { get; set; }
        
        /// <summary>
        /// 冠众金额
        /// </summary>
        public decimal GZJE { get; set; }

        /// <summary>
        /// 微信{主扫}
        /// </summary>
        public decimal WeChatPay { get; set; }

        /// <summary>
        /// 支付宝{主扫}
        /// </summary>
        public decimal Alipay { get; set; }

        /// <summary>
        /// 会员代码 - 只记录用会员身份消费的账户
        /// </summary>
        public string MemberCode { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }

        /// <summary>
        /// 方案名称
        /// </summary>
        public string SchemeName { get; set; }
        
        /// <summary>
        /// 折扣ID
        /// </summary>
        public string DiscountId { get; set; }

        /// <summary>
        /// 会员消费金额
        /// </summary>
        public decimal MemberPay { get; set; }

        /// <summary>
        /// 会员卡
        /// </summary>
        public string CardId { get; set; }

        /// <summary>
        /// 优惠卷抵扣金额
        /// </summary>
        public decimal CouponFee { get; set; }

        /// <summary>
        /// 往来入账金额
        /// </summary>
        public decimal ReceiptFee { get; set; }

        /// <summary>
        /// 挂账档案ID
        /// </summary>
        public string GZArchivesId { get; set; }

        /// <summary>
        /// 挂账单位名称
        /// </summary>
        public string GZCompanyName { get; set; }

        /// <summary>
        /// 积分直抵金额
        /// </summary>
        public decimal PointPay { get; set; }

        /// <summary>
        /// 入账公司名称（往来入账时有）
        /// </summary>
        public string ReceiptName { get; set; }

        /// <summary>
        /// 入账公司税号（往来入账时有）
        /// </summary>
        public string ReceiptTaxNo { get; set; }

        /// <summary>
        /// 营销会员消费减免金额 
        /// </summary>
        public decimal MktConsumeDeratePay { get; set; }

        /// <summary>
        /// 营销会员消费减免券号 
        /// </summary>
        public string MktConsumeDerateNo { get; set; }
    }
}
