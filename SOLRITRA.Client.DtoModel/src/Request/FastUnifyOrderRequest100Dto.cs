using SOLRITRA.Client.DtoModel.Request.Order;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Request
{
    /// <summary>
    /// 快餐点菜请求信息
    /// </summary>
    public class FastUnifyOrderRequest100Dto : BaseRequestDto
    {
        /// <summary>
        /// 业务类型
        /// </summary>
        public BusinessModel BusinessModel { get; set; }
        /// <summary>
        /// 是否打印小票
        /// </summary>
        public Boolean PrintSmallTicket { get; set; }
        /// <summary>
        /// 服务人员编码
        /// </summary>
        public String StaffCode { get; set; }
        /// <summary>
        /// 服务人员姓名
        /// </summary>
        public String StaffName { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        public int ManNumber { get; set; }
        /// <summary>
        /// 餐台编码
        /// </summary>
        public String TableCode { get; set; }
        /// <summary>
        /// 取餐牌编号
        /// </summary>
        public String DinnerCardNo { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public PayMethod100 PayMethod100 { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        /// <value></value>
        public TradeType TradeType { get; set; }
        /// <summary>
        /// 账单总金额
        /// </summary>
        public Decimal TotalFee { get; set; }
        /// <summary>
        /// 减免金额
        /// </summary>
        public Decimal DerateFee { get; set; }
        /// <summary>
        /// 顾客支付金额
        /// </summary>
        public Decimal CustomerPayAmount { get; set; }
        /// <summary>
        /// 账单备注
        /// </summary>
        public String Remark { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public String CardId { get; set; }
        /// <summary>
        /// 支付密码
        /// </summary>
        public String PayPassword { get; set; }
        /// <summary>
        /// 自定义支付方式列表
        /// </summary>
        public List<CustomPayMethodDto> CustomPayMethods { get; set; }
        /// <summary>
        /// 统一点菜明细信息
        /// </summary>
        public List<UnifyOrderDetailSingle100Dto> Details { get; set; }
    }
    /// <summary>
    /// 统一点菜明细
    /// </summary>
    public class UnifyOrderDetailSingle100Dto
    {
        /// <summary>
        /// 品项编码
        /// </summary>
        public String ItemCode { get; set; }
        /// <summary>
        /// 品项名称
        /// </summary>
        public String ItemName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public String Unit { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Number { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public Decimal Price { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public Decimal TotalFee { get; set; }
        /// <summary>
        /// 明细类型
        /// </summary>
        public DetailType DetailType { get; set; }
        /// <summary>
        /// 套内单品
        /// </summary>
        public List<UseTabBillDetailComboSingle100Dto> UseTabBillDetailCombos { get; set; }
        /// <summary>
        /// 出品部门编码
        /// </summary>
        public String ProducedDepCode { get; set; }
        /// <summary>
        /// 出品部门名称
        /// </summary>
        public String ProducedDepName { get; set; }
        /// <summary>
        /// 打印部门编码
        /// </summary>
        public String PrintDepCode { get; set; }
        /// <summary>
        /// 打印部门名称
        /// </summary>
        public String PrintDepName { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public String Spec { get; set; }
        /// <summary>
        /// 是否临时菜
        /// </summary>
        public DefaultBoolean TempDish { get; set; }
        /// <summary>
        /// 是否有做法0否 1是
        /// </summary>
        public DefaultBoolean SpecialMake { get; set; }
        /// <summary>
        /// 做法列表
        /// </summary>
        public List<UseTabBillDetailSpecialMakeSingle100Dto> UseTabBillDetailSpecialMakes { get; set; }
        /// <summary>
        /// 是否口味或味型 0否 1是
        /// </summary>
        public DefaultBoolean SpecialFlavor { get; set; }
        /// <summary>
        /// 口味列表
        /// </summary>
        public List<UseTabBillDetailSpecialFlavorSingle100Dto> UseTabBillDetailSpecialFlavors { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }
        /// <summary>
        /// 规格编码
        /// </summary>
        public String SpecCode { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        public Nullable<decimal> CostPrice { get; set; }
        /// <summary>
        /// 能否打折
        /// </summary>
        public bool CanDiscount { get; set; }

        /// <summary>
        /// 能否会员折扣
        /// </summary>
        public bool CanMbrDiscount { get; set; }
        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool IsGive { get; set; }
    }
    /// <summary>
    /// 套内单品明细
    /// </summary>
    public class UseTabBillDetailComboSingle100Dto
    {
        /// <summary>
        /// 菜品编码
        /// </summary>
        /// <value></value>
        public String DishCode { get; set; }
        /// <summary>
        /// 套外品类编码
        /// </summary>
        /// <value></value>
        public String ComboCode { get; set; }
        /// <summary>
        /// 套外品类名称
        /// </summary>
        /// <value></value>
        public String ComboName { get; set; }
        /// <summary>
        /// 组合结构类型 1、固定 2、可替换 3、可选可递增 enum ComboStructType
        /// </summary>
        public ComboStructType ComboStructType { get; set; }

        /// <summary>
        ///     此品类数量
        /// </summary>
        public decimal StructNumber { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public String Unit { get; set; }
        /// <summary>
        /// 出品单位编码
        /// </summary>
        /// <value></value>
        public String ProducedDepCode { get; set; }
        /// <summary>
        /// 出品单位名称
        /// </summary>
        /// <value></value>
        public String ProducedDepName { get; set; }
        /// <summary>
        /// 打印机构编码
        /// </summary>
        /// <value></value>
        public String PrintDepCode { get; set; }
        /// <summary>
        /// 打印机构名称
        /// </summary>
        /// <value></value>
        public String PrintDepName { get; set; }

        /// <summary>
        /// Display name of the part dish.
        /// </summary>
        public string DishName { get; set; }
    }
    /// <summary>
    /// 做法明细
    /// </summary>
    public class UseTabBillDetailSpecialMakeSingle100Dto
    {
        /// <summary>
        /// 做法编码
        /// </summary>
        public String MakeCode { get; set; }
        /// <summary>
        /// 做法名称
        /// </summary>
        public String MakeName { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Number { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
    }
    /// <summary>
    /// 口味或味型明细
    /// </summary>
    public class UseTabBillDetailSpecialFlavorSingle100Dto
    {
        /// <summary>
        /// 口味编码
        /// </summary>
        public String FlavorCode { get; set; }
        /// <summary>
        ///口味或味型名称
        /// </summary>
        public String FlavorName { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Number { get; set; }
        /// <summary>
        /// 口味来源 0口味点击 1口味输入
        /// </summary>
        public FlavorSource FlavorSource { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
    }
}
