/*
 * Handles the buttons on each fast-food cart line: plus and minus change the line's count, expand
 * and retract show or hide the line's key panel, and make and taste open dialogs for special
 * requests. Each handler climbs from the clicked button through fixed parent layers to the
 * CartDishControls and reads its bound UserTempMenu. The count and dialog handlers reload the menu
 * from menuService by ViewModel.MenuId and change or replace the line. After a successful save or
 * dialog they refresh the category badges, the item badges, the ViewModel counts and the
 * collection summary. The cart list shows six lines per page, newest CreateOn first, and PageIndex
 * holds the current page number.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using SOLRITRA.Client.CY.Views;


namespace SOLRITRA.Client.CY.Pages
{
    public partial class MainCartDish : Page
    {
        //购物车中的菜品选择数加一操作（+按钮）
        private void CartAddDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            var _thisbutton = (System.Windows.Controls.Button)sender;
            // The cast chain must match the cart line layout exactly (button, three nested
            // StackPanels, CartDishControls); if the template changes, a cast here throws.
            var UserContralDish = (CartDishControls)((StackPanel)((StackPanel)((StackPanel)_thisbutton.Parent).Parent).Parent).Parent; //根据按钮中的stackpanel控件找到父控件cartDishcontral
            var data = UserContralDish.DataContext as UserTempMenu;  //cartDishcontral绑定的数据源
            // The left-hand category list is passed to SetSecondAngle so its badge counts can be
            // updated after the save.
            var classitem = lBox_SecondKinds.DataContext as List<CategoryViewModel>; //事件传过来的数据源转化为classitem
            Menus menu = new Menus();
            // The menu is read fresh from the store, so the count change is made on the stored
            // lines rather than on the bound object.
            menu = menuService.Query(ViewModel.MenuId);   //通过menuId查找menus
            List<UserTempMenu> usertempMenusolds = new List<UserTempMenu>();
            if (menu != null)
            {
                usertempMenusolds = menu.UserTempMenus;
                // The line is found by Id, removed, changed and appended again on the Add below,
                // so the saved list holds it once, now as its last entry; this relies on the line
                // still being stored under data.Id.
                var tempMenu = usertempMenusolds.Where(x => x.Id == data.Id).FirstOrDefault();
                usertempMenusolds = usertempMenusolds.Where(x => x.Id != tempMenu.Id).ToList();
                //特殊操作
                if (tempMenu.IsSpecialMake)
                {
                    // Every special make and flavor entry rises with the line count: a line at 2
                    // with a make entry at 2 becomes 3 and 3.
                    tempMenu.SpecialMake.ForEach(x => x.Number += 1);
                }
                if (tempMenu.IsSpecialFlavor)
                {
                    tempMenu.SpecialFlavor.ForEach(x => x.Number += 1);

                }

                tempMenu.Number += 1;

                usertempMenusolds.Add(tempMenu);
                menu.UserTempMenus = usertempMenusolds;

                //暂时保存menu信息
                if (menuService.Save(menu))
                {
                    // The bound object is raised only after the save succeeds, so a failed save
                    // leaves the displayed count unchanged.
                    data.Number += 1;
                    //控制显示购物车左侧二级分类中的点菜数量
                    bool ct = data.ItemType == OrderItemType.Combo ? true : false;
                    string cCode = data.ItemType == OrderItemType.Combo ? data.ComboKindCode : data.SecondCode;
                    SetSecondAngle(ct, cCode, classitem, true);

                    //给购物车中每个菜品项的已下单数量试赋值                  
                    decimal hsNum = 0;
                    // Multi-spec dishes are totalled only against other multi-spec lines, so a
                    // multi-spec dish and a plain dish with the same code keep separate
                    // counters. Example: two lines with the same ItemCode and Numbers 2
                    // and 1 give a total of 3.
                    if (data.ItemType == OrderItemType.MultSpecDish)
                        hsNum = usertempMenusolds.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);
                    else
                    {
                        hsNum = usertempMenusolds.Where(x => x.ItemType == data.ItemType).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);
                    }
                    // Combo badges are named ComboNum plus item code and dishes DishsNum plus item
                    // code; temporary dishes get neither a badge nor a ViewModel count update.
                    if (data.ItemType == OrderItemType.Combo)
                    {
                        SetAngleText(hsNum, "ComboNum" + data.ItemCode, false);
                        ViewModel.SetHaveSomeNum(data.ItemType, data.ItemCode, hsNum);
                    }
                    else if (!data.TempDish)
                    {
                        SetAngleText(hsNum, "DishsNum" + data.ItemCode, false);
                        ViewModel.SetHaveSomeNum(data.ItemType, data.ItemCode, hsNum);
                    }
                    // The collection summary is rebuilt from the list that was just saved.
                    SetCollectionContent(menu.UserTempMenus);

                }
            }
        }

        //购物车中的菜品选择数减一操作（-按钮）
        private void CartSubtractDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            var _thisbutton = (System.Windows.Controls.Button)sender;
            var UserContralDish = (CartDishControls)((StackPanel)((StackPanel)((StackPanel)_thisbutton.Parent).Parent).Parent).Parent; //根据按钮中的stackpanel控件找到父控件cartDishcontral
            var data = UserContralDish.DataContext as UserTempMenu;  //cartDishcontral绑定的数据源
            List<Menus> carts = new List<Menus>();
            Menus menu = new Menus();
            menu = menuService.Query(ViewModel.MenuId);   //通过menuId查找menus
            List<UserTempMenu> usertempMenus = new List<UserTempMenu>();
            if (menu != null)
            {
                usertempMenus = menu.UserTempMenus;
                var tempMenu1 = usertempMenus.Where(x => x.Id == data.Id).FirstOrDefault();
                // The line is removed by data.Id and, unless its count reaches zero, the bound
                // object itself is stored in its place.
                usertempMenus = usertempMenus.Where(x => x.Id != data.Id).ToList();

                //特殊操作
                if (data.IsSpecialMake)
                {
                    // Special entries fall with the line count, mirroring the plus button.
                    data.SpecialMake.ForEach(x => x.Number -= 1);
                }
                if (data.IsSpecialFlavor)
                {
                    data.SpecialFlavor.ForEach(x => x.Number -= 1);

                }

                data.Number -= 1;
                // A line that reaches zero is left out, so saving deletes it from the cart.
                if (data.Number != 0)
                    usertempMenus.Add(data);
                menu.UserTempMenus = usertempMenus;

                //暂时保存menu信息
                if (menuService.Save(menu))
                {
                    //第二层分类中的点菜数量数字呢的显示             
                    bool ctt = data.ItemType == OrderItemType.Combo ? true : false;
                    string cCode = data.ItemType == OrderItemType.Combo ? data.ComboKindCode : data.SecondCode;
                    // Category badges here are updated through ViewModel.Categorys, with false
                    // marking the decrease.
                    SetSecondAngle(ctt, cCode, ViewModel.Categorys, false);

                    //给购物车中每个菜品项的已下单数目进行赋值
                    decimal hsNum = 0;
                    if (data.ItemType == OrderItemType.MultSpecDish)
                        hsNum = usertempMenus.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);
                    else
                    {
                        hsNum = usertempMenus.Where(x => x.ItemType == data.ItemType).Where(x => x.ItemCode == data.ItemCode).Sum(x => x.Number);
                    }
                    if (data.ItemType == OrderItemType.Combo)
                    {
                        SetAngleText(hsNum, "ComboNum" + data.ItemCode, false);
                        ViewModel.SetHaveSomeNum(data.ItemType, data.ItemCode, hsNum);
                    }
                    else if (!data.TempDish)
                    {
                        SetAngleText(hsNum, "DishsNum" + data.ItemCode, false);
                        ViewModel.SetHaveSomeNum(data.ItemType, data.ItemCode, hsNum);
                    }

                    // The list is rebuilt only when a line disappears, because the visible page
                    // has then lost an entry.
                    if (data.Number == 0)
                    {
                        //reload

                        carts = menuService.Query(BusinessModel.FastFood, "");
                        ViewModel.Carts = carts;
                        // Pages hold six lines; for example, with seven lines and page 2 showing
                        // the seventh, removing it leaves six, Skip(6) returns nothing, so
                        // PageIndex goes back to 1 and the first six are shown. PageIndex.Content
                        // must hold a number for Convert.ToInt32.
                        if (carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * 6).Take(6).Count() == 0)
                        {
                            PageIndex.Content = 1;
                            lBox_CartDish.ItemsSource = carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                        }
                        else
                            lBox_CartDish.ItemsSource = carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((Convert.ToInt32(PageIndex.Content) - 1) * 6).Take(6);

                    }
                    SetCollectionContent(menu.UserTempMenus);

                }

            }
        }


        //下菜按键
        private void CartDownAnDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            var _this = sender as System.Windows.Controls.Button;

            SOLRITRA.Client.CY.UserControls.CartDishControls u = (CartDishControls)((StackPanel)((StackPanel)((StackPanel)((Button)sender).Parent).Parent).Parent).Parent;
            WrapPanel stackPanelKeys = u.FindName("wrapPanelKeys") as WrapPanel;
            TextBlock _ss = u.FindName("special") as TextBlock;
            var content = _this.DataContext;
            DependencyObject parent = VisualTreeHelper.GetParent(_this);
            // The expand and collapse buttons share one parent, expand at child index 0 and
            // collapse at index 1; these two handlers swap which one is visible.
            Button collapseButton = VisualTreeHelper.GetChild(parent, 1) as Button;
            _this.Visibility = System.Windows.Visibility.Hidden;
            collapseButton.Visibility = System.Windows.Visibility.Visible;
            stackPanelKeys.Visibility = System.Windows.Visibility.Visible;
            // NaN makes the key panel size to its content; the retract handler sets the height to
            // 0 to fold it away.
            stackPanelKeys.Height = double.NaN;
        }

        //缩菜按键
        private void CartUpRetractDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            var _this = sender as System.Windows.Controls.Button;
            SOLRITRA.Client.CY.UserControls.CartDishControls u = (CartDishControls)((StackPanel)((StackPanel)((StackPanel)((Button)sender).Parent).Parent).Parent).Parent;
            WrapPanel stackPanelKeys = u.FindName("wrapPanelKeys") as WrapPanel;
            TextBlock _ss = u.FindName("special") as TextBlock;
            var content = _this.DataContext;
            DependencyObject parent = VisualTreeHelper.GetParent(_this);
            Button expandButton = VisualTreeHelper.GetChild(parent, 0) as Button;
            _this.Visibility = System.Windows.Visibility.Hidden;
            expandButton.Visibility = System.Windows.Visibility.Visible;
            stackPanelKeys.Visibility = System.Windows.Visibility.Hidden;
            stackPanelKeys.Height = 0;
        }




        /// <summary>
        /// 制作
        /// </summary>
        private void BtnMake_UserContralClick(object sender, RoutedEventArgs e)
        {
            var _this = sender as System.Windows.Controls.Button;
            // Make and taste buttons sit in the key panel, so their path up is WrapPanel, Border,
            // StackPanel, then CartDishControls.
            var UserContralDish = (CartDishControls)((StackPanel)((Border)((WrapPanel)_this.Parent).Parent).Parent).Parent;
            UserTempMenu tempMenu = UserContralDish.DataContext as UserTempMenu;

            // Combos offer no special make; a toast shows for 500 and no dialog opens.
            if (tempMenu.ItemType == OrderItemType.Combo)
            {
                DialogUtil.Toast(_parentWin, "此菜品暂无特殊制作", 500, false);
                return;
            }
            // The dialog works on the stored menu and the line's Id rather than on the bound
            // object.
            var make = new Views.MakeWindow(ViewModel.MenuId, false, tempMenu.Id, null);
            make.BusinessModel = BusinessModel.FastFood;
            make.ParentWindow = _parentWin;
            // When IsShow is false, no dialog is shown and nothing changes.
            if (make.IsShow)
            {
                var dialog = make.ShowDialog(_parentWin);
                // ShowDialog returns a nullable bool, and only true leads to a refresh.
                if (dialog.Value == true)
                {
                    var carts1 = menuService.Query(ViewModel.MenuId);
                    // The dialog reports the line's id after its change in TempMenuDishId, so the
                    // bound object and the control's DataContext are pointed at that stored line.
                    tempMenu.Id = make.TempMenuDishId;
                    SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                    UserContralDish.DataContext = carts1.UserTempMenus.Where(x => x.Id == make.TempMenuDishId).First();
                    // The list is rebuilt from freshly loaded carts and goes back to the first
                    // page of the six newest lines.
                    PageIndex.Content = 1;
                    var carts = menuService.Query(BusinessModel.FastFood, "");
                    ViewModel.Carts = carts;
                    lBox_CartDish.ItemsSource = carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                    // The summary is rebuilt again from the lines as stored after the dialog.
                    SetCollectionContent(carts1.UserTempMenus);
                }

            }
        }

        /// <summary>
        /// 口味
        /// </summary>
        private void BtnTaste_UserContralClick(object sender, RoutedEventArgs e)
        {
            var _this = sender as System.Windows.Controls.Button;

            var UserContralDish = (CartDishControls)((StackPanel)((Border)((WrapPanel)_this.Parent).Parent).Parent).Parent;
            UserTempMenu tempMenu = UserContralDish.DataContext as UserTempMenu;


            // Combos have no flavor choices, so a toast is shown and the handler returns.
            if (tempMenu.ItemType == OrderItemType.Combo)
            {
                DialogUtil.Toast(_parentWin, "此菜品暂无口味", 500, false);
                return;
            }

            var flavorWindow = new FlavorWindow(ViewModel.MenuId, tempMenu.Id);
            flavorWindow.ParentWindow = _parentWin;
            // isShow decides whether the flavor dialog opens at all.
            if (flavorWindow.isShow)
            {
                var dialog = flavorWindow.ShowDialog(_parentWin);
                if (dialog.Value == true)
                {
                    var ss = menuService.Query(ViewModel.MenuId);
                    // menuDishId gives the line's id after the flavor change, and the control is
                    // rebound to that stored line.
                    tempMenu.Id = flavorWindow.menuDishId;
                    UserContralDish.DataContext = ss.UserTempMenus.Where(x => x.Id == flavorWindow.menuDishId).First();
                    SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                    // As with the make button, the list goes back to page 1 with the six newest
                    // lines from freshly loaded carts.
                    PageIndex.Content = 1;
                    var carts = menuService.Query(BusinessModel.FastFood, "");
                    ViewModel.Carts = carts;
                    lBox_CartDish.ItemsSource = carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                    SetCollectionContent(ss.UserTempMenus);
                }
            }
        }
    }
}
