using Newtonsoft.Json;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Domain
{
    /// <summary>
    /// Bill data as the service returns it, mapped by the snake_case names in each JsonProperty, so
    /// renaming a property leaves the wire format unchanged. Date fields stay strings and are not
    /// parsed here, so the client must interpret their text format itself.
    /// </summary>
    public class BillInfoResponse
    {
        /// <summary>
        /// Identifiers are strings and are passed through without numeric parsing or validation.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The store that owns the bill; kept as a string as the service sends it.
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 账单号（商户 + 年月 + 日2位 + 自增,达到99999后归0）据出入的订单号
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// 台位号（信息冗余，获取账单信息无数据）
        /// </summary>
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// 账单开始时间（yyyy-MM-dd hh:mm:ss）
        /// </summary>
        [JsonProperty("date_start")]
        public string DateStart { get; set; }

        /// <summary>
        /// 用餐人数
        /// </summary>
        [JsonProperty("man_number")]
        public int ManNumber { get; set; }

        /// <summary>
        /// 身份类型(台位、外卖、自提、堂食)
        /// </summary>
        [JsonProperty("identity_type")]
        public IdentityType IdentityType { get; set; }

        /// <summary>
        /// 身份编码(台位号、外卖地址ID、自提ID)
        /// </summary>
        [JsonProperty("identity_code")]
        public string IdentityCode { get; set; }

        /// <summary>
        /// 身份名称(台位名称、外卖地址名称、自提编号和周期)
        /// </summary>
        [JsonProperty("identity_name")]
        public string IdentityName { get; set; }

        /// <summary>
        /// 消费模式(点菜、自助、点菜+自助)
        /// </summary>
        [JsonProperty("business_model")]
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 账单产生班次
        /// </summary>
        [JsonProperty("shift")]
        public string Shift { get; set; }

        /// <summary>
        /// 账单所属客群类型(标准客群、员工客群、门店客群)
        /// </summary>
        [JsonProperty("customer_type")]
        public CustomerType CustomerType { get; set; }

        /// <summary>
        /// 客群编码
        /// </summary>
        [JsonProperty("customer_code")]
        public string CustomerCode { get; set; }

        /// <summary>
        /// 账单关闭时间（yyyy-MM-dd hh:mm:ss）
        /// </summary>
        [JsonProperty("date_end")]
        public string DateEnd { get; set; }

        /// <summary>
        /// 账单关闭原因
        /// </summary>
        [JsonProperty("end_reason")]
        public string EndReason { get; set; }

        /// <summary>
        /// Maps to the wire field "sys_desc"; the shown code sets no rule on its content.
        /// </summary>
        [JsonProperty("sys_desc")]
        public string SysDesc { get; set; }

        /// <summary>
        /// 账单备注
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 序列串号
        /// </summary>
        [JsonProperty("sequence")]
        public string Sequence { get; set; }

        /// <summary>
        /// 打印情况（未打印、底单已打印、GK单已打印、预打印）
        /// </summary>
        [JsonProperty("print_status")]
        public PrintStatus PrintStatus { get; set; }

        /// <summary>
        /// 账单结账状态(已取消、未结账、已挂账、已结账)
        /// </summary>
        [JsonProperty("checkout_status")]
        public CheckoutStatus CheckoutStatus { get; set; }

        /// <summary>
        /// 结账时间（yyyy-MM-dd hh:mm:ss）
        /// </summary>
        [JsonProperty("checkout_date")]
        public string CheckoutDate { get; set; }

        /// <summary>
        /// 账单的营业日期 yyyy-MM-dd
        /// </summary>
        [JsonProperty("business_date")]
        public string BusinessDate { get; set; }

        /// <summary>
        /// 是否换台（否、是）
        /// </summary>
        [JsonProperty("is_transfer_table")]
        public DefaultBoolean IsTransferTable { get; set; }

        /// <summary>
        /// 是否并台（否、是）
        /// </summary>
        [JsonProperty("is_merge_table")]
        public DefaultBoolean IsMergeTable { get; set; }

        /// <summary>
        /// Pos终端打印状态码（已打印、未打印、打印失败）
        /// </summary>
        [JsonProperty("pos_print_status")]
        public PrintStatus PosPrintStatus { get; set; }

        /// <summary>
        /// POS端设备打印状态码（已打印、未打印、打印失败）
        /// </summary>
        [JsonProperty("dev_print_status")]
        public PrintStatus DevPrintStatus { get; set; }
        
        /// <summary>
        /// 会员卡ID
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }
        
        /// <summary>
        /// 年卡绑定会员卡NO
        /// </summary>
        [JsonProperty("dinner_card_no")]
        public string DinnerCardNo { get; set; }
        
        /// <summary>
        /// 订单总金额，订单各品种总和
        /// </summary>
        [JsonProperty("total_fee")] public decimal TotalFee { get; set; }
    }
}
