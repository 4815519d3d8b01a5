/*
 * Holds a checkout record deserialized by Json.NET from snake_case keys. Unlike the list
 * responses, it does not extend BaseResponse, so it carries no shared response fields. Amount
 * fields are decimals and are only stored, never computed or checked against each other here. Enum
 * fields accept either numbers or member names. Non-nullable value fields become zero when a key
 * is absent but throw on an explicit null.
 */
using Newtonsoft.Json;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model
{
    /// <summary>
    /// 结账响应实体
    /// </summary>
    public class AccountResponse
    {
        /// <summary>
        /// Identifiers and dates stay strings, so any format the server sends is kept unchanged.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        [JsonProperty("account_date")]
        public string AccountDate { get; set; }

        /// <summary>
        /// An enum name that the target type lacks makes deserialization throw, while an unlisted
        /// number passes through.
        /// </summary>
        [JsonProperty("status")]
        public AccountStatus Status { get; set; }

        [JsonProperty("checkout_opertype")]
        public OperType CheckoutOperType { get; set; }

        /// <summary>
        /// Checkout user code and name arrive as two independent strings.
        /// </summary>
        [JsonProperty("checkout_usercode")]
        public string CheckoutUserCode { get; set; }

        [JsonProperty("checkout_username")]
        public string CheckoutUserName { get; set; }

        /// <summary>
        /// TotalFee, ActualPayAmount, DiscountFee and PayAmount are read independently; a payload
        /// where they disagree is accepted as is.
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

        [JsonProperty("actual_pay_amount")]
        public decimal ActualPayAmount { get; set; }

        [JsonProperty("discount_type")]
        public DiscountType DiscountType { get; set; }

        /// <summary>
        /// The rate is stored as sent; the code does not fix whether it is a fraction or a
        /// percentage.
        /// </summary>
        [JsonProperty("discount_rate")]
        public decimal DiscountRate { get; set; }

        [JsonProperty("discount_fee")]
        public decimal DiscountFee { get; set; }

        [JsonProperty("pay_amount")]
        public decimal PayAmount { get; set; }

        /// <summary>
        /// Free uses the DefaultBoolean enum rather than bool, so it is read like the other enum
        /// fields.
        /// </summary>
        [JsonProperty("free")]
        public DefaultBoolean Free { get; set; }

        /// <summary>
        /// AutoDerate and ManualDerate are separate amounts with no combined total kept here.
        /// </summary>
        [JsonProperty("auto_derate")]
        public decimal AutoDerate { get; set; }

        [JsonProperty("manual_derate")]
        public decimal ManualDerate { get; set; }

        /// <summary>
        /// Bound to the gzje key as written.
        /// </summary>
        [JsonProperty("gzje")]
        public decimal GZJE { get; set; }

        /// <summary>
        /// 微信支付
        /// </summary>
        [JsonProperty("wechatpay")]
        public decimal WeChatPay { get; set; }

        /// <summary>
        /// 支付宝金额
        /// </summary>
        [JsonProperty("alipay")]
        public decimal Alipay { get; set; }

        /// <summary>
        /// 会员编码
        /// </summary>
        [JsonProperty("merber_code")]
        public string MemberCode { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        [JsonProperty("merber_name")]
        public string MemberName { get; set; }

        /// <summary>
        /// 优惠方案名称
        /// </summary>
        [JsonProperty("scheme_name")]
        public string SchemeName { get; set; }

        /// <summary>
        /// 优惠劵ID
        /// </summary>
        [JsonProperty("discount_id")]
        public string DiscountId { get; set; }

        /// <summary>
        /// 会员支付
        /// </summary>
        [JsonProperty("memberpay")]
        public decimal MemberPay { get; set; }

        /// <summary>
        /// 卡ID
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }

        /// <summary>
        /// 优惠券金额
        /// </summary>
        [JsonProperty("coupon_fee")]
        public decimal CouponFee { get; set; }

        /// <summary>
        /// 代金劵金额
        /// </summary>
        [JsonProperty("receipt_fee")]
        public decimal ReceiptFee { get; set; }

        /// <summary>
        /// 挂账单位Id(档案Id)
        /// </summary>
        [JsonProperty("gz_archives_id")]
        public string GZArchivesId { get; set; }

        /// <summary>
        /// 挂账单位名称
        /// </summary>
        [JsonProperty("gz_company_name")]
        public string GZCompanyName { get; set; }

        /// <summary>
        /// 积分现金(积分支付的金额的钱)
        /// </summary>
        [JsonProperty("pointpay")]
        public decimal PointPay { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        [JsonProperty("receipt_name")]
        public string ReceiptName { get; set; }

        /// <summary>
        /// 发票税号
        /// </summary>
        [JsonProperty("receipt_tax_no")]
        public string ReceiptTaxNo { get; set; }

        /// <summary>
        /// 营销优惠抵扣金额
        /// </summary>
        [JsonProperty("mkt_consume_deratepay")]
        public decimal MktConsumeDeratePay { get; set; }

        /// <summary>
        /// 营销优惠抵扣单号
        /// </summary>
        [JsonProperty("mkt_consume_derateno")]
        public string MktConsumeDerateNo { get; set; }
    }
}
