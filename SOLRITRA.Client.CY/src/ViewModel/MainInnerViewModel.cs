/*
 * Holds the state of the main ordering screen: display mode flags, the current table, the cart
 * list and selected cart line, the category tree, and the dish lists shown for ordering. Most
 * setters raise PropertyChanged with their own name, but TableCode, BrandCode, SecondKindsCode,
 * Categorys and TempInnerDishViewModels do not. FristUserTempMenuId is derived from Carts and
 * MenuId on each read and raises no event of its own. SetHaveSomeNum writes an ordered count onto
 * one loaded dish, whose own setter then notifies the view.
 */
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class MainInnerViewModel : INotifyPropertyChanged
    {
        /// <summary>是否是图片面板切换
        /// </summary>
        private DefaultBoolean isImageModel { get; set; }
        public DefaultBoolean IsImageModel
        {
            get { return isImageModel; }
            set { isImageModel = value; OnPropertyChanged("IsImageModel"); }
        }

        private bool isQuickOrder { get; set; }
        /// <summary>是否是快速点菜
        /// </summary>
        public bool IsQuickOrder
        {
            get { return isQuickOrder; }
            set { isQuickOrder = value; OnPropertyChanged("IsQuickOrder"); }
        }

        private bool isTableCallBill { get; set; }
        /// <summary>是否是呼叫中心的下单
        /// </summary>
        public bool IsTableCallBill
        {
            get { return isTableCallBill; }
            set { isTableCallBill = value; OnPropertyChanged("IsTableCallBill"); }
        }

        private DefaultBoolean cartHasHangBill { get; set; }
        /// <summary>购物车是否有挂账的菜品
        /// </summary>
        public DefaultBoolean CartHasHangBill
        {
            get { return cartHasHangBill; }
            set { cartHasHangBill = value; OnPropertyChanged("CartHasHangBill"); }
        }

        private string menuId { get; set; }
        /// <summary>当前购物车（Menus）的Id
        /// </summary>
        public string MenuId
        {
            get { return menuId; }
            set { menuId = value; OnPropertyChanged("MenuId"); }
        }

        /// <summary>从菜品Id里面获取得到第一个userMenuTempId;
        /// </summary>
        public string FristUserTempMenuId
        {
            get
            {
                // Finds the cart whose Id equals MenuId (the first one if several match) and
                // requires it to have at least one UserTempMenu. Otherwise the result is the empty
                // string, never null. The same lookup is repeated for each step of the test.
                if (Carts != null && Carts.Where(x => x.Id == MenuId) != null && Carts.Where(x => x.Id == MenuId).FirstOrDefault() != null && Carts.Where(x => x.Id == MenuId).First().UserTempMenus != null && Carts.Where(x => x.Id == MenuId).First().UserTempMenus.Count > 0)
                {
                    // The newest entry by CreateOn wins. OrderByDescending is stable, so on equal
                    // CreateOn values the entry earlier in the list is returned.
                    return Carts.Where(x => x.Id == MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).First().Id;
                }
                return "";
            }
        }

        /// <summary>餐台号
        /// </summary>
        public string TableCode { get; set; }

        private string tableName { get; set; }
        /// <summary>餐台名称
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; OnPropertyChanged("TableName"); }
        }

        private string dateStart { get; set; }
        /// <summary>开台日期
        /// </summary>
        public string DateStart
        {
            get { return dateStart; }
            set { dateStart = value; OnPropertyChanged("DateStart"); }
        }

        private int manNumber { get; set; }
        /// <summary>主人数
        /// </summary>
        public int ManNumber
        {
            get { return manNumber; }
            set { manNumber = value; OnPropertyChanged("ManNumber"); }
        }

        public string BrandCode { get; set; }

        public string SecondKindsCode { get; set; }
        private List<Menus> carts { get; set; }
        /// <summary>购物车
        /// </summary>
        public List<Menus> Carts
        {
            get { return carts; }
            // Replacing the list raises "Carts", but adding to or removing from the same List
            // raises nothing, so views see item changes only after the list is reassigned.
            set { carts = value; OnPropertyChanged("Carts"); }
        }

        private UserTempMenu selectedItem { get; set; }
        /// <summary>选中的Item
        /// </summary>
        public UserTempMenu SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; OnPropertyChanged("SelectedItem"); }
        }

        /// <summary>菜品大类
        /// </summary>
        public List<CategoryViewModel> Categorys { get; set; }


        private List<InnerDishViewModel> innerDishViewModels { get; set; }
        public List<InnerDishViewModel> InnerDishViewModels
        {
            get { return innerDishViewModels; }
            // Replacing the list notifies; changes to HaveSomeNum or Surplus on its items notify
            // through each item instead.
            set { innerDishViewModels = value; OnPropertyChanged("InnerDishViewModels"); }
        }

        private List<QuickOrderView> quickOrderViews { get; set; }
        public List<QuickOrderView> QuickOrderViews
        {
            get { return quickOrderViews; }
            set { quickOrderViews = value; OnPropertyChanged("QuickOrderViews"); }
        }

        /// <summary>
        /// Plain property: assigning it raises no event.
        /// </summary>
        public List<InnerDishViewModel> TempInnerDishViewModels { get; set; }

        /// <summary>
        /// Sets the ordered count on the dish of this type and code; a dish that is not in the
        /// loaded dish list is left alone.
        /// </summary>
        public void SetHaveSomeNum(OrderItemType orderItemType, string dishCode, decimal number)
        {
            // Requires InnerDishViewModels to be set, since Where on a null list throws. Matches
            // on both type and code, so the same code under another OrderItemType is left alone,
            // and only the first match is updated.
            var dish = InnerDishViewModels.Where(x => x.OrderItemType == orderItemType).Where(x => x.DishCode == dishCode).FirstOrDefault();
            if (dish != null)
                dish.HaveSomeNum = number;
        }

        #region 属性相关

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        /// <summary>
        /// Shallow copy: Carts, Categorys and the dish lists are shared with the original. The
        /// clone keeps the original's PropertyChanged subscribers, because the event's delegate
        /// field is copied.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
