/*
 * Builds the JSON body for placing an order through the 100 fastunifyorder endpoint, along with
 * the nested line-item types it carries. The request holds header data (business model, staff,
 * table, dinner card, trade type, fees, member card and payment) and a Details list. Each
 * UnifyOrderDetailSingle100 line may hold its own lists of combo parts, special makes and special
 * flavors. Every property has a JsonProperty name, so the snake_case keys are the wire contract:
 * renaming a C# property leaves the payload unchanged, while editing a PropertyName changes what
 * the server receives.
 */
using Newtonsoft.Json;
using SOLRITRA.Client.WcfModel.Request.Order;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.WcfModel.Request
{
    /// <summary>
    /// 最终版下单方法的TV
    /// </summary>
    public class FastUnifyOrderRequest100 : BaseRequest
    {
        /// <summary>
        /// Enum-typed, so the value written follows the serializer's enum handling; renaming or
        /// renumbering BusinessModel members can change the payload of every order built with this
        /// type.
        /// </summary>
        [JsonProperty(PropertyName = "business_model")]
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// A bool that defaults to false, so print_small_ticket is sent as false unless the caller
        /// sets it to true before the request is serialized.
        /// </summary>
        [JsonProperty(PropertyName = "print_small_ticket")]
        public bool PrintSmallTicket { get; set; }

        /// <summary>
        /// Staff code and name travel as two separate strings, and nothing here checks that they
        /// belong to the same person, so callers should fill both from one source.
        /// </summary>
        [JsonProperty(PropertyName = "staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Sent as given; it is not looked up from StaffCode.
        /// </summary>
        [JsonProperty(PropertyName = "staff_name")]
        public string StaffName { get; set; }

        //人数
        [JsonProperty(PropertyName = "man_number")]
        public int ManNumber { get; set; }

        /// <summary>
        /// Stays null unless assigned, and this type does no validation of it.
        /// </summary>
        [JsonProperty(PropertyName = "table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// Filled separately from CardId further down, and nothing here keeps the two card-related
        /// fields consistent with each other.
        /// </summary>
        [JsonProperty(PropertyName = "dinner_card_no")]
        public string DinnerCardNo { get; set; }

        /// <summary>
        /// [废弃] 支付方式 100，使用PayMethods 中的数据
        /// </summary>
        [JsonProperty(PropertyName = "pay_method100")]
        public PayMethod100 PayMethod100 { get; set; }


        /// <summary>
        /// 交易类型
        /// 100点菜 200零点 300 员工消费 500外卖
        /// </summary>
        [JsonProperty(PropertyName = "trade_type")]
        public TradeType TradeType { get; set; }

        /// <summary>
        /// 总价
        /// </summary>
        [JsonProperty(PropertyName = "total_fee")]
        public decimal TotalFee { get; set; }

        /// <summary>
        /// 员工折扣金额
        /// </summary>
        [JsonProperty(PropertyName = "derate_fee")]
        public decimal DerateFee { get; set; }

        /// <summary>
        /// 顾客未支付金额
        /// </summary>
        [JsonProperty(PropertyName = "customer_pay_amount")]
        public decimal CustomerPayAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty(PropertyName = "remark")]
        public string Remark { get; set; }
        
        /// <summary>
        /// 由account_no
        /// </summary>
        [JsonProperty(PropertyName = "card_id")]
        public string CardId { get; set; }

        /// <summary>
        /// Carried as a plain string in the same body as the order data; this class neither formats
        /// nor checks it.
        /// </summary>
        [JsonProperty(PropertyName = "pay_password")]
        public string PayPassword { get; set; }

        /// <summary>
        /// List of CustomPayMethod entries from the Order namespace; it is null until the caller
        /// assigns one, and any split of the amount across entries is left to the caller.
        /// </summary>
        [JsonProperty(PropertyName = "custom_pay_methods")]
        public List<CustomPayMethod> CustomPayMethods { get; set; }

        /// <summary>
        /// No member in this file computes a figure: a line's TotalFee and the header's TotalFee,
        /// DerateFee and CustomerPayAmount are exactly what the caller assigns. For a line with
        /// Number 2 and Price 18.50, the caller must set TotalFee to 37.00 itself if that is the
        /// intended amount. Likewise the TempDish, SpecialMake and SpecialFlavor flags are set
        /// apart from their matching lists, so a flag and its list can disagree unless the caller
        /// keeps them aligned. Cost prices are decimal?, so an unknown cost stays null rather than
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public List<UnifyOrderDetailSingle100> Details { get; set; }


        /// <summary>
        /// Overrides the BaseRequest hook with this type's fixed endpoint; the 100 segment in the
        /// path is what distinguishes it from the other order paths in this namespace, such as the
        /// micro-pay one.
        /// </summary>
        public override string GetApiName()
        {
            // A relative path with a leading slash and no host, so whatever uses it has to supply
            // the base address.
            return "/store/ordermanager.svc/100/fastunifyorder";
        }
    }

    // 点菜明细
    public class UnifyOrderDetailSingle100
    {
        /// <summary>
        /// 产品编码
        /// </summary>
        [JsonProperty(PropertyName = "item_code")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [JsonProperty(PropertyName = "item_name")]
        public string ItemName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [JsonProperty(PropertyName = "unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [JsonProperty(PropertyName = "number")]
        public decimal Number { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [JsonProperty(PropertyName = "price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [JsonProperty(PropertyName = "total_fee")]
        public decimal TotalFee { get; set; }

        /// <summary>
        /// 85 是套菜 80是选项 75是必点菜品 7是普通产品 5是普通套菜 4商品 2规格菜
        /// </summary>
        [JsonProperty(PropertyName = "detail_type")]
        public DetailType DetailType { get; set; }

        /// <summary>
        /// 套餐明细
        /// </summary>
        [JsonProperty(PropertyName = "use_tab_bill_detail_combos")]
        public List<UseTabBillDetailComboSingle100> UseTabBillDetailCombos { get; set; }

        /// <summary>
        /// 出品小组编码
        /// </summary>
        [JsonProperty(PropertyName = "produced_dep_code")]
        public string ProducedDepCode { get; set; }

        /// <summary>
        /// 出品小组名称
        /// </summary>
        [JsonProperty(PropertyName = "produced_dep_name")]
        public string ProducedDepName { get; set; }

        /// <summary>
        /// 打印小组编码
        /// </summary>
        [JsonProperty(PropertyName = "print_dep_code")]
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 打印小组名称
        /// </summary>
        [JsonProperty(PropertyName = "print_dep_name")]
        public string PrintDepName { get; set; }

        /// <summary>
        /// 规格代码
        /// </summary>
        [JsonProperty(PropertyName = "spec")]
        public string Spec { get; set; }

        /// <summary>
        /// 是否临时菜
        /// </summary>
        [JsonProperty(PropertyName = "temp_dish")]
        public DefaultBoolean TempDish { get; set; }

        /// <summary>
        /// 是否有特殊做法
        /// </summary>
        [JsonProperty(PropertyName = "special_make")]
        public DefaultBoolean SpecialMake { get; set; }

        /// <summary>
        /// 特殊做法
        /// </summary>
        [JsonProperty(PropertyName = "use_tab_bill_detail_special_makes")]
        public List<UseTabBillDetailSpecialMakeSingle100> UseTabBillDetailSpecialMakes { get; set; }

        /// <summary>
        /// 是否有特殊口味
        /// </summary>
        [JsonProperty(PropertyName = "special_flavor")]
        public DefaultBoolean SpecialFlavor { get; set; }

        /// <summary>
        /// 特殊口味
        /// </summary>
        [JsonProperty(PropertyName = "use_tab_bill_detail_special_flavors")]
        public List<UseTabBillDetailSpecialFlavorSingle100> UseTabBillDetailSpecialFlavors { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [JsonProperty(PropertyName = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 商品规格代码
        /// </summary>
        [JsonProperty(PropertyName = "spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty(PropertyName = "cost_price")]
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 是否折扣
        /// </summary>
        [JsonProperty(PropertyName = "can_discount")]
        public bool CanDiscount { get; set; }

        /// <summary>
        /// 是否会员折扣
        /// </summary>
        [JsonProperty(PropertyName = "can_mbr_discount")]
        public bool CanMbrDiscount { get; set; }

        /// <summary>
        /// 是否是赠送菜
        /// </summary>
        [JsonProperty(PropertyName = "is_give")]
        public bool IsGive { get; set; }
    }

    // 套餐菜品明细
    public class UseTabBillDetailComboSingle100
    {
        /// <summary>
        /// 主产品编码
        /// </summary>
        [JsonProperty(PropertyName = "dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// 套菜编码
        /// </summary>
        [JsonProperty(PropertyName = "combo_code")]
        public string ComboCode { get; set; }

        /// <summary>
        /// 套餐名称
        /// </summary>
        [JsonProperty(PropertyName = "combo_name")]
        public string ComboName { get; set; }

        /// <summary>
        /// 1 可选子项 2必选子项
        /// </summary>
        [JsonProperty(PropertyName = "combo_struct_type")]
        public ComboStructType ComboStructType { get; set; }

        /// <summary>
        /// 套菜中菜品的数量
        /// </summary>
        [JsonProperty(PropertyName = "struct_number")]
        public decimal StructNumber { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty(PropertyName = "cost_price")]
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [JsonProperty(PropertyName = "unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 出品小组编
        /// </summary>
        [JsonProperty(PropertyName = "produced_dep_code")]
        public string ProducedDepCode { get; set; }

        /// <summary>
        /// 出品小组名称
        /// </summary>
        [JsonProperty(PropertyName = "produced_dep_name")]
        public string ProducedDepName { get; set; }

        /// <summary>
        /// 打印小组编码
        /// </summary>
        [JsonProperty(PropertyName = "print_dep_code")]
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 打印小组名称
        /// </summary>
        [JsonProperty(PropertyName = "print_dep_name")]
        public string PrintDepName { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty(PropertyName = "dish_name")]
        public string DishName { get; set; }
    }

    // 特殊做法菜品明细
    public class UseTabBillDetailSpecialMakeSingle100
    {
        /// <summary>
        /// 做法编码
        /// </summary>
        [JsonProperty(PropertyName = "make_code")]
        public string MakeCode { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        [JsonProperty(PropertyName = "make_name")]
        public string MakeName { get; set; }

        /// <summary>
        /// 做法单价
        /// </summary>
        [JsonProperty(PropertyName = "price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 做法数量
        /// </summary>
        [JsonProperty(PropertyName = "number")]
        public decimal Number { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty(PropertyName = "cost_price")]
        public decimal? CostPrice { get; set; }
    }

    // 特殊口味菜品明细
    public class UseTabBillDetailSpecialFlavorSingle100
    {
        /// <summary>
        /// 做么编码
        /// </summary>
        [JsonProperty(PropertyName = "flavor_code")]
        public string FlavorCode { get; set; }

        /// <summary>
        /// 做么名称
        /// </summary>
        [JsonProperty(PropertyName = "flavor_name")]
        public string FlavorName { get; set; }

        /// <summary>
        /// 做么单价
        /// </summary>
        [JsonProperty(PropertyName = "price")]
        public decimal Price { get; set; }

        /// <summary>
        /// 做么数量
        /// </summary>
        [JsonProperty(PropertyName = "number")]
        public decimal Number { get; set; }

        /// <summary>
        /// 来源 1 商品口味 2 附加口味
        /// </summary>
        [JsonProperty(PropertyName = "flavor_source")]
        public FlavorSource FlavorSource { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [JsonProperty(PropertyName = "cost_price")]
        public decimal? CostPrice { get; set; }
    }
}
