/*
 * Handles the dinner ordering page's toolbar, cart action buttons, dish-grid paging and
 * quick-order keyboard entry. Cart actions (give, change price, temporary dish, clear) open a
 * dialog or save through menuService, then reload every dinner cart for the table. They show the
 * newest PageSizeCart lines of the cart whose Id equals ViewModel.MenuId, pass its full line list
 * to SetCollectionContent and clear SelectedItem. Paging reads the checked button in
 * PageIndexPanel (Content is its page number, DataContext the page count), shifts labels within a
 * window of five buttons and calls GetCanvasDish with a 0-based page index. Settings checkboxes
 * and the display-mode toggle store per-store SysParam values, while the quick-order handlers
 * share the DishCode, DishName and DishNumber boxes and the SelectDish popup, each relying on
 * state the others leave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Utils;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Views.DinnerBusiness;

namespace SOLRITRA.Client.CY.Pages
{
    public partial class MainCartDishDinner : Page
    {
        #region 事件
        /// <summary>
        /// Opens the give-dish dialog for the selected cart line. isShow, read right after
        /// construction, chooses between showing the dialog and only checking isRefresh; both paths
        /// end in the same cart reload.
        /// </summary>
        private void BtnGive_UserContralClick(object sender, RoutedEventArgs e)
        {
            //隐藏删除的款式菜品
            this.DelCartDishPopup.IsOpen = false;
            // A selection whose Id is null counts as no selection, so only the toast appears and
            // no dialog opens.
            if (this.ViewModel.SelectedItem == null || this.ViewModel.SelectedItem.Id == null)
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!", 500);
                return;
            }
            #region 参数
            List<RadioButton> radioButtons = controlsHelper.GetChildObjects<RadioButton>(lBox_CartDish);
            CartDishDinnerControls cartDishDinnerControls = new CartDishDinnerControls();
            #endregion

            #region 获取选中的菜品
            foreach (RadioButton rb in radioButtons)
            {
                if (rb.IsChecked == true)
                    cartDishDinnerControls = rb.Parent as CartDishDinnerControls;
            }
            #endregion

            UserTempMenu selectedMenu = this.ViewModel.SelectedItem;
            // The dialog receives the current cart's MenuId and the selected line's Id.
            var giveDishWindow = new GiveDishWindow(this.ViewModel.MenuId, selectedMenu.Id);
            giveDishWindow.ParentWindow = _parentWins;
            if (giveDishWindow.isShow)
            {
                if (giveDishWindow.ShowDialog(_parentWins).Value)
                {
                    // Reloads every dinner cart for the table instead of patching one line, so the
                    // list reflects whatever the dialog saved.
                    List<Menus> menuses = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = menuses;
                    // Shows the first page of the cart, newest CreateOn first, capped at
                    // PageSizeCart. First needs a cart whose Id equals MenuId and throws
                    // InvalidOperationException otherwise.
                    this.lBox_CartDish.ItemsSource =
                                            this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(this.PageSizeCart);



                    // Receives the whole unpaged line list of the cart, not just the page shown
                    // above.
                    SetCollectionContent(
                       this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus
                    );
                    // Clears the selection so the next action must pick a line again.
                    this.ViewModel.SelectedItem = null;
                }
            }
            else
            {
                // Without a dialog the cart is reloaded only when isRefresh is set; otherwise
                // nothing on screen changes.
                if (giveDishWindow.isRefresh)
                {
                    List<Menus> menuses = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = menuses;
                    this.lBox_CartDish.ItemsSource =
                                            this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(this.PageSizeCart);



                    SetCollectionContent(
                       this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus
                    );
                    this.ViewModel.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// Same flow as the give-dish handler but with ChangePriceWindow and no isRefresh fallback.
        /// The parent window is re-activated afterwards whether or not the dialog ran.
        /// </summary>
        private void BtnChangePrice_UserContralClick(object sender, RoutedEventArgs e)
        {
            DelCartDishPopup.IsOpen = false;
            if (this.ViewModel.SelectedItem == null || this.ViewModel.SelectedItem.Id == null)
            {
                DialogUtil.Toast(_parentWins, "请选择一道菜品!", 500);
                return;
            }

            #region 参数
            List<RadioButton> radioButtons = controlsHelper.GetChildObjects<RadioButton>(lBox_CartDish);
            CartDishDinnerControls cartDishDinnerControls = new CartDishDinnerControls();
            #endregion

            #region 获取选中的菜品
            foreach (RadioButton rb in radioButtons)
            {
                if (rb.IsChecked == true)
                    cartDishDinnerControls = rb.Parent as CartDishDinnerControls;
            }
            #endregion

            UserTempMenu selectedMenu = this.ViewModel.SelectedItem;
            var changePriceWindow = new ChangePriceWindow(this.ViewModel.MenuId, selectedMenu.Id);
            changePriceWindow.ParentWindow = _parentWins;
            if (changePriceWindow.isShow)
            {
                if (changePriceWindow.ShowDialog(_parentWins).Value)
                {
                    List<Menus> menuses = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = menuses;
                    this.lBox_CartDish.ItemsSource =
                                            this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(this.PageSizeCart);



                    SetCollectionContent(
                       this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus
                    );
                    this.ViewModel.SelectedItem = null;
                }
            }
            // Reached on every path past the selection check, including when isShow is false or
            // the dialog is cancelled.
            _parentWins.Activate();
        }
        /// <summary>
        /// Turning quick order on clears and focuses the dish code box and stores QuickOrderModel
        /// as "True" for the current store.
        /// </summary>
        private void CheckBoxQuickOrder_Checked(object sender, RoutedEventArgs e)
        {
            DishCode.Text = "";
            DishCode.Focus();
            List<SysParam> paramlist = new List<SysParam>();
            paramlist.Add(new SysParam(Session.StoreId, "QuickOrderModel", "True"));
            sysParamService.Save(paramlist);
        }
        private void CheckBoxQuickOrder_Unchecked(object sender, RoutedEventArgs e)
        {
            // The dish grid is rebuilt from page 0 only when it has no tiles, so leaving quick
            // order with a grid already drawn keeps its current page.
            if (Dish_WPanel.Children.Count == 0)
            {
                SetPageCode(this.ViewModel.InnerDishViewModels, true);
                GetCanvasDish(this.ViewModel.InnerDishViewModels, 0);
            }


            List<SysParam> paramlist = new List<SysParam>();
            paramlist.Add(new SysParam(Session.StoreId, "QuickOrderModel", "False"));
            sysParamService.Save(paramlist);
        }
        /// <summary>
        /// TableCallBill is stored per store as "True" or "False", following the checkbox state.
        /// </summary>
        private void CheckBoxTableCallBill_Checked(object sender, RoutedEventArgs e)
        {
            List<SysParam> paramlist = new List<SysParam>();
            paramlist.Add(new SysParam(Session.StoreId, "TableCallBill", "True"));
            sysParamService.Save(paramlist);
        }
        private void CheckBoxTableCallBill_Unchecked(object sender, RoutedEventArgs e)
        {
            List<SysParam> paramlist = new List<SysParam>();
            paramlist.Add(new SysParam(Session.StoreId, "TableCallBill", "False"));
            sysParamService.Save(paramlist);
        }

        private void btnOrderSubmit_Click(object sender, RoutedEventArgs e)
        {
            OrderSubmit();
        }
        private void btnClearCart_Click(object sender, RoutedEventArgs e)
        {
            ClearCart();
        }

        /// <summary>
        /// Empties the current cart in storage, then resets the on-screen counts in areas A to D.
        /// Nothing changes when MenuId is null or empty, and the resets run only when
        /// menuService.Save reports success, so a failed save leaves the screen as it was.
        /// SelectedItem is cleared in every case.
        /// </summary>
        public void ClearCart()
        {
            this.DelCartDishPopup.IsOpen = false;
            List<UserTempMenu> menus = new List<UserTempMenu>();
            List<Menus> list = new List<Menus>();
            if (this.ViewModel.MenuId != null && this.ViewModel.MenuId != "")
            {
                var menu = menuService.Query(ViewModel.MenuId);

                // Replacing the list with an empty one drops every line from the cart before it is
                // saved.
                menu.UserTempMenus = new List<UserTempMenu>();
                if (menuService.Save(menu))
                {
                    #region 清除A区的数量
                    foreach (InnerDishViewModel item in this.ViewModel.InnerDishViewModels)
                    {
                        item.HaveSomeNum = 0;
                    }

                    #endregion

                    #region 清除B区的数量
                    SetAngleText(0, "", true);
                    #endregion

                    #region  清除C区的数量
                    // Category summaries are reset one level deep: each top category and, when
                    // HasSub is set, its direct subcategories.
                    foreach (CategoryViewModel categoryViewModel in this.ViewModel.Categorys)
                    {
                        categoryViewModel.Summary = 0;
                        if (categoryViewModel.HasSub)
                        {
                            foreach (CategoryViewModel subCategoryViewModel in categoryViewModel.SubCategorys)
                            {
                                subCategoryViewModel.Summary = 0;
                            }
                        }
                    }
                    #endregion

                    #region 清除D区的数量
                    // The list box is emptied directly, then the carts are reloaded so
                    // SetCollectionContent receives the saved, now empty, line list.
                    lBox_CartDish.ItemsSource = new List<UserTempMenu>();
                    list = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
                    this.ViewModel.Carts = list;
                    SetCollectionContent(
                        this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus
                    );
                    // The order remark belongs to the cleared cart, so it is emptied too.
                    txtRemark.Text = "";
                    #endregion
                }
            }
            this.ViewModel.SelectedItem = null;
        }
        /// <summary>
        /// Opens the temporary-dish dialog for the current cart. On confirmation the carts are
        /// reloaded and MenuId is taken from the dialog before the list is refreshed.
        /// </summary>
        private void btnTempDish_Click(object sender, RoutedEventArgs e)
        {
            this.DelCartDishPopup.IsOpen = false;
            _parentWins.seach.TbxInput.Focus();
            //添加临时菜品菜品

            List<Menus> list = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
            TempDish temp = new TempDish(this.ViewModel.MenuId);
            temp.ParentWindows = _parentWins;
            if (temp.ShowDialog(_parentWins).Value)
            {
                List<Menus> list1 = new List<Menus>();
                list1 = menuService.Query(SOLRITRA.Utils.Enums.BusinessModel.Dinner, TableHouseInfo.TableCode);
                this.ViewModel.Carts = list1;
                // Must precede the Where(...).First() lookups below, which find the cart by this
                // id.
                this.ViewModel.MenuId = temp.MenuId;


                lBox_CartDish.ItemsSource =
                                            this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(this.PageSizeCart);



                SetCollectionContent(
                   this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First().UserTempMenus
                );
                _parentWins.Activate();
            }
        }
        /// <summary>
        /// The dialog gets the current remark text, and the box is updated only when the dialog
        /// returns true, so cancelling keeps the old remark.
        /// </summary>
        private void btnOrderRemark_Click(object sender, RoutedEventArgs e)
        {
            OrderRemarkWindow window = new OrderRemarkWindow();
            window.ParentWindows = _parentWins;
            window.Remark = this.txtRemark.Text;
            if (window.ShowDialog().Value)
            {
                this.txtRemark.Text = window.Remark;
            }
        }
        /// <summary>
        /// Toggles the "more" popup, anchoring it to the clicked button each time it opens.
        /// </summary>
        private void btnManinCartAndMore_Click(object sender, RoutedEventArgs e)
        {
            if (!this.PopupMainCartMoreAndMore.IsOpen)
            {

                Button btn = sender as Button;
                this.PopupMainCartMoreAndMore.PlacementTarget = btn;
                this.PopupMainCartMoreAndMore.IsOpen = true;
            }
            else
            {
                this.PopupMainCartMoreAndMore.IsOpen = false;
            }
        }
        /// <summary>
        /// Flips between image and text display. Any IsImageModel other than DefaultBoolean.True
        /// goes to the else branch and becomes True. The choice is stored as ShowDishImage ("True"
        /// or "False" from bool.ToString), and the grid is re-paged from TempInnerDishViewModels
        /// starting at page 0.
        /// </summary>
        private void btnChangMode_Click(object sender, RoutedEventArgs e)
        {
            _parentWins.seach.TbxInput.Focus();
            //切换显示模式
            if (this.ViewModel.IsImageModel == DefaultBoolean.True)
            {
                this.ViewModel.IsImageModel = DefaultBoolean.False;
                ImageViewModel = false;
                sysParamService.Save(new SysParam(Session.StoreId, "ShowDishImage", ImageViewModel.ToString()));

                // Dispatcher.Invoke called from the UI thread runs the delegate synchronously, so
                // the grid is redrawn before the handler returns.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ////检出菜品 动态添加菜品
                    SetPageCode(this.ViewModel.TempInnerDishViewModels, true);
                    GetCanvasDish(this.ViewModel.TempInnerDishViewModels, 0);

                }));


            }
            else
            {
                this.ViewModel.IsImageModel = DefaultBoolean.True;
                ImageViewModel = true;
                sysParamService.Save(new SysParam(Session.StoreId, "ShowDishImage", ImageViewModel.ToString()));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ////检出菜品 动态添加菜品
                    SetPageCode(this.ViewModel.TempInnerDishViewModels, true);
                    GetCanvasDish(this.ViewModel.TempInnerDishViewModels, 0);
                }));


            }
        }
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            _parentWins.seach.TbxInput.Focus();
            DishPageQuery(null, true, true);
        }
        private void btnReturnHouse_Click(object sender, RoutedEventArgs e)
        {
            ReturnTableHouse();
        }
        private void btnToUpPage_Click(object sender, RoutedEventArgs e)
        {
            ToUpPage();
        }

        /// <summary>
        /// Moves the dish grid back one page. PageIndexPanel holds at most five page buttons
        /// forming a sliding window over all pages.
        /// </summary>
        public void ToUpPage()
        {
            _parentWins.seach.TbxInput.Focus();
            int selectPageIndex = 0;
            int indexCount = 0;
            int i = 0;
            // Finds the checked button; if none is checked, selectPageIndex stays 0.
            foreach (RadioButton item in this.PageIndexPanel.Children)
            {
                i++;
                if (item.IsChecked == true)
                {
                    selectPageIndex = Convert.ToInt32(item.Content);
                    indexCount = Convert.ToInt32(item.DataContext);
                    break;
                }
            }
            // From here i is the number of buttons shown, not the position of the checked button.
            i = this.PageIndexPanel.Children.Count;

            // Runs when all five page buttons are shown and the checked one shows a page above
            // 5. Every button's number then shifts down by one, so the window scrolls back one
            // page and the checked button stays in place.
            if (i == 5 && selectPageIndex > 5)
            {
                foreach (RadioButton item in this.PageIndexPanel.Children)
                {
                    item.Content = Convert.ToInt32(item.Content) - 1;
                }
            }

            // Uses the page number read before the shift, so the test concerns the page being
            // left.
            if (selectPageIndex == 1)
                DialogUtil.Toast(_parentWins, "没有上一页了!", 500);

            else
            {
                // Checks the button just left of the current one. The page numbers are 1-based, so
                // for page 3 this is Children[1], the button labelled 2. After the window scrolls,
                // the checked button stays checked.
                if (selectPageIndex <= 5 && selectPageIndex != 0)
                    ((this.PageIndexPanel.Children[selectPageIndex - 2]) as RadioButton).IsChecked = true;

                // Moving back from page 6 leaves the buttons labelled 1 to 5, so no earlier page
                // is hidden to the left.
                if (selectPageIndex == 6)
                    this.MoreLeft.Visibility = Visibility.Collapsed;

                // Leaving a page above 5 means that page now lies beyond the window's right edge,
                // so the right-hand marker is shown.
                if (selectPageIndex > 5 && selectPageIndex <= indexCount)
                    this.MoreRight.Visibility = Visibility.Visible;

                // selectPageIndex - 2 is the 0-based index of the previous page: from page 7 this
                // is index 5, which is page 6.
                GetCanvasDish(this.ViewModel.TempInnerDishViewModels, selectPageIndex - 2);
            }
        }
        private void btnToDownPage_Click(object sender, RoutedEventArgs e)
        {
            ToDownPage();
        }
        /// <summary>
        /// Moves the dish grid forward one page in the same five-button window. Here i stays the
        /// 1-based position of the checked button, because the loop breaks on it.
        /// </summary>
        public void ToDownPage()
        {
            _parentWins.seach.TbxInput.Focus();
            int selectPageIndex = 0;
            int indexCount = 0;
            int i = 0;
            foreach (RadioButton item in this.PageIndexPanel.Children)
            {
                i++;
                if (item.IsChecked == true)
                {
                    selectPageIndex = Convert.ToInt32(item.Content);
                    indexCount = Convert.ToInt32(item.DataContext);
                    break;
                }
            }

            // When the checked button is the fifth and more pages follow, every label rises by
            // one, so the still-checked fifth button now shows the next page. An earlier page has
            // scrolled out, so the left marker appears. Example: labels 1 to 5 with 5 checked and
            // 8 pages become 2 to 6.
            if (i == 5 && selectPageIndex < indexCount)
            {
                this.MoreLeft.Visibility = Visibility.Visible;
                foreach (RadioButton item in this.PageIndexPanel.Children)
                {
                    item.Content = Convert.ToInt32(item.Content) + 1;
                }
            }

            // On the last page only the toast appears. If i is 5, the shift above was skipped too,
            // since it needs selectPageIndex below indexCount.
            if (selectPageIndex == indexCount)
                DialogUtil.Toast(_parentWins, "没有下一页了!", 500);

            else
            {
                // Unless the window scrolls, the next button is Children[i]. The 1-based position
                // of the checked button is also the 0-based index of the button after it.
                if (i != 5)
                    ((this.PageIndexPanel.Children[i]) as RadioButton).IsChecked = true;

                // Arriving at the last page leaves nothing to the right.
                if (selectPageIndex + 1 == indexCount)
                    this.MoreRight.Visibility = Visibility.Collapsed;


                // The 1-based number of the current page is the 0-based index of the next one:
                // from page 3 this is index 3, which is page 4.
                GetCanvasDish(this.ViewModel.TempInnerDishViewModels, selectPageIndex);
            }
        }
        private void btnNavigateToPage(object sender, RoutedEventArgs e)
        {
            _parentWins.seach.TbxInput.Focus();
            RadioButton btn = (RadioButton)sender;
            // Button labels are 1-based page numbers, so the label 4 loads index 3.
            int index = Convert.ToInt32(btn.Content) - 1;

            GetCanvasDish(this.ViewModel.TempInnerDishViewModels, index);
        }

        /// <summary>
        /// Handles navigation and confirmation in the quick-order code box. Down moves focus into
        /// the suggestion list when it has items. Return with text either confirms an already
        /// chosen dish and moves to the quantity box with 1 preselected, or picks the first match
        /// when no dish name is shown yet.
        /// </summary>
        private void DishCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            string dishCode = textbox.Text.ToString();
            // Matches any dish whose code contains the typed text as a substring.
            List<QuickOrderView> q = this.ViewModel.QuickOrderViews.Where(x => x.DishCode.Contains(dishCode)).ToList();
            if (e.Key == Key.Down)
            {
                if (this.SelectDishList.ItemsSource != null)
                {
                    this.SelectDishList.Focus();
                }
            }
            if (e.Key == Key.Return && e.Key != Key.Escape && dishCode != "")
            {
                // DishCode_KeyUp clears DishName on every typed key, so a non-empty name means a
                // dish was chosen after the last edit; a second Return then moves on to the
                // quantity.
                if (this.DishName.Text.ToString() != "")
                {
                    this.SelectDish.IsOpen = false;
                    this.DishNumber.Text = "1";
                    this.DishNumber.Focus();
                    this.DishNumber.SelectAll();
                }
                else
                {
                    // Falls back to the spell code, compared against the upper-cased input, only
                    // when no dish code contains the text.
                    if (q == null || q.Count == 0)
                        q = this.ViewModel.QuickOrderViews.Where(x => x.SpellCode.Contains(dishCode.ToUpper())).ToList();
                    if (q != null && q.Count > 0)
                    {
                        // The chosen QuickOrderView is kept in the box's DataContext, and
                        // SetSpecialMakeData is called with its dish code.
                        textbox.DataContext = q.First();
                        DishName.Text = q.First().ViewName;
                        SetSpecialMakeData(q.First().DishCode);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the suggestion popup after each key except Escape, Return and Down, which the
        /// key-down handlers treat as navigation or confirmation. An empty box matches every entry,
        /// because string.Contains returns true for an empty string.
        /// </summary>
        private void DishCode_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            string dishCode = textbox.Text.ToString();
            List<QuickOrderView> q = this.ViewModel.QuickOrderViews.Where(x => x.DishCode.Contains(dishCode)).ToList();
            if (e.Key != Key.Escape && e.Key != Key.Return && e.Key != Key.Down)
            {
                if (q == null || q.Count == 0)
                    q = this.ViewModel.QuickOrderViews.Where(x => x.SpellCode.Contains(dishCode.ToUpper())).ToList();
                if (q != null && q.Count > 0)
                {
                    // The list shows ViewName, and its SelectedValue is the DishCode.
                    this.SelectDishList.ItemsSource = q;
                    this.SelectDishList.DisplayMemberPath = "ViewName";
                    this.SelectDishList.SelectedValuePath = "DishCode";
                    this.SelectDish.PlacementTarget = this.DishCode;
                    this.SelectDish.IsOpen = true;
                    SetAlignment();
                }
                else
                {
                    // With no match the popup closes and its items are cleared, so Down in the
                    // code box then does nothing.
                    this.SelectDishList.ItemsSource = null;
                    this.SelectDish.IsOpen = false;
                }
                // Clearing the name marks the typed code as not yet chosen, which the Return
                // branch in DishCode_PreviewKeyDown relies on.
                DishName.Text = "";
            }
        }

        /// <summary>
        /// Handles keys in the suggestion list, whose items may be QuickOrderView dish entries or
        /// DishSpecialMakeSingleDto options. Return on a dish fills the code, name and DataContext
        /// and calls SetSpecialMakeData. Return on an option appends it to the name, so "A" with
        /// option "B" gives "A-B", then moves to the quantity box with 1 selected.
        /// </summary>
        private void Enter_KeyDown(object sender, KeyEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (e.Key == Key.Return)
            {
                this.SelectDish.IsOpen = false;
                QuickOrderView quickOrder = listBox.SelectedItem as QuickOrderView;
                DishSpecialMakeSingleDto makeSingleDto = listBox.SelectedItem as DishSpecialMakeSingleDto;
                if (quickOrder != null)
                {
                    this.DishCode.Text = quickOrder.DishCode;
                    this.DishName.Text = quickOrder.ViewName;
                    this.DishCode.DataContext = quickOrder;
                    SetSpecialMakeData(quickOrder.DishCode);
                }
                else if (makeSingleDto != null)
                {
                    string name = this.DishName.Text.ToString();
                    this.DishName.Text = name + "-" + makeSingleDto.MakeName;
                    this.DishNumber.Text = "1";
                    this.DishNumber.Focus();
                    this.DishNumber.SelectAll();
                }
            }

            // Any key other than Return and the arrows sends focus back to the code box with the
            // caret at the end of its text, while the arrows keep browsing the list.
            if (e.Key != Key.Return && e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Left && e.Key != Key.Right)
            {
                this.DishCode.Focus();
                this.DishCode.SelectionStart = this.DishCode.Text.Length;
            }
        }
        #endregion
    }
}
