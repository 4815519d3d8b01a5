using System.Collections.Generic;
using Newtonsoft.Json;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.WcfModel.Response.Model 
{
    /// <summary>
    /// 营业消费单明细
    /// </summary>
    public class UseTableBillDetailResponse
    {
        #region 属性
        /// <summary>
        /// 单号
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 明细编码
        /// </summary>
        [JsonProperty("detail_code")]
        public string DetailCode { get; set; }

        /// <summary>
        /// 品项编码
        /// </summary>
        [JsonProperty("item_code")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 品项名称
        /// </summary>
        [JsonProperty("item_name")]
        public string ItemName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [JsonProperty("unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty("number")]
        public decimal Number { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

        /// <summary>
        /// 顾客类型
        /// </summary>
        [JsonProperty("customer_type")]
        public CustomerType CustomerType { get; set; }

        /// <summary>
        /// 点菜员类型
        /// </summary>
        [JsonProperty("order_taker_type")]
        public OrderTakerType OrderTakerType { get; set; }

        /// <summary>
        /// 点菜员编码
        /// </summary>
        [JsonProperty("order_taker_code")]
        public string OrderTakerCode { get; set; }

        /// <summary>
        /// 点菜员名称
        /// </summary>
        [JsonProperty("order_taker_name")]
        public string OrderTakerName { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        [JsonProperty("order_time")]
        public string OrderTime { get; set; }

        /// <summary>
        /// 明细类型
        /// </summary>
        [JsonProperty("detail_type")]
        public DetailType DetailType { get; set; }

        /// <summary>
        /// 营业点菜单明细套餐
        /// </summary>
        [JsonProperty("use_tab_bill_detail_combos")]
        public List<UseTabBillDetailComboResponse> UseTabBillDetailCombos { get; set; }

        /// <summary>
        /// 出菜部门编码
        /// </summary>
        [JsonProperty("produced_dep_code")]
        public string ProducedDepCode { get; set; }

        /// <summary>
        /// 出菜部门名称
        /// </summary>
        [JsonProperty("produced_dep_name")]
        public string ProducedDepName { get; set; }

        /// <summary>
        /// 打印部门编码
        /// </summary>
        [JsonProperty("print_dep_code")]
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 打印部门名称
        /// </summary>
        [JsonProperty("print_dep_name")]
        public string PrintDepName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [JsonProperty("status")]
        public Status Status { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [JsonProperty("oper_type")]
        public DetailOperType OperType { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        [JsonProperty("shift")]
        public string Shift { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        [JsonProperty("spec")]
        public string Spec { get; set; }

        /// <summary>
        /// 是否转菜
        /// </summary>
        [JsonProperty("turn_dish")]
        public DefaultBoolean TurnDish { get; set; }

        /// <summary>
        /// 转菜来源单号
        /// </summary>
        [JsonProperty("turn_dish_source_billno")]
        public string TurnDishSourceBillNo { get; set; }

        /// <summary>
        /// 菜肴状态
        /// </summary>
        [JsonProperty("dish_status")]
        public DefaultBoolean DishStatus { get; set; }

        /// <summary>
        /// 是否临时菜
        /// </summary>
        [JsonProperty("temp_dish")]
        public DefaultBoolean TempDish { get; set; }

        /// <summary>
        /// 特殊做法
        /// </summary>
        [JsonProperty("special_make")]
        public DefaultBoolean SpecialMake { get; set; }

        /// <summary>
        /// 营业点菜单明细做法
        /// </summary>
        [JsonProperty("use_tab_bill_detail_special_makes")]
        public List<UseTabBillDetailSpecialMakeResponse> UseTabBillDetailSpecialMakes { get; set; }

        /// <summary>
        /// 特殊口味
        /// </summary>
        [JsonProperty("special_flavor")]
        public DefaultBoolean SpecialFlavor { get; set; }

        /// <summary>
        /// 营业点菜单明细口味
        /// </summary>
        [JsonProperty("use_tab_bill_detail_special_flavors")]
        public List<UseTabBillDetailSpecialFlavorResponse> UseTabBillDetailSpecialFlavors { get; set; }

        /// <summary>
        /// 打印状态
        /// </summary>
        [JsonProperty("print_status")]
        public PrintStatus PrintStatus { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        [JsonProperty("print_date")]
        public string PrintDate { get; set; }

        /// <summary>
        /// 结账状态
        /// </summary>
        [JsonProperty("checkout_status")]
        public CheckoutStatus CheckoutStatus { get; set; }

        /// <summary>
        /// 结账时间
        /// </summary>
        [JsonProperty("checkout_date")]
        public string CheckoutDate { get; set; }

        /// <summary>
        /// 系统备注
        /// </summary>
        [JsonProperty("sys_desc")]
        public string SysDesc { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty("reamrk")]
        public string Remark { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        [JsonProperty("create_on")]
        public string CreateOn { get; set; }

        /// <summary>
        /// 退菜编码
        /// </summary>
        [JsonProperty("retreat_detail_code")]
        public string RetreatDetailCode { get; set; }

        /// <summary>
        /// 合单之前的pos帐单明细单号
        /// </summary>
        [JsonProperty("merge_before_detail_code")]
        public string MergeBeforeDetailCode { get; set; }

        /// <summary>
        /// 合单之前的pos单号
        /// </summary>
        [JsonProperty("merge_before_billno")]
        public string MergeBeforeBillNo { get; set; }

        /// <summary>
        /// 规格编码
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty("cost_price")]
        public decimal? CostPrice { get; set; }
        #endregion

        #region 冗余
        /// <summary>
        /// POS打印状态
        /// </summary>
        [JsonProperty("pos_print_status")]
        public PrintStatus PosPrintStatus { get; set; }

        /// <summary>
        /// 设备打印状态
        /// </summary>
        [JsonProperty("dev_print_status")]
        public PrintStatus DevPrintStatus { get; set; }

        /// <summary>
        /// 是否可打折
        /// </summary>
        [JsonProperty("can_discount")]
        public bool CanDiscount { get; set; }

        /// <summary>
        /// 会员卡ID
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }
        #endregion
    }
}
