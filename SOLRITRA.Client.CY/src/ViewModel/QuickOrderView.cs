using SOLRITRA.Client.DtoModel.ViewModel;

namespace SOLRITRA.Client.CY.ViewModel
{
    /// <summary>
    /// 点菜防重试图Model
    /// </summary>
    public class QuickOrderView
    {
        /// <summary>
        /// ListBoxItem显示
        /// </summary>
        public string ViewName 
        { 
            get
            {
            return DishCode +"-"+DishName;
            }

            set 
            {
                value = DishName;
            } 
        }
        /// <summary>
        /// 菜品编码
        /// </summary>
        public string DishCode { get; set; }
        /// <summary>
        /// 菜品名称
        /// </summary>
        public string DishName { get; set; }
        /// <summary>
        /// 菜品缩写
        /// </summary>
        public string SpellCode { get; set; }
        /// <summary>
        /// 规格属性编码
        /// </summary>
        public string SpecCode { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string SpecName { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get; set; }
        /// <summary>
        /// 点菜类型：组合、套餐、菜单、菜品
        /// </summary>
        public OrderItemType OrderItemType { get; set; }
        /// <summary>
        /// 第二特性
        /// </summary>
        public string SecondCode { get; set; }

        public QuickOrderView()
        {
        }
    }
}
