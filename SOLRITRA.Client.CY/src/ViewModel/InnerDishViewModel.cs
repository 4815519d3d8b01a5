/*
 * Describes one dish, or one spec of a dish, shown in the ordering panel: codes, names, price,
 * image, unit, stock, sale counts, department codes and discount flags. Only Surplus and
 * HaveSomeNum raise PropertyChanged, so only stock and the ordered count update live in a bound
 * view. The other properties are read when the item is bound. OnPropertyChanged is private, so
 * outside code triggers updates only by setting those two properties, as
 * MainInnerViewModel.SetHaveSomeNum does with HaveSomeNum.
 */
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Imaging;


namespace SOLRITRA.Client.CY.ViewModel
{
    public class InnerDishViewModel : INotifyPropertyChanged
    {
        /// <summary>菜品编码
        /// </summary>
        public string DishCode { get; set; }
        /// <summary>菜品名称
        /// </summary>
        public string DishName { get; set; }

        public string SpellCode { get; set; }

        public string SecondCode { get; set; }

        public int SecondSortNumber { get; set; }

        /// <summary>套餐类型(1，时价套餐，2，固定价格套餐，为空则代表非套餐)
        /// </summary>
        public string ComboKindsCode { get; set; }
        /// <summary>价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>菜品图片URL
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// Holds the loaded image, kept alongside ImageUrl; nothing here keeps the two in step.
        /// </summary>
        public BitmapImage Bitmap { get; set; }
        /// <summary>单位编号
        /// </summary>
        public string UnitCode { get; set; }
        /// <summary>单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>库存量
        /// </summary>
        private decimal surplus { get; set; }

        /// <summary>
        /// Raises "Surplus" on every set, even when the value is the same.
        /// </summary>
        public decimal Surplus
        {
            get { return surplus; }
            set { surplus = value; OnPropertyChanged("Surplus"); }
        }

        public decimal SellNum { get; set; }
        public decimal SellOutNum { get; set; }
        /// <summary>是否可以沽清
        /// </summary>
        public DefaultBoolean IsAllowedSellOut { get; set; }
        /// <summary>菜品类型(0:单菜,1:套餐,2:加料,3:多规格菜)
        /// </summary>
        public OrderItemType OrderItemType { get; set; }

        private decimal haveSomeNum { get; set; }
        /// <summary>已点" + Num + "份
        /// </summary>
        public decimal HaveSomeNum
        {
            get { return haveSomeNum; }
            // Raises "HaveSomeNum" on every set, so a view can show the ordered count as soon as
            // it is written.
            set { haveSomeNum = value; OnPropertyChanged("HaveSomeNum"); }
        }

        /// <summary>规格代码
        /// </summary>
        public string SpecCode { get; set; }
        /// <summary>规格名称
        /// </summary>
        public string SpecName { get; set; }
        /// <summary>条形码
        /// </summary>
        public string BarCode { get; set; }
        /// <summary>排序数字
        /// </summary>
        public int? SortNumber { get; set; }

        /// <summary>多个规格菜品点菜的情况下缓存菜品数据
        /// </summary>
        public List<DishSpecSingleDto> MultSpec { get; set; }

        /// <summary>所属门店Id
        /// </summary>
        public string StoreId { get; set; }
        /// <summary>出品部门代码
        /// </summary>
        public string ProDepCode { get; set; }
        /// <summary>出品部门名称
        /// </summary>
        public string ProDepName { get; set; }
        /// <summary>打印部门代码
        /// </summary>
        public string PrtDepCode { get; set; }
        /// <summary>打印部门名称
        /// </summary>
        public string PrtDepName { get; set; }
        /// <summary>有并单操作时所必须的信息，单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>有并单操作时所必须的信息，单位
        /// </summary>
        public string UnitTitle { get; set; }
        /// <summary>该菜品是否允打折
        /// </summary>
        public DefaultBoolean AllowDiscount { get; set; }
        /// <summary>成本价
        /// </summary>
        public decimal CostPrice { get; set; }
        /// <summary>是否允许会员优惠
        /// </summary>
        public DefaultBoolean AllowMbrDiscount { get; set; }

        #region 属性相关

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Private, so only this class's setters raise events. The name passed must match the
        /// property name exactly for bindings to refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        /// <summary>
        /// Shallow copy: the clone shares Bitmap and the MultSpec list with the original, while
        /// values such as Surplus and HaveSomeNum are copied. It also keeps the original's
        /// PropertyChanged subscribers, since the event's delegate field is copied with the rest.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
