using System;
using System.Collections.Generic;
using System.ComponentModel;

using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response.Model
{
    /// <summary>
    /// One line of a table bill with its set parts, styles and flavours. It raises PropertyChanged
    /// only for HasRetreatNumber, so a bound view sees the clamped value after each edit.
    /// </summary>
    public class UseTableBillDetailResponseDto:INotifyPropertyChanged
    {
        /// <summary>
        /// 账单号
        /// </summary>
        /// <value></value>
        public string BillNo { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        /// <value></value>
        public string StoreId { get; set; }
        /// <summary>
        /// 明细流水
        /// </summary>
        /// <value></value>
        public string DetailCode { get; set; }
        /// <summary>
        /// 原始菜编码
        /// </summary>
        /// <value></value>
        public string ItemCode { get; set; }
        /// <summary>
        /// 品项名称
        /// </summary>
        /// <value></value>
        public string ItemName { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        /// <value></value>
        public string Unit { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        /// <value></value>
        public decimal Number { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        /// <value></value>
        public decimal Price { get; set; }
        /// <summary>
        /// 金额(不算赠送标志位来算的,要对应UI上看到的每一行的金额)
        /// </summary>
        /// <value></value>
        public decimal TotalFee { get; set; }
        /// <summary>
        /// 点菜客户类型
        /// </summary>
        /// <value></value>
        public CustomerType CustomerType { get; set; }
        /// <summary>
        /// 点菜人类型
        /// </summary>
        /// <value></value>
        public OrderTakerType OrderTakerType { get; set; }
        /// <summary>
        /// 点菜人编码
        /// </summary>
        /// <value></value>
        public string OrderTakerCode { get; set; }
        /// <summary>
        /// 点菜人名称
        /// </summary>
        /// <value></value>
        public string OrderTakerName { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        /// <value></value>
        public DateTime OrderTime { get; set; }
        /// <summary>
        /// 原始菜类型
        /// </summary>
        /// <value></value>
        public DetailType DetailType { get; set; }
        /// <summary>
        /// 套内单品
        /// </summary>
        /// <value></value>
        public List<UseTabBillDetailComboResponseDto> UseTabBillDetailCombos { get; set; }
        /// <summary>
        /// 出品部门编码
        /// </summary>
        /// <value></value>
        public string ProducedDepCode { get; set; }
        /// <summary>
        /// 出品部门名称
        /// </summary>
        /// <value></value>
        public string ProducedDepName { get; set; }
        /// <summary>
        /// 打印部门编码
        /// </summary>
        /// <value></value>
        public string PrintDepCode { get; set; }
        /// <summary>
        /// 打印部门名称
        /// </summary>
        /// <value></value>
        public string PrintDepName { get; set; }
        /// <summary>
        /// 菜品状态
        /// </summary>
        /// <value></value>
        public Status Status { get; set; }
        /// <summary>
        /// 账单明细操作类型 0点菜 1退单
        /// </summary>
        /// <value></value>
        public DetailOperType OperType { get; set; }
        /// <summary>
        /// 班次
        /// </summary>
        /// <value></value>
        public string Shift { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        /// <value></value>
        public string Spec { get; set; }
        /// <summary>
        /// 是否时价
        /// </summary>
        /// <value></value>
        public DefaultBoolean TurnDish { get; set; }
        /// <summary>
        /// 时价菜取价来源账单号
        /// </summary>
        /// <value></value>
        public string TurnDishSourceBillNo { get; set; }
        /// <summary>
        /// 菜品状态 1正常状态 2沽清
        /// </summary>
        /// <value></value>
        public DefaultBoolean DishStatus { get; set; }
        /// <summary>
        /// 是否临时菜
        /// </summary>
        /// <value></value>
        public DefaultBoolean TempDish { get; set; }
        /// <summary>
        /// 是否有做法 0否 1是
        /// </summary>
        /// <value></value>
        public DefaultBoolean SpecialMake { get; set; }
        /// <summary>
        /// 做法列表
        /// </summary>
        /// <value></value>
        public List<UseTabBillDetailSpecialMakeResponseDto> UseTabBillDetailSpecialMakes { get; set; }
        /// <summary>
        /// 是否口味或味型 0否 1是
        /// </summary>
        /// <value></value>
        public DefaultBoolean SpecialFlavor { get; set; }
        /// <summary>
        /// 口味列表
        /// </summary>
        /// <value></value>
        public List<UseTabBillDetailSpecialFlavorResponseDto> UseTabBillDetailSpecialFlavors { get; set; }
        /// <summary>
        /// 打印状态 0全部打印 1反打印 2部分打印 3未打印
        /// </summary>
        /// <value></value>
        public PrintStatus PrintStatus { get; set; }
        /// <summary>
        /// 打印时间
        /// </summary>
        /// <value></value>
        public string PrintDate { get; set; }
        /// <summary>
        /// 结账状态 0未结账 1已结账
        /// </summary>
        /// <value></value>
        public CheckoutStatus CheckoutStatus { get; set; }
        /// <summary>
        /// 结账时间
        /// </summary>
        /// <value></value>
        public string CheckoutDate { get; set; }
        /// <summary>
        /// 操作描述
        /// </summary>
        /// <value></value>
        public string SysDesc { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        /// <value></value>
        public string Remark { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        /// <value></value>
        public DateTime CreateOn { get; set; }
        /// <summary>
        /// 退单时指向退单流水
        /// </summary>
        /// <returns></returns>
        public string RetreatDetailCode { get; set; }
        /// <summary>
        /// 合并台时待合并台单的流水
        /// </summary>
        /// <value></value>
        public string MergeBeforeDetailCode { get; set; }
        /// <summary>
        /// 合并台时待合并台单的账单号
        /// </summary>
        /// <value></value>
        public string MergeBeforeBillNo { get; set; }
        /// <summary>
        /// 规格编码
        /// </summary>
        /// <value></value>
        public string SpecCode { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        /// <value></value>
        public Nullable<decimal> CostPrice { get; set; }
        /// <summary>
        /// POS打印状态
        /// </summary>
        /// <value></value>
        public PrintStatus PosPrintStatus { get; set; }
        /// <summary>
        /// 打印单打印状态
        /// </summary>
        /// <value></value>
        public PrintStatus DevPrintStatus { get; set; }
        /// <summary>
        /// 能否打折
        /// </summary>
        /// <value></value>
        public bool CanDiscount { get; set; }
        /// <summary>
        /// 会员折量卡id
        /// </summary>
        public string CardId { get; set; }


        /// <summary>
        /// 详细信息，做法、套餐、辣度（已经确定好转成正常菜之后，不能作为参考 3.0）
        /// </summary>
        public List<UseTableDetailInfoDto> DetailInfos
        {
            // A new list is built on every read. Adding to the result does not change this line.
            get
            {
                // Order is fixed: set parts first, then styles, then flavours. With no children
                // the list is empty, never null.
                List<UseTableDetailInfoDto> temp = new List<UseTableDetailInfoDto>();

                // A null child list and an empty one are both skipped.
                if (UseTabBillDetailCombos != null && UseTabBillDetailCombos.Count > 0)
                {
                    this.UseTabBillDetailCombos.ForEach(x =>
                    {
                        // Example: Number 2 with StructNumber 3 shows 6. Price and TotalFee are 0
                        // because the set line carries the charge.
                        temp.Add(new UseTableDetailInfoDto()
                        {
                            Name = x.DishName + "(套)",
                            Number = x.Number * x.StructNumber,
                            Price = 0,
                            TotalFee = 0
                        });
                    });
                }
                // Style rows keep their own price and total.
                if (UseTabBillDetailSpecialMakes != null && UseTabBillDetailSpecialMakes.Count > 0)
                {
                    this.UseTabBillDetailSpecialMakes.ForEach(x =>
                    {
                        temp.Add(new UseTableDetailInfoDto()
                        {
                            Name = x.MakeName,
                            Number = x.Number,
                            Price = x.Price,
                            TotalFee = x.TotalFee
                        });
                    });
                }
                // Flavour rows keep their own price and total.
                if (UseTabBillDetailSpecialFlavors != null && UseTabBillDetailSpecialFlavors.Count > 0)
                {
                    this.UseTabBillDetailSpecialFlavors.ForEach(x =>
                    {
                        temp.Add(new UseTableDetailInfoDto()
                        {
                            Name = x.FlavorName,
                            Number = x.Number,
                            Price = x.Price,
                            TotalFee = x.TotalFee
                        });
                    });
                }

                return temp;
            }
        }
        /// <summary>
        /// 可退菜数量
        /// </summary>
        public decimal CanRetreatNumber { get; set; }
        /// <summary>
        /// Backing value, starting at 0. Only the setter below writes it.
        /// </summary>
        decimal hasRetreatNumber = 0;
        /// <summary>
        /// 拟退菜数量
        /// </summary>
        public decimal HasRetreatNumber
        {
            get
            {
                return this.hasRetreatNumber;
            }
            // Clamps to the range 0..CanRetreatNumber. Example: with CanRetreatNumber 3, setting 5
            // stores 3 and setting -1 stores 0. The bound depends on CanRetreatNumber, so set that
            // first.
            set
            {
                if (value > this.CanRetreatNumber)
                {
                    this.hasRetreatNumber = this.CanRetreatNumber;
                }
                else if(value<0)
                {
                    this.hasRetreatNumber = 0;
                }
                else
                {
                    this.hasRetreatNumber = value;
                }

                // Raised even when the stored value is unchanged, so a view shows the clamped
                // number instead of what was typed.
                OnPropertyChanged("HasRetreatNumber");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies nothing. It does nothing when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// Flat display row built by DetailInfos from a set part, style or flavour.
    /// </summary>
    public class UseTableDetailInfoDto
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal Number { get; set; }
        public decimal TotalFee { get; set; }
    }
}
