/*
 * Handles a click on a dish in the quick-add box: when the click's data is an InnerDishViewModel,
 * it adds one unit of that dish to the current fast-food order and saves it. It then refreshes the
 * dish badges, the order list and the first page of the order's dish list. The local function
 * AddTempMenuItem saves the order and fills the shared locals number, isNull and lstMenus. AddData
 * then uses isNull to decide whether to rebind the order list. The method returns true in every
 * case.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : Page
    {
        #region 加菜框中鼠标点击菜品事件  ~bool MouseDown_BoxDish(object dataContext)
        private bool MouseDown_BoxDish(object dataContext)
        {
            //判断是否为InnerDishViewModel类型
            if (!(dataContext is InnerDishViewModel)) return true;
            
            //选中的菜品数据程序集
            var data = (InnerDishViewModel)dataContext;

            //执行方法体
            var number = decimal.Zero; //当前选中的菜品数量
            // Marks that no order existed before this save, so the order list must be rebound to
            // show the new one.
            var isNull = false;
            List<Menus> lstMenus = null;
            void AddTempMenuItem()
            {
                // Adds a quantity of 1; number receives the dish's resulting total in the order.
                var menu = helperMenu.AddDishToTempMenus(this, ViewModel, ViewModel.MenuId, null, data.DishCode, out number, BusinessModel.FastFood, data.OrderItemType, data.SpecCode, null, null, 1, null);
                if (menuService.Save(menu))
                {
                    // Checked before MenuId is overwritten below, or a new order could not be told
                    // apart.
                    if (ViewModel.MenuId == null || ViewModel.MenuId == "")
                    {
                        isNull = true;
                    }
                    ViewModel.MenuId = menu.Id;
                    data.HaveSomeNum = number;
                    SetAngleText(number, "DishsNum" + data.DishCode, false);
                    SetSecondAngle(false, data.SecondCode, ViewModel.Categorys, true);
                    // Re-queries every fast-food order so Carts includes the order just saved.
                    lstMenus = menuService.Query(BusinessModel.FastFood, "");
                    ViewModel.Carts = lstMenus;
                }
            };
            AddTempMenuItem();
            void AddData()
            {
                
                // An existing order keeps the current list binding; a new order rebinds the list
                // sorted by IsHangBill.
                this.lBox_TempMenuBill.ItemsSource = isNull == true ? ViewModel.Carts?.OrderBy(x => x.IsHangBill) : lBox_TempMenuBill.ItemsSource;
                PageIndex.Content = 1;
                // AddData runs only when the carts hold an order with this id, which a failed
                // save of a new order leaves out.
                SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                // Shows only the six newest items; for example, with 9 items only the 6 latest by
                // CreateOn appear.
                this.lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6).ToList();
            };
            if (ViewModel.Carts?.Any(x => x.Id == ViewModel.MenuId) == true) AddData();
            return true;
        }
        #endregion
    }
}
