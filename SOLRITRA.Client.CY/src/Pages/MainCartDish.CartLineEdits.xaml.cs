/*
 * Handles the delete, quantity and pack buttons on each line of the cart list. Each handler climbs
 * from the clicked button to its CartDishControls and takes the cart line from that control's
 * DataContext. The change is written through menuService or a dialog, then the shared view model
 * is brought in line with it: category summaries, dish badges and the list page. ViewModel.MenuId
 * picks the current cart and PageIndex.Content holds the 1-based page number. Every path that
 * changes the cart ends by passing the updated line list to SetCollectionContent.
 */
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Extension;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.CY.ViewModel;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : System.Windows.Controls.Page
    {
        #region 点击菜品
        /// <summary>
        /// Removes the clicked line from the stored menu, saves it, and then adjusts the category
        /// counts, the dish badge and the visible page by the removed line's Number.
        /// </summary>
        private void BtnDelDish_UserContralClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button btnNew = sender as System.Windows.Controls.Button;
            // Assumes the button sits in a WrapPanel inside a Border inside a StackPanel inside
            // the CartDishControls whose DataContext is the cart line.
            CartDishControls parentTo = btnNew.Parent.As<WrapPanel>().Parent.As<Border>().Parent.As<StackPanel>().Parent.As<CartDishControls>();
            UserTempMenu curUserTempMenu = parentTo.DataContext as UserTempMenu;//删除的点菜
            List<UserTempMenu> userTempMenu = new List<UserTempMenu>();//总集合
            UserTempMenu delTempMenu = new UserTempMenu();//被删除的菜品
            // When no menu is stored for MenuId, the list stays empty, the match below finds
            // nothing and the handler changes nothing.
            Menus viewMenus = menuService.Query(ViewModel.MenuId);
            if (viewMenus != null)
                userTempMenu = viewMenus.UserTempMenus;
            var collection = userTempMenu.Where(x => x.Id == curUserTempMenu.Id);
            if (collection != null && collection.Count() > 0)
            {
                delTempMenu = collection.FirstOrDefault();
                // Keeps every line whose Id differs from the deleted one, and this list replaces
                // the menu's lines before saving.
                userTempMenu = userTempMenu.Where(x => x.Id != delTempMenu.Id).ToList();
                viewMenus.UserTempMenus = userTempMenu;
                // Counts and list are only touched when the save reports success, so a failed save
                // leaves the screen as it was.
                if (menuService.Save(viewMenus))
                {
                    // Reloads the carts so that the paging below reads the saved state without the
                    // deleted line.
                    List<Menus> sourcelist = menuService.Query(BusinessModel.FastFood, "");
                    ViewModel.Carts = sourcelist;
                    decimal childnum = 0;
                    if (curUserTempMenu.ItemType == OrderItemType.MultSpecDish)
                    {
                        // A multi-spec line counts only against other multi-spec lines with the
                        // same ItemCode. All other types total every remaining line of their type
                        // with that ItemCode. The sum runs over the list after
                        // removal, so it gives the new badge value and is 0 when no line with the
                        // code remains.
                        childnum = userTempMenu.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == curUserTempMenu.ItemCode).Sum(x => x.Number);
                    }
                    else
                    {
                        childnum = userTempMenu.Where(x => x.ItemType == curUserTempMenu.ItemType).Where(x => x.ItemCode == curUserTempMenu.ItemCode).Sum(x => x.Number);
                    }
                    bool combo = curUserTempMenu.ItemType == OrderItemType.Combo ? true : false;
                    // Combo lines are counted under their ComboKindCode, all other lines under
                    // their SecondCode.
                    string kindsCode = curUserTempMenu.ItemType == OrderItemType.Combo ? curUserTempMenu.ComboKindCode : curUserTempMenu.SecondCode;
                    if (combo)//如果为套餐
                    {
                        // Takes the removed Number off the matching subcategory under "Combo",
                        // then off the "Combo" category. For example, a subcategory at 5 and a
                        // category at 8 both drop by 2 to 3 and 6 for a line of 2. Both First
                        // calls need a matching entry.
                        decimal oldnum = ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                        ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).First().Summary = oldnum - curUserTempMenu.Number;
                        // This sum covers every category coded "Combo", but the result is stored
                        // only into the first one.
                        oldnum = ViewModel.Categorys.Where(x => x.Code == "Combo").Sum(x => x.Summary);
                        ViewModel.Categorys.Where(x => x.Code == "Combo").First().Summary = oldnum - curUserTempMenu.Number;
                    }
                    else
                    {
                        // Lines flagged TempDish leave the category summary as it is, so the
                        // category only has to exist for the other lines.
                        decimal temp = ViewModel.Categorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                        if (!curUserTempMenu.TempDish)
                            ViewModel.Categorys.Where(x => x.Code == kindsCode).First().Summary = temp - curUserTempMenu.Number;
                    }
                    //细致操作
                    if (!curUserTempMenu.TempDish)//非时价菜品
                    {
                        // Matches the badge model on type, dish code and spec code, and only the
                        // first match gets the new total.
                        var query = ViewModel.InnerDishViewModels.Where(x => x.OrderItemType == curUserTempMenu.ItemType).Where(x => x.DishCode == curUserTempMenu.ItemCode).Where(x => x.SpecCode == curUserTempMenu.SpecCode);
                        if (query != null && query.Count() > 0)
                            query.First().HaveSomeNum = childnum;
                        // The badge key prefix tells combos from dishes, and the value is the
                        // total left after removal.
                        if (curUserTempMenu.ItemType == OrderItemType.Combo)
                            SetAngleText(childnum, "ComboNum" + curUserTempMenu.ItemCode, false);
                        else
                            SetAngleText(childnum, "DishsNum" + curUserTempMenu.ItemCode, false);
                    }
                    //更新listbox
                    if (ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((System.Convert.ToInt32(PageIndex.Content) - 1) * 6).Take(6).Count() == 0)
                    {
                        PageIndex.Content = 1;
                        lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                    }
                    else
                        lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip((System.Convert.ToInt32(PageIndex.Content) - 1) * 6).Take(6);
                    // Uses the list that was saved, which already lacks the deleted line.
                    SetCollectionContent(viewMenus.UserTempMenus);
                }
            }
        }
        #endregion

        #region 数量修改
        /// <summary>
        /// Opens the quantity dialog for this line. When it returns true, the handler re-reads the
        /// stored menu and shifts the badge and category counts by the difference between the new
        /// and old Number.
        /// </summary>
        private void BtnNumber_UserContralClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button btnNew = sender as System.Windows.Controls.Button;
            CartDishControls parentTo = btnNew.Parent.As<WrapPanel>().Parent.As<Border>().Parent.As<StackPanel>().Parent.As<CartDishControls>();
            UserTempMenu curUserTempMenu = parentTo.DataContext as UserTempMenu;
            ModifyNumberWindow modifyNumberWindow = new ModifyNumberWindow(ViewModel.MenuId, curUserTempMenu.Id);
            modifyNumberWindow.ParentWindows = _parentWin;
            // Only a true result goes on, so a cancelled or false result changes nothing here.
            if (modifyNumberWindow.ShowDialog(_parentWin).Value)
            {
                Menus viewMenus = menuService.Query(ViewModel.MenuId);
                // Must run before the next line overwrites the old Number. Going from 2 to 5 gives
                // 3, and from 5 to 2 gives -3. First needs the line to still be stored.
                decimal changeNum = viewMenus.UserTempMenus.Where(x => x.Id == curUserTempMenu.Id).First().Number - curUserTempMenu.Number;
                // Copies the stored quantity into the bound line, so the list item shows the new
                // value without reloading the carts.
                curUserTempMenu.Number = viewMenus.UserTempMenus.Where(x => x.Id == curUserTempMenu.Id).First().Number;
                List<UserTempMenu> userTempMenu = viewMenus.UserTempMenus;

                // Totals come from the stored lines, so they already include the new quantity.
                decimal childnum = 0;
                if (curUserTempMenu.ItemType == OrderItemType.MultSpecDish)
                {
                    childnum = userTempMenu.Where(x => x.ItemType == OrderItemType.MultSpecDish).Where(x => x.ItemCode == curUserTempMenu.ItemCode).Sum(x => x.Number);
                }
                else
                {
                    childnum = userTempMenu.Where(x => x.ItemType == curUserTempMenu.ItemType).Where(x => x.ItemCode == curUserTempMenu.ItemCode).Sum(x => x.Number);
                }
                if (!curUserTempMenu.TempDish)//非时价菜品
                {
                    if (curUserTempMenu.ItemType == OrderItemType.Combo)
                        SetAngleText(childnum, "ComboNum" + curUserTempMenu.ItemCode, false);
                    else
                        SetAngleText(childnum, "DishsNum" + curUserTempMenu.ItemCode, false);
                    // Unlike the delete path, this match ignores SpecCode. When no badge model
                    // exists for this type and dish code, none is updated.
                    ViewModel.SetHaveSomeNum(curUserTempMenu.ItemType, curUserTempMenu.ItemCode, childnum);
                }
                string kindsCode = curUserTempMenu.ItemType == OrderItemType.Combo ? curUserTempMenu.ComboKindCode : curUserTempMenu.SecondCode;
                // Adds changeNum to the Combo subcategory and the Combo category, mirroring the
                // subtraction in the delete handler.
                if (curUserTempMenu.ItemType == OrderItemType.Combo)//如果为套餐
                {
                    decimal oldnum = ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                    ViewModel.Categorys.Where(x => x.Code == "Combo").First().SubCategorys.Where(x => x.Code == kindsCode).First().Summary = oldnum + changeNum;
                    oldnum = ViewModel.Categorys.Where(x => x.Code == "Combo").Sum(x => x.Summary);
                    ViewModel.Categorys.Where(x => x.Code == "Combo").First().Summary = oldnum + changeNum;
                }
                else
                {
                    // TempDish lines again leave the category summary unchanged.
                    decimal temp = ViewModel.Categorys.Where(x => x.Code == kindsCode).Sum(x => x.Summary);
                    if (!curUserTempMenu.TempDish)
                        ViewModel.Categorys.Where(x => x.Code == kindsCode).First().Summary = temp + changeNum;

                }
                // The page index and list source are not reset here, because the set of lines
                // stays the same.
                SetCollectionContent(viewMenus.UserTempMenus);

            }
        }
        #endregion

        #region [事件]打包 
        /// <summary>
        /// Marks the clicked line for packing, which combo lines do not allow, and reloads the cart
        /// list afterwards.
        /// </summary>
        private void BtnPack_UserContralClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button btnNew = sender as System.Windows.Controls.Button;
            CartDishControls parentTo = btnNew.Parent.As<WrapPanel>().Parent.As<Border>().Parent.As<StackPanel>().Parent.As<CartDishControls>();
            UserTempMenu curUserTempMenu = parentTo.DataContext as UserTempMenu;
            // Combo lines are refused with a toast, and no window is created for them.
            if (curUserTempMenu.ItemType == OrderItemType.Combo)
            {
                DialogUtil.Toast(_parentWin, "此菜品不可打包", 500, false);
            }
            else
            {
                PackageWindow tempWindow = new PackageWindow(ViewModel.MenuId, curUserTempMenu.Id);
                tempWindow.ParentWindow = _parentWin;
                // When the window says it should be shown, the list is reloaded only if the dialog
                // returns true.
                if (tempWindow.isShow)
                {
                    if (tempWindow.ShowDialog(_parentWin).Value)
                    {
                        List<Menus> sourcelist = menuService.Query(BusinessModel.FastFood, "");
                        // Goes back to page 1 because the list below is rebuilt from the first six
                        // lines.
                        PageIndex.Content = 1;
                        this.ViewModel.Carts = sourcelist;
                        lBox_CartDish.ItemsSource = this.ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                        SetCollectionContent(this.ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                    }
                }
                else
                {
                    //直接打包成功
                    if (tempWindow.isRefresh)
                    {
                        // Without a dialog, the list is reloaded only when the window set
                        // isRefresh. It shows the first six lines, newest first.
                        List<Menus> sourcelist = menuService.Query(BusinessModel.FastFood, "");
                        this.ViewModel.Carts = sourcelist;
                        lBox_CartDish.ItemsSource = this.ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                        SetCollectionContent(this.ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                    }
                }
            }

        }

        #endregion

    }
}
