/*
 * Holds the ordering view data and a static event hub. Menu exposes parameterless static events
 * that screens subscribe to. It also has static methods that raise those events, so one part of
 * the client can ask another to reload tables, dishes, categories, bills, the cart or sold-out
 * data. Menus groups the order lines of one table and derives a page count and a bill title from
 * them. UserTempMenu is one order line whose price properties add its make and flavor add-ons to
 * the dish price, and which raises change notifications for a few properties; SpecialMake,
 * SpecialFlavor and ComboMenu describe those add-ons and combo sub-items.
 */
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SOLRITRA.Client.DtoModel.ViewModel
{
    /// <summary>
    /// 单菜
    /// </summary>
    public class Menu
    {
        /// <summary>
        /// 菜单数据源
        /// </summary>
      static  List<UserTempMenu> Menus = new List<UserTempMenu>();
   
        #region 事件
        //查看分菜单事件通知
         public static event Action SendMessageCart;

        //点击大厅的"桌台",通知拿服务端数据
         public static event Action SendMessageDish;

        //点击大厅的"二级分类",通知拿服务端数据
         public static event Action SendMessageSecond;

        /// <summary>
        /// 点击账单,通知加载账单数据
        /// </summary>
         public static event Action SendmessageBill;

        /// <summary>
        /// 加载桌位图  绑定事件加载数据
        /// </summary>
         public static event Action SendTable;

        /// <summary>
        /// 点击沽清。查询下来数据库所有的菜数据，判断数据是否跟数据库有修改，然后重新加载数据
        /// </summary>
         public static event Action SendmessageSellOut;

        /// <summary>
        /// 换台，点击桌位图，弹出点菜界面
        /// </summary>
         public static event Action SendMessageChangeDish;

     
        #endregion
        #region 方法
        /// <summary>
        /// 加载桌位图  触发事件加载数据
        /// </summary>
        public static void TableLoding()
        {
            // Every raiser checks for subscribers first, because invoking a static event with no
            // handlers attached throws a NullReferenceException. Because the events are static,
            // each subscriber stays reachable until it removes its handler.
            if (SendTable != null)
            {
                // Handlers run synchronously on the caller's thread, in subscription order, before
                // TableLoding returns.
                SendTable();
            }
        }

        /// <summary>
        /// 触发事件加载菜单中的菜
        /// </summary>
        public static void DishLoading()
        {
            // Same check-then-invoke pattern as TableLoding, here raising SendMessageDish; with no
            // subscriber the call does nothing.
            if (SendMessageDish != null)
            {
                SendMessageDish();
            }
        }

        #region 用户菜单

        /// <summary>
        /// 触发事件加载客户菜单
        /// </summary>
        public static void CartLoding()
        {
            // Raises SendMessageCart synchronously; with no subscriber the call does nothing.
            if (SendMessageCart != null)
            {
                SendMessageCart();
            }
        }

        #endregion


        /// <summary>
        /// 加载二级商品分类
        /// </summary>
        public static void SecondLoading()
        {
            // Raises SendMessageSecond synchronously and returns only after all handlers finish.
            if (SendMessageSecond != null)
            {
                SendMessageSecond();
            }
        }


        /// <summary>
        /// 通知加载账单信息
        /// </summary>
        public static void BillLoading()
        {
            // Unlike the other raisers, this one does not wait for its handlers to finish.
            if (SendmessageBill != null)
            {
                // BeginInvoke queues the handler to run asynchronously on a thread-pool thread and
                // returns at once. The callback and state are null and the result is never
                // collected with EndInvoke, so an exception thrown by the handler is not rethrown
                // here.
                SendmessageBill.BeginInvoke(null, null);
            }
        }


        /// <summary>
        ///  加载菜
        /// </summary>
        public static void SendmessageSellOutLoading()
        {
            // Raises SendmessageSellOut synchronously; nothing happens when no handler is
            // attached.
            if (SendmessageSellOut != null)
            {
                SendmessageSellOut();
            }
        }
        #endregion
    }

    /// <summary>
    /// One table's order: its identity, business mode and list of order lines, plus two derived
    /// values that are computed on each read.
    /// </summary>
    public class Menus
    {
        /// <summary>
        /// This is the number of pages needed to show UserTempMenus, not the number of lines. It is
        /// recomputed from the current list on every read.
        /// </summary>
        public int Count
        {
            get
            {
                // Six lines per page by default; the BuffetQuickMeal business mode switches to ten
                // per page.
                int pageSize = 6;
                if (BusinessModel==SOLRITRA.Utils.Enums.BusinessModel.BuffetQuickMeal)
                {
                    pageSize = 10;
                }

                // A null list yields zero pages. An empty list also yields zero, because 0 %
                // pageSize is 0 and 0 / pageSize is 0.
                if (UserTempMenus != null)
                {
                    // Ceiling division: a partial last page adds one. For example, 13 lines at 6
                    // per page give 13 / 6 = 2 with remainder 1, so 3 pages. In BuffetQuickMeal
                    // mode, 13 lines give 1 with remainder 3, so 2 pages. Exactly 12 lines at 6
                    // per page give 2.
                    if (UserTempMenus.Count() % pageSize > 0)
                    {
                        return UserTempMenus.Count() / pageSize + 1;
                    }
                    else
                        return UserTempMenus.Count() / pageSize;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// 是不首次放入餐位菜单
        /// </summary>
        public bool IsFirst { get; set; }
     
       
        /// <summary>
        /// 餐位Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 台位号
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 桌位
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 餐厅编码
        /// </summary>
        public string BrandCode { get; set; }

        /// <summary>
        /// 餐厅模式
        /// </summary>
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 是否挂单
        /// </summary>
        public DefaultBoolean IsHangBill { get; set; }

        /// <summary>
        /// 标题名
        /// </summary>
        public string BillTitle
        {
            // Chooses the heading. The bill is treated as held only when IsHangBill is exactly
            // DefaultBoolean.True; any other value gives 点菜单.
            get
            {
                if (IsHangBill == DefaultBoolean.True)
                {
                    // A held bill shows its table name unless the name is null, empty or the
                    // literal 快餐; in those cases the fixed label 挂单 is used. For example,
                    // TableName A3 gives A3, while 快餐 gives 挂单.
                    if (TableName != null && TableName != "" && TableName != "快餐")
                        return TableName;
                    else
                    return "挂单";
                }
                else
                {
                    //点菜单
                    return "点菜单";
                }
            }
        }

        /// <summary>
        /// 餐位点的菜单
        /// </summary>
        public List<UserTempMenu> UserTempMenus { get; set; }
    }

    /// <summary>
    /// 用户临时菜单
    /// </summary>
    public class UserTempMenu : INotifyPropertyChanged
    {
        /// <summary>
        /// 菜单标识
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 点菜记录号
        /// </summary>
        private string checkId { get; set; }
        /// <summary>
        /// In UserTempMenu, only CheckId, Number, ComboMenu, SpecialMake and SpecialFlavor raise
        /// PropertyChanged. The rest are plain auto-properties, so a bound view does not see their
        /// changes. Each of the five keeps its value in a private auto-property with the same name
        /// in lower camel case.
        /// </summary>
        public string CheckId
        {
            get
            {
               return checkId;
            } 
            set
            {
                checkId = value;
                // Raised on every assignment, even when the new value equals the old one.
                OnPropertyChanged("CheckId");
            }
        }

        /// <summary>
        /// 餐厅密钥
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 餐位Code
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 菜单代码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 二级商品分类Code
        /// </summary>
        public string SecondCode { get; set; }

        /// <summary>
        /// 套餐类型
        /// </summary>
        public  string ComboKindCode { get; set; }

        /// <summary>
        /// 菜单名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 菜名称 （已有，改称订单标题）
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 菜数量
        /// </summary>
        private decimal number { get; set; }
        /// <summary>
        /// Quantity of the dish; TotalFee multiplies Price by it but does not scale the add-on
        /// amounts by it.
        /// </summary>
        public decimal Number {

            get
            {
                return number;
            }
            set
            {
                number = value;
                // Only Number is announced; no PropertyChanged is raised for TotalFee, even though
                // TotalFee depends on Number.
                OnPropertyChanged("Number");
            }
        }


        /// <summary>
        /// 菜价
        /// </summary>
        public decimal Price { get; set; }


        /// <summary>
        /// 每个菜的单价
        /// </summary>
        public decimal ItemSumPrice
        {
            // Unit price of one dish with one of each selected add-on. Each add-on price is added
            // once, and both the add-on Number and the dish Number are ignored.
            get
            {
                decimal sumPrice = Price;
                // A list counts only when its flag is set and the list is not null, so a filled
                // SpecialMake list with IsSpecialMake false adds nothing, and an empty list adds
                // 0. Example: Price 20, with makes priced 2 and 3 and one flavor priced 1, gives
                // 26.
                if (IsSpecialMake && SpecialMake != null)
                {
                    sumPrice = sumPrice + SpecialMake.Sum(x => x.Price);

                }

                if (IsSpecialFlavor && SpecialFlavor != null)
                {
                    sumPrice = sumPrice + SpecialFlavor.Sum(x => x.Price);
                }
              
                return sumPrice;
            }
        }
        /// <summary>
        /// 总的计算，加上菜品的价格和加料价格
        /// </summary>
        public decimal TotalFee { 
        get
        {

                // Line total: dish quantity times price, plus each add-on's own quantity times its
                // price. Example: Number 2 and Price 20 give 40; a make with Number 1 and Price 3
                // adds 3; a flavor with Number 2 and Price 1 adds 2; the total is 45.
                decimal totailPrice = Number * Price;
                // Same guard as ItemSumPrice: both the flag and a non-null list are required. Each
                // add-on's Number is counted as given, whatever the dish Number is.
                if (IsSpecialMake && SpecialMake != null)
                {
                    totailPrice = totailPrice + SpecialMake.Sum(x => x.Number * x.Price);
                }

                if (IsSpecialFlavor && SpecialFlavor != null)
                {
                    totailPrice = totailPrice + SpecialFlavor.Sum(x => x.Number *  x.Price);
                }
                return totailPrice;
        }
        }
        /// <summary>
        /// 菜单品项
        /// </summary>
        public OrderItemType ItemType { get; set; }
       
        /// <summary>
        /// 子菜
        /// </summary>
        private List<ComboMenu> comboMenu { get; set; }
        /// <summary>
        /// Replacing the whole list raises PropertyChanged. Adding to or removing from the existing
        /// list does not, because List&lt;T&gt; raises no notifications of its own.
        /// </summary>
        public List<ComboMenu> ComboMenu
        {
            get
            {
                return comboMenu;
            }
            set
            {
                comboMenu = value;
                OnPropertyChanged("ComboMenu");
            }
        }
        /// <summary>
        /// 生产部门代码
        /// </summary>
        public string ProducedDepCode { get; set; }

        /// <summary>
        /// 生产部门名称
        /// </summary>
        public string ProducedDepName { get; set; }

        /// <summary>
        /// 打印部门代码
        /// </summary>
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 打印部门名称
        /// </summary>
        public string PrintDepName { get; set; }

        /// <summary>
        /// 规格名称
        /// </summary>
        public string SpecName { get; set; }

        /// <summary>
        /// 临时菜
        /// </summary>
        public bool TempDish { get; set; }

        /// <summary>
        /// 是否点了做法
        /// </summary>
        public bool IsSpecialMake { get; set; }

        /// <summary>
        /// 特殊做法
        /// </summary>
        private List<SpecialMake> specialMake { get; set; }
        /// <summary>
        /// Read by ItemSumPrice and TotalFee only while IsSpecialMake is true. As with ComboMenu,
        /// only assigning a new list is announced.
        /// </summary>
        public List<SpecialMake> SpecialMake
        {
            get
            {
                return specialMake;
            }
            set
            {
                specialMake = value;
                OnPropertyChanged("SpecialMake");
            }
        }
        /// <summary>
        /// 是否点了加料
        /// </summary>
        public bool IsSpecialFlavor { get; set; }

        /// <summary>
        /// 特殊口味
        /// </summary>
        private List<SpecialFlavor> specialFlavor { get; set; }
        /// <summary>
        /// Read by ItemSumPrice and TotalFee only while IsSpecialFlavor is true. Changing
        /// IsSpecialFlavor itself raises no notification.
        /// </summary>
        public List<SpecialFlavor> SpecialFlavor
        {
            get
            {
                return specialFlavor;
            }
            set
            {
                specialFlavor = value;
                OnPropertyChanged("SpecialFlavor");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateOn { get; set; }

        /// <summary>
        /// 餐厅菜品的每一项的类型
        /// </summary>
        public SOLRITRA.Utils.Enums.ItemType SpecialType { get; set; }

        /// <summary>
        /// 餐厅菜品的规格Code(保证订单的一致性)
        /// </summary>
        public string SpecCode { get; set; }

        /// <summary>
        /// 餐厅菜品的成本价
        /// </summary>
        public decimal? CostPrice { get; set; }

        /// <summary>
        ///  可否打折,不可参与现有单品/套餐折扣计算
        /// </summary>
        public SOLRITRA.Utils.DefaultBoolean CanDiscount { get; set; }

        /// <summary>
        /// 可否享受会员折扣，不可参与会员折扣计算
        /// </summary>
        public SOLRITRA.Utils.DefaultBoolean CanMbrDiscount { get; set; }

        /// <summary>
        /// 是否属于赠送品项
        /// </summary>
        public bool IsGive { get; set; }

        /// <summary>
        /// 监控列表发生变化
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Each setter passes its property name as a
        /// literal string, so renaming a property also means updating that string.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///  拷贝副本
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy. The clone shares the ComboMenu, SpecialMake
            // and SpecialFlavor list instances with the original, so editing a list through one
            // object shows up in the other. The PropertyChanged delegate is copied too, so the
            // clone notifies the same handlers. The result is typed object and must be cast.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 单菜品做法
    /// </summary>
    public class SpecialMake
    {
        /// <summary>
        /// 做法Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 做法名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 做法价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Number { get; set; }

        /// <summary>
        /// 餐厅做法的类型
        /// </summary>
        public SOLRITRA.Utils.Enums.ItemType SpecialType { get; set; }

        /// <summary>
        /// 做法的成本价
        /// </summary>
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 拷贝副本
        /// </summary>
        public object Clone()
        {
            // Shallow copy. Every member is a string, decimal, nullable decimal or enum, so the
            // copy's fields can be changed without affecting the original.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 特殊口味
    /// </summary>
    public class SpecialFlavor
    {
        /// <summary>
        /// 口味Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 口味名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 口味价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Number { get; set; }

        /// <summary>
        /// 口味分类
        /// </summary>
        public SOLRITRA.Utils.Enums.FlavorSource FlavorType { get; set; }

        /// <summary>
        /// 口味的成本价
        /// </summary>
        public decimal? CostPrice { get; set; }
    }

    /// <summary>
    /// 菜单数子菜
    /// </summary>
    public class ComboMenu
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 餐厅菜品代码
        /// </summary>
        public string DishCode { get; set; }

        /// <summary>
        /// 子菜菜品代码
        /// </summary>
        public string ComboCode { get; set; }

        /// <summary>
        /// 子菜品名称
        /// </summary>
        public string ComboName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Number { get; set; }

        /// <summary>
        /// 子菜分类
        /// </summary>
        public ComboStructType ComboStructType { get; set; }

        /// <summary>
        /// 组合数量(归属结构子菜品数量)
        /// </summary>
        public decimal StructNumber { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }


        /// <summary>
        /// 厨打部门Code
        /// </summary>
        public string ProducedDepCode { get; set; }

        /// <summary>
        /// 厨打部门Name
        /// </summary>
        public string ProducedDepName { get; set; }

        /// <summary>
        /// 打印部门代码
        /// </summary>
        public string PrintDepCode { get; set; }

        /// <summary>
        /// 打印部门名称
        /// </summary>
        public string PrintDepName { get; set; }

        /// <summary>
        /// 菜名
        /// </summary>
        public string DishName { get; set; }
    }
}
