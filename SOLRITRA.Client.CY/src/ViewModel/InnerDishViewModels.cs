/*
 * A smaller dish record with code, name, price, image, unit, sell-out flag, spec code and item
 * type. None of its setters raise PropertyChanged, so values set after binding are not pushed to a
 * view. Clone returns a shallow copy.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Utils;
using System.ComponentModel;


namespace SOLRITRA.Client.CY.ViewModel
{
    public class InnerDishViewModels : INotifyPropertyChanged
    {
        /// <summary>菜品编码
        /// </summary>
        public string DishCode { get; set; }
        /// <summary>菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>菜品图片URL
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>是否可以沽清
        /// </summary>
        public DefaultBoolean IsAllowedSellOut { get; set; }
        /// <summary>规格代码
        /// </summary>
        public string SpecCode { get; set; }

        /// <summary>菜品类型(0:单菜,1:套餐,2:加料,3:多规格菜)
        /// </summary>
        public OrderItemType OrderItemType { get; set; }
        #region 属性相关

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        /// <summary>
        /// Shallow copy that also keeps the original's PropertyChanged subscribers, since the
        /// event's delegate field is copied with the rest.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
