/*
 * Handles the cart actions of the fast-food ordering page: giving a dish, changing a line's price,
 * emptying the cart, holding or dropping a held bill, settling the order and opening order query.
 * Most actions act on the cart whose id is in ViewModel.MenuId and write the change through
 * menuService. They then re-read every fast-food cart with
 * menuService.Query(BusinessModel.FastFood, ""), store the result in ViewModel.Carts, and rebind
 * lBox_CartDish, lBox_TempMenuBill and SetCollectionContent from it. The cart list shows six lines
 * at a time, newest first, and PageIndex holds the page number, so most refreshes set it back to
 * 1. Many steps pick a cart with First(), which relies on the queried list holding the current
 * cart id or at least one cart not on hold.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.XPath;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response.Members;
namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : Page
    {
        /// <summary>
        /// Opens the give-dish dialog for the cart line whose button was pressed, and reloads the
        /// cart list when the dialog reports a change.
        /// </summary>
        private void BtnGive_UserContralClick(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // The button sits inside a WrapPanel, Border and StackPanel of a CartDishControls
            // item, so climbing four parents reaches the item whose DataContext is the
            // UserTempMenu line; if that layout changes, a cast yields null and the next line
            // throws.
            CartDishControls ctr = ((((btn.Parent as WrapPanel).Parent as Border).Parent as StackPanel).Parent) as CartDishControls;
            UserTempMenu model = ctr.DataContext as UserTempMenu;

            // The dialog receives both the cart id and the line id, so it works on that single
            // line of that cart.
            GiveDishWindow giveDishWindow = new GiveDishWindow(ViewModel.MenuId, model.Id);
            giveDishWindow.ParentWindow = _parentWin;
            // isShow is read before anything is shown; when it is false the dialog never opens,
            // and isRefresh alone decides whether the list must still be reloaded.
            if (giveDishWindow.isShow)
            {
                if (giveDishWindow.ShowDialog(_parentWin).Value)
                {
                    List<Menus> _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                    PageIndex.Content = 1;
                    ViewModel.Carts = _TempMenu;
                    // Reloads every fast-food cart from storage rather than patching the in-memory
                    // copy, so the list reflects whatever the give dialog saved; it shows the
                    // newest six lines, matching page 1.
                    lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                    // SetCollectionContent receives the whole line list of the current cart, not
                    // only the six lines bound above.
                    SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                }
            }
            else if (giveDishWindow.isRefresh)
            {
                // The dialog was not shown but reports that data changed, so the same reload runs
                // without showing it.
                List<Menus> _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                ViewModel.Carts = _TempMenu;
                lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
            }
        }

        /// <summary>
        /// Uses the same parent walk and reload as the give action, but for the change-price
        /// dialog; a cancelled or unshown dialog reloads nothing.
        /// </summary>
        private void BtnChangePrice_UserContralClick(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            CartDishControls ctr = ((((btn.Parent as WrapPanel).Parent as Border).Parent as StackPanel).Parent) as CartDishControls;
            UserTempMenu model = ctr.DataContext as UserTempMenu;
            ChangePriceWindow change = new ChangePriceWindow(ViewModel.MenuId, model.Id);
            change.ParentWindow = _parentWin;
            if (change.isShow)
            {
                if (change.ShowDialog(_parentWin).Value)
                {
                    List<Menus> _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                    PageIndex.Content = 1;
                    ViewModel.Carts = _TempMenu;
                    lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                    SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                }
            }
        }

        /// <summary>
        /// 清空购物车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearCart_Click(object sender, RoutedEventArgs e)
        {
            ClearCart();

        }
        /// <summary>
        /// Empties the current cart in storage and then zeroes every on-screen count tied to it; it
        /// is public so it can be called apart from the button handler.
        /// </summary>
        public void ClearCart()
        {
            // Keyboard focus goes back to the search box before anything else, even when no cart
            // is current.
            _parentWin.seach.TbxInput.Focus();
            var lstTempMenu = new List<UserTempMenu>();
            List<Menus> _TempMenu = new List<Menus>();
            Button btnClear = btnClearCart;
            if (ViewModel.MenuId != null && ViewModel.MenuId != "")
            {
                // The stored cart is re-read and saved with an empty line list, so the cart keeps
                // its id and table while losing its lines.
                var menus = menuService.Query(ViewModel.MenuId);
                menus.UserTempMenus = new List<UserTempMenu>();
                // Screen state is reset only when the save succeeds; after a failed save nothing
                // visible changes.
                if (menuService.Save(menus))
                {
                    // Zeroing HaveSomeNum on each dish and Summary on each category and
                    // subcategory keeps any dish or category from showing a count left over from
                    // the emptied cart.
                    foreach (var item in ViewModel.InnerDishViewModels)
                    {
                        item.HaveSomeNum = 0;
                    }
                    SetAngleText(0, "", true);
                    foreach (var item in ViewModel.Categorys)
                    {
                        item.Summary = 0;
                        if (item.HasSub)
                        {
                            foreach (var it in item.SubCategorys)
                            {
                                it.Summary = 0;
                            }
                        }
                    }
                    //清空局部菜单
                    lBox_CartDish.ItemsSource = new List<UserTempMenu>();
                    // The clear button's own DataContext is also replaced with a new empty list.
                    btnClear.DataContext = new List<UserTempMenu>();
                    PageIndex.Content = 1;
                    _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                    ViewModel.Carts = _TempMenu;
                    // First() requires the current cart id to still exist among the queried
                    // fast-food carts, or this throws.
                    SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                }
            }
        }
        /// <summary>
        /// 购物车挂单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHangBill_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            var lstTempMenu = new List<UserTempMenu>();
            List<Menus> _TempMenu = new List<Menus>();
            var btn = (System.Windows.Controls.Button)sender;
            // Nothing happens when no cart is current.
            if (ViewModel.MenuId != null && ViewModel.MenuId != "")
            {
                var temp = menuService.Query(ViewModel.MenuId);
                // A cart already on hold is deleted from storage. The first cart not on hold then
                // becomes current, and its table, lines and dish counts are loaded.
                if (temp.IsHangBill == SOLRITRA.Utils.DefaultBoolean.True)
                {

                    if (menuService.Delete(ViewModel.MenuId))
                    {
                        _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                        // When the query returns null, a placeholder cart that is not on hold and
                        // has no lines is put in the list, so the First() calls below still find a
                        // cart.
                        if (_TempMenu == null)
                        {
                            _TempMenu = new List<Menus>();
                            _TempMenu.Add(new Menus() { IsHangBill = DefaultBoolean.False, UserTempMenus = new List<UserTempMenu>() });
                        }

                        // Example: carts A (held, current) and B (not held). After A is deleted,
                        // data yields B, and B's id, table code and table name become current.
                        var data = _TempMenu.Where(x => x.IsHangBill == DefaultBoolean.False);
                        ViewModel.MenuId = data == null ? "" : data.First().Id;
                        ViewModel.TableCode = data.First().TableCode;
                        ViewModel.TableName = data.First().TableName;
                        SetTableInfo();
                        ViewModel.Carts = _TempMenu;
                        ViewModel.CartHasHangBill = data == null ? DefaultBoolean.True : DefaultBoolean.False;
                        // OrderBy is stable, so carts are grouped by hold state while keeping
                        // query order within each group.
                        lBox_TempMenuBill.ItemsSource = ViewModel.Carts.OrderBy(x => x.IsHangBill);
                        lBox_CartDish.ItemsSource = data == null ? new List<UserTempMenu>() : data.First().UserTempMenus;
                        // The new current cart's lines are passed along with the dish and category
                        // view models, so their counts follow the cart now shown.
                        GetNewDishView(ViewModel.Carts.Where(x => x.IsHangBill == DefaultBoolean.False).First().UserTempMenus, ViewModel.InnerDishViewModels, ViewModel.Categorys);
                        SetCollectionContent(ViewModel.Carts.Where(x => x.IsHangBill == DefaultBoolean.False).First().UserTempMenus);
                        PageIndex.Content = 1;
                    }
                }
                else
                {
                    // An empty cart cannot be put on hold; the toast tells the user this and
                    // nothing is saved.
                    if (temp.UserTempMenus == null || temp.UserTempMenus.Count == 0)
                    {
                        DialogUtil.Toast(_parentWin, "此点菜单为空不能挂单", 500, false);
                        return;
                    }
                    // The hold flag is set on the stored copy and saved before any new cart is
                    // made, so if this save fails the current cart stays active and unchanged.
                    temp.IsHangBill = DefaultBoolean.True;
                    if (menuService.Save(temp))
                    {
                        _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                        // Holding the current cart leaves no active cart, so a new empty fast-food
                        // cart at the default table is created with a fresh id and becomes
                        // current.
                        Menus menus = new Menus() { BusinessModel = BusinessModel.FastFood, IsHangBill = DefaultBoolean.False, UserTempMenus = new List<UserTempMenu>(), Id = idWorker.NextId().ToString(), TableCode = Session.TableInfo.DefaultTableCode, TableName = Session.TableInfo.DefaultTableName };
                        if (menuService.Save(menus))
                        {
                            _TempMenu = menuService.Query(BusinessModel.FastFood, "");
                            ViewModel.Carts = _TempMenu;
                            ViewModel.MenuId = _TempMenu.Where(x => x.IsHangBill == DefaultBoolean.False).First().Id;
                            ViewModel.TableCode = _TempMenu.Where(x => x.IsHangBill == DefaultBoolean.False).First().TableCode;
                            ViewModel.TableName = _TempMenu.Where(x => x.IsHangBill == DefaultBoolean.False).First().TableName;
                            lBox_TempMenuBill.ItemsSource = ViewModel.Carts.OrderBy(x => x.IsHangBill);
                            SetTableInfo();
                            // The cart just created has no lines, so this binds an empty list.
                            lBox_CartDish.ItemsSource = _TempMenu.Where(x => x.IsHangBill == DefaultBoolean.False).First().UserTempMenus.Skip(0).Take(6);
                            GetNewDishView(ViewModel.Carts.Where(x => x.IsHangBill == DefaultBoolean.False).First().UserTempMenus, ViewModel.InnerDishViewModels, ViewModel.Categorys);
                            SetCollectionContent(ViewModel.Carts.Where(x => x.IsHangBill == DefaultBoolean.False).First().UserTempMenus);
                            PageIndex.Content = 1;
                        }
                    }
                }
            }
        }

        #region 订单操作

        /// <summary>
        /// 结算订单
        /// </summary>
        public void Collection()
        {
            // The order is settled from the current cart: it is checked for lines, may ask for a
            // card number, opens the settle dialog, and then moves on to the next cart or clears
            // this one.
            _parentWin.seach.TbxInput.Focus();
            var menuList = new List<Menus>();
            if (ViewModel.MenuId != null && ViewModel.MenuId != "")
            {
                // The cart is re-read from storage; if it has no lines the user is told to order
                // first and no dialog opens.
                var curMenu = menuService.Query(ViewModel.MenuId);
                if (curMenu.UserTempMenus == null || curMenu.UserTempMenus.Count == 0)
                {
                    DialogUtil.Toast(_parentWin, "请先点菜!", 500);
                }
                else
                {
                    // A card number is asked for only when the order is at the default table and
                    // the store parameter AutoDinnerCardNo is false. The entered number is saved
                    // on the cart before settling, and cancelling this dialog ends the checkout.
                    if (Session.TableInfo.DefaultTableCode == ViewModel.TableCode && !new SysParamService().GetValue<bool>(Session.StoreId, "AutoDinnerCardNo"))
                    {
                        var window = new InputDinnerCardNoWindow("");
                        if (window.ShowDialog(_parentWin).Value)
                        {
                            curMenu.BrandCode = window.DinnerCardNo;
                            ViewModel.BrandCode = window.DinnerCardNo;
                            SetTableInfo();
                            menuService.Save(curMenu);
                        }
                        else
                            return;
                    }
                    // The callback fills the member name, balance and integral labels when the
                    // settle dialog reports a member; all three labels are cleared again however
                    // the dialog closes.
                    var window1 = new SettleWindow(ViewModel.MenuId, x =>
                    {
                        MemberName.Text = x.Name;
                        Balance.Text = x.Balance.ToString();
                        Integral.Text = x.Integral.ToString();
                    });
                    if (window1.ShowDialog(_parentWin).Value)
                    {
                        // When held carts exist (CartHasHangBill is not False), the settled cart
                        // is dropped from the in-memory list and the first cart not on hold
                        // becomes current. Otherwise a new empty cart at the default table is
                        // saved and made current.
                        if (ViewModel.CartHasHangBill != DefaultBoolean.False)
                        {
                            // Only the in-memory list is filtered in this branch; storage is not
                            // queried again.
                            ViewModel.Carts = ViewModel.Carts.Where(x => x.Id != ViewModel.MenuId).ToList();
                            ViewModel.MenuId = ViewModel.Carts.Where(x => x.IsHangBill == DefaultBoolean.False).First().Id;
                        }
                        else
                        {
                            var newMenu = new Menus() { IsHangBill = DefaultBoolean.False, UserTempMenus = new List<UserTempMenu>(), BusinessModel = BusinessModel.FastFood, Id = idWorker.NextId().ToString(), TableCode = Session.TableInfo.DefaultTableCode, TableName = Session.TableInfo.DefaultTableName };
                            // If this save fails, MenuId and Carts keep the settled cart, and the
                            // lines below rebind to it.
                            if (menuService.Save(newMenu))
                            {
                                var menuList2 = menuService.Query(BusinessModel.FastFood, "");
                                ViewModel.Carts = menuList2;
                                ViewModel.MenuId = newMenu.Id;
                            }
                        }
                        lBox_TempMenuBill.ItemsSource = ViewModel.Carts.OrderBy(x => x.IsHangBill);
                        if (ViewModel.MenuId != "" && ViewModel.MenuId!=null)
                        {
                            ViewModel.CartHasHangBill = DefaultBoolean.False;
                            // After settling, the next cart's six newest lines are shown, and the
                            // cart is marked as no longer having a held bill.
                            lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                        }
                        else
                        {
                            lBox_CartDish.ItemsSource = new List<UserTempMenu>();
                        }
                        ViewModel.BrandCode = "";
                        // The next cart's own table (the default one for a new cart) and no card
                        // number replace the settled order's on the label.
                        ViewModel.TableCode = ViewModel.Carts.First(x => x.Id == ViewModel.MenuId).TableCode;
                        ViewModel.TableName = ViewModel.Carts.First(x => x.Id == ViewModel.MenuId).TableName;
                        SetTableInfo();
                        PageIndex.Content = 1;
                        // The badge and counts are reset after every successful settle, whichever
                        // cart is now current.
                        SetClearAngle();
                        SetAngleText(0, "", true);
                        MemberName.Text = "";
                        Balance.Text = "";
                        Integral.Text = "";
                    }
                    else
                    {
                        // MenuCancel from the settle dialog empties the cart's lines in storage,
                        // resets the counts and rebinds the list from a fresh query. A plain
                        // cancel only wipes the saved card number, so the next checkout at the
                        // default table asks for it again.
                        if (window1.MenuCancel)
                        {
                            curMenu.UserTempMenus = new List<UserTempMenu>();
                            if (menuService.Save(curMenu))
                            {
                                SetClearAngle();
                                SetAngleText(0, "", true);
                            }
                            // PageIndex is reset and the carts re-queried even when the save above
                            // failed.
                            PageIndex.Content = 1;
                            menuList = menuService.Query(BusinessModel.FastFood, "");
                            ViewModel.Carts = menuList;
                            lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                        }
                        else
                        {
                            curMenu.BrandCode = "";
                            menuService.Save(curMenu);
                        }
                        // Both cancel paths drop the card number from the view model and refresh
                        // the table label.
                        ViewModel.BrandCode = "";
                        SetTableInfo();
                        MemberName.Text = "";
                        Balance.Text = "";
                        Integral.Text = "";
                    }

                }

            }
        }

        private void btnCollection_Click(object sender, RoutedEventArgs e)
        {
            Collection();
        }
        #endregion

        /// <summary>
        /// 点击订单查询跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();

            // Order query needs the OrderQuery staff permission; without it a toast is shown and
            // no window opens.
            if (!Session.ValidPermissions(StoreStaffPerValues.OrderQuery))
            {
                DialogUtil.Toast(_parentWin, "您暂无订单查询权限", 500);
                return;
            }
            OrderQueryWindow orderquery = new OrderQueryWindow();
            orderquery.ShowDialog(_parentWin);
        }
    }
}
