/*
 * Drives the fast-food cart panel. It shows a strip of bill tabs (the live order plus any hung
 * bills), the cart lines of the selected bill, and buttons to change quantities, clear, hang or
 * settle. The shared state is ParentWindow.frameTempMenu.DataContext: it holds the selected menu
 * id, or null, which means the first non-hung FastFood menu returned by MenuService. LoadingBill
 * rebuilds the tabs and LoadingTempMenu rebuilds the cart from freshly queried menus; both are
 * started through delegate BeginInvoke and then post their work to the UI dispatcher. Each cart
 * edit re-queries the menu, changes its UserTempMenus, saves it and then reports the new count to
 * DishPage, while two static Menu events let outside changes trigger the same reloads.
 */
namespace SOLRITRA.Client.CY.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Xml;

    using SOLRITRA.Client.CY.Helper;
    using SOLRITRA.Client.CY.Modules;
    using SOLRITRA.Client.CY.Modules.Util;
    using SOLRITRA.Client.CY.UserControls;
    using SOLRITRA.Client.CY.Views;
    using SOLRITRA.Client.DtoModel.ViewModel;
    using SOLRITRA.Client.Model;
    using SOLRITRA.Client.Service;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;

    using Menu = SOLRITRA.Client.DtoModel.ViewModel.Menu;

    /// <summary>
    /// TempMenu.xaml 的交互逻辑
    /// </summary>
    public partial class TempMenu
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string MenuId { get; set; }

        /// <summary>
        /// Menus are read, saved and deleted only through this instance, either by id or by
        /// business model.
        /// </summary>
        private MenuService menuService = new MenuService();

        private UserTempMenuOption tempHelper = new UserTempMenuOption();
        /// <summary>
        /// Cart lines of the displayed menu, refilled by LoadingTempMenu and sorted newest first
        /// there; the edit handlers build their own local list instead of using this one.
        /// </summary>
        private List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();

        /// <summary>
        /// The menu whose lines are currently drawn, replaced on every LoadingTempMenu run and
        /// possibly null. Checkout and the per-line window buttons read its Id and lines from here
        /// rather than querying again.
        /// </summary>
        private Menus menus = new Menus();

        /// <summary>
        /// Result of the last FastFood query; LoadingBill narrows it in place to hung bills only,
        /// after picking the live order out of it.
        /// </summary>
        private List<Menus> lst = new List<Menus>();

        /// <summary>
        /// 父窗体
        /// </summary>
        public MainWindow ParentWindow { get; set; }

        /// <summary>
        /// Receives ChangeSecondAction and ChangeDishAction after each saved add, subtract or
        /// delete, so it has to be assigned before those buttons are used.
        /// </summary>
        public DishShow DishPage { get; set; }

        /// <summary>
        /// Queues the bill and cart loads straight away. Those loads run later on the dispatcher
        /// and read ParentWindow.frameTempMenu, so the creator has to assign ParentWindow in the
        /// same UI-thread work that constructs the page.
        /// </summary>
        public TempMenu()
        {
            InitializeComponent();
            // Placeholder label until a loaded menu supplies its own TableName.
            this.tableName.Content = Session.TableInfo.DefaultTableName;
            this.ActionBill();

            // A cart notification rebuilds only the cart lines, while a bill notification rebuilds
            // both the tabs and the cart.
            Menu.SendMessageCart += Action;
            Menu.SendmessageBill += this.ActionBill;
        }

        /// <summary>
        /// Clears the drawn lines first because LoadingTempMenu only appends controls and would
        /// otherwise add them next to stale ones.
        /// </summary>
        public void Action()
        {
            this.tempMenuPanel.Children.Clear();
            ThreadDish Thread = new ThreadDish(this.LoadingTempMenu);
            Thread.BeginInvoke(null, null);

        }
        /// <summary>
        /// Queues the tab rebuild and the cart rebuild as two separate asynchronous calls, with
        /// Menu.SecondLoading called in between. The cart load reads the frameTempMenu.DataContext
        /// that the tab load may set to the live order's id.
        /// </summary>
        public void ActionBill()
        {
            ThreadBill Thread = new ThreadBill(this.LoadingBill);
            Thread.BeginInvoke(null, null);

            Menu.SecondLoading();

            ThreadDish Thread2 = new ThreadDish(this.LoadingTempMenu);
            Thread2.BeginInvoke(null, null);

        }
        /// <summary>
        /// Runs ChangePointBillUI through the same thread-pool-then-dispatcher path as the loaders.
        /// </summary>
        public void ChangePointBillAction()
        {
            ThreadPointBill Thread = new ThreadPointBill(this.ChangePointBillUI);
            Thread.BeginInvoke(null, null);
        }
        /// <summary>
        /// 向左移动按钮事件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToLeftMove_Click(object sender, RoutedEventArgs e)
        {
            // Each click scrolls the tab strip by a fixed 40 device-independent pixels.
            double iOffset = this.sysFunctionView.HorizontalOffset;
            this.sysFunctionView.ScrollToHorizontalOffset(iOffset + 40);

            // The arrows swap only when the end is reached. For example, offset 160 plus viewport
            // 240 equals a panel width of 400, so GetIsBottom is true, this arrow hides and the
            // opposite one shows.
            if (this.GetIsBottom(this.sysFunctionView, this.sysFunctionPanel))
            {
                this.btnToLeftMove.Visibility = Visibility.Collapsed;
                this.btnToRightMove.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 向右滑动事件按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToRightMove_Click(object sender, RoutedEventArgs e)
        {
            double iOffset = this.sysFunctionView.HorizontalOffset;
            this.sysFunctionView.ScrollToHorizontalOffset(iOffset - 40);

            // iOffset is the offset from before this scroll, so a click that moves the strip from
            // 40 down to 0 leaves the arrows as they are; only a click made while already at 0
            // swaps them back.
            if (iOffset == 0)
            {
                this.btnToLeftMove.Visibility = Visibility.Visible;
                this.btnToRightMove.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reports whether the viewport's right edge lines up with the end of the panel. It adds
        /// the scroll offset to the viewport width and compares the sum with the panel's
        /// ActualWidth for exact equality.
        /// </summary>
        private bool GetIsBottom(ScrollViewer scr, WrapPanel panel)
        {
            // get desired offset
            double offs = scr.HorizontalOffset;

            // get view size of scroll viewer
            double viewSize = scr.ViewportWidth;

            // get total size of the child elements
            double totalSize = panel.ActualWidth;

            // if the visible range is the same as the max range, we are at top or bottom
            if (offs + viewSize == totalSize)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 点菜单切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSwitchBill_Click(object sender, RoutedEventArgs e)
        {
            // Tab buttons carry a menu id as DataContext; the live-order tab holds null when no
            // live order existed at load time.
            Button btn = (Button) sender;
            string menuId = "";
            // A null id leaves frameTempMenu.DataContext null, so LoadingTempMenu falls back to
            // the first non-hung FastFood menu. In both branches the panel is cleared before the
            // queued reload appends the new lines.
            if (btn.DataContext == null)
            {
                this.ParentWindow.frameTempMenu.DataContext = null;
                tempMenuPanel.Children.Clear();

                ThreadDish Thread2 = new ThreadDish(this.LoadingTempMenu);
            	Thread2.BeginInvoke(null, null);
            }
            else
            {

                // The tab's id becomes the selection key that LoadingTempMenu and the edit
                // handlers query by.
                menuId = btn.DataContext.ToString();
                this.ParentWindow.frameTempMenu.DataContext = menuId;
                tempMenuPanel.Children.Clear();

                ThreadDish Thread2 = new ThreadDish(this.LoadingTempMenu);
            	Thread2.BeginInvoke(null, null);
            }
            Menu.SecondLoading();
        }

        /// <summary>
        /// 点菜向上移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToUpMove_Click(object sender, RoutedEventArgs e)
        {
            this.tempMenuPanel.PageUp();
        }

        /// <summary>
        /// 点菜单向下移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToDownMove_Click(object sender, RoutedEventArgs e)
        {
            this.tempMenuPanel.PageDown();
        }

        /// <summary>
        /// 加载购物车
        /// </summary>
        private void LoadingTempMenu()
        {
            // Called on a thread-pool thread, but it immediately posts all its work to the
            // dispatcher because it touches controls, so the body runs on the UI thread. At the
            // end the collect button shows totals: lines with Number 1 and 2 and TotalFee 15 and
            // 30 give 收款 3份 ￥45.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (ThreadStart)(() =>
            {
                this.menus = new Menus();
                // With a null selection, all FastFood menus are queried and the first one whose
                // IsHangBill is False is shown, so menus stays null if there is none. A non-null
                // selection is treated as a menu id.
                if (this.ParentWindow.frameTempMenu.DataContext == null)
                {
                    this.lst = this.menuService.Query(BusinessModel.FastFood, "");
                    this.lstUserTempMenu = new List<UserTempMenu>();
                    if (this.lst != null)
                        this.menus = this.lst.Where(x => x.IsHangBill == DefaultBoolean.False).FirstOrDefault();
                }
                else
                {
                    this.menus = this.menuService.Query(this.ParentWindow.frameTempMenu.DataContext.ToString());
                }

                // Restyles the tabs so the selected one uses ButtonPointDish. The null-id tab
                // matches a null selection, any other tab matches when its id string equals the
                // selection, and the rest get ButtonCancell1. The foreach cast expects every child
                // to be a Button, which is what LoadingBill adds.
                foreach (Button btnPoint in this.sysFunctionPanel.Children)
                {
                    if (btnPoint.DataContext == null && this.ParentWindow.frameTempMenu.DataContext == null)
                        btnPoint.Style = this.FindResource("ButtonPointDish") as Style;
                    else if (this.ParentWindow.frameTempMenu.DataContext != null && btnPoint.DataContext != null && btnPoint.DataContext.ToString() == this.ParentWindow.frameTempMenu.DataContext.ToString())
                        btnPoint.Style = this.FindResource("ButtonPointDish") as Style;
                    else
                        btnPoint.Style = this.FindResource("ButtonCancell1") as Style;
                }
                if (this.menus != null)
                {
                    this.lstUserTempMenu = this.menus.UserTempMenus == null
                                         ? new List<UserTempMenu>()
                                         : this.menus.UserTempMenus;

                    // The clear, hang and collect buttons carry the menu id so their handlers can
                    // query it.
                    this.btnClearCart.DataContext = this.menus.Id;
                    this.btnHangBill.DataContext = this.menus.Id;
                    this.btnCollection.DataContext = this.menus.Id;
                    this.tableName.Content = this.menus.TableName;

                    this.btnHangBill.Content = "挂单";
                    // The label follows the menu state: a hung bill shows 清除挂单, and clicking
                    // deletes it; any other menu shows 挂单, and clicking hangs it.
                    if (this.menus.IsHangBill == DefaultBoolean.True)
                    {
                        this.btnHangBill.Content = "清除挂单";
                    }
                }
                else
                {
                    // With no menu, the table label and the three button ids are blanked to empty
                    // strings, which the hang handler rejects.
                    this.tableName.Content = "";
                    this.btnClearCart.DataContext = "";
                    this.btnHangBill.DataContext = "";
                    this.btnCollection.DataContext = "";
                    this.tableName.Content = "";
                }

                // Sorted newest first by CreateOn, so the first control built is the most recent
                // line, and that is the one drawn expanded.
                this.lstUserTempMenu = this.lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();

                // i counts from 1, so isFirst is true only for the first line. The CartDishControl
                // created with new is replaced by the one GetDishCart returns.
                int i = 0;
                foreach (var tempMenu in this.lstUserTempMenu)
                {
                    i++;
                    bool isFirst = false;
                    CartDishControl grdWinfoDish = new CartDishControl();

                    if (i == 1)
                    {
                        isFirst = true;
                    }
                    grdWinfoDish = GetDishCart(tempMenu, isFirst);

                    tempMenuPanel.Children.Add(grdWinfoDish);
                }
                //合计菜品数量和总金额

                this.btnCollection.Content = "收款 "
                            + this.lstUserTempMenu.Sum(x => x.Number) + "份 ￥" + this.lstUserTempMenu.Sum(x => x.TotalFee);
            }));
        }

        /// <summary>
        /// 加载挂单
        /// </summary>
        private void LoadingBill()
        {
            // Rebuilds the tab strip on the dispatcher. In both branches the first tab is the live
            // order (点菜单), and it is followed by one tab per hung bill when menus exist.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (ThreadStart)(() =>
            {
                this.lst = this.menuService.Query(BusinessModel.FastFood, "");
                this.sysFunctionPanel.Children.Clear();
                if (this.lst != null)
                {
                    #region 点菜单显示
                    Button btnPoint = new Button();
                    // The first non-hung menu becomes both the live-order tab's id and the current
                    // selection, so a bill reload moves the selection back to the live order. With
                    // none, the tab keeps a null DataContext and the selection is left unchanged.
                    Menus m1 = this.lst.Where(x => x.IsHangBill == DefaultBoolean.False).FirstOrDefault();
                    if (m1 != null)
                    {
                        btnPoint.DataContext = m1.Id;
                        ParentWindow.frameTempMenu.DataContext = m1.Id;
                    }

                    btnPoint.Content = "点菜单";
                    btnPoint.Click += this.btnSwitchBill_Click;
                    btnPoint.Style = this.FindResource("ButtonPointDish") as Style;

                    this.sysFunctionPanel.Children.Add(btnPoint);

                    #endregion

                    #region 挂单显示
                    // From here lst holds only hung bills, numbered in query order, so three hung
                    // bills get the tabs 挂单1 to 挂单3.
                    this.lst = this.lst.Where(x => x.IsHangBill == DefaultBoolean.True).ToList();

                    int i = 0;
                    foreach (var menu in this.lst)
                    {
                        i++;
                        Button btn = new Button();
                        btn.Content = "挂单" + i;
                        btn.DataContext = menu.Id;
                        btn.Style = this.FindResource("ButtonCancell1") as Style;
                        btn.Click += this.btnSwitchBill_Click;
                        this.sysFunctionPanel.Children.Add(btn);
                    }
                    #endregion
                }
                else
                {
                    #region 点菜单显示
                    // With no FastFood menus at all, only the live-order tab is shown and the
                    // selection is reset to null, so the cart falls back to a fresh query.
                    Button btnPoint = new Button();
                    btnPoint.Content = "点菜单";
                    btnPoint.Style = this.FindResource("ButtonPointDish") as Style;
                    btnPoint.Click += this.btnSwitchBill_Click;
                    this.sysFunctionPanel.Children.Add(btnPoint);
                    this.ParentWindow.frameTempMenu.DataContext = null;
                    #endregion
                }
            }));
        }


        /// <summary>
        /// Builds one cart-line control. It sets the name, the pack label and a detail text made
        /// from specials and combo contents, then binds the line's Id to the keypad buttons.
        /// </summary>
        private CartDishControl GetDishCart(UserTempMenu tempMenu, bool isFirst = false)
        {
            CartDishControl grdWinfoDish = new CartDishControl();

            grdWinfoDish.dishName.Text = tempMenu.ItemName;

            // Pack items show 取消打包 so the same button reverses the packing; other items keep the
            // control's default label.
            if (tempMenu.SpecialType == ItemType.Pack)
            {
                grdWinfoDish.btnPack.Content =  "取消打包";
            }

            // Each make and flavor option adds its name, plus its price when above zero, separated
            // by spaces: 辣 at 0 and 加蛋 at 2 give "辣 加蛋 ￥2 ". Both the IsSpecial flag and a
            // non-null list are required.
            string special = "";
            if (tempMenu.IsSpecialMake && tempMenu.SpecialMake != null)
            {
                foreach (var s in tempMenu.SpecialMake)
                {
                    if (s.Price > 0)
                    {
                        special += s.Name + " ￥" + s.Price + " ";
                    }
                    else
                    {
                        special += s.Name + " ";
                    }
                }
            }

            if (tempMenu.IsSpecialFlavor && tempMenu.SpecialFlavor != null)
            {
                foreach (var s in tempMenu.SpecialFlavor)
                {
                    if (s.Price > 0)
                    {
                        special += s.Name + " ￥" + s.Price + " ";
                    }
                    else
                    {
                        special += s.Name + " ";
                    }
                }
            }

            // Combo parts are listed one per line as name×count plus unit, with each line ending
            // in CRLF.
            if (tempMenu.ItemType == OrderItemType.Combo && tempMenu.ComboMenu != null)
            {
                foreach (var s in tempMenu.ComboMenu)
                {
                    special += s.ComboName + "×" + s.Number + s.Unit + "\r\n";
                }
            }



            grdWinfoDish.special.Text = special;

            // Only the newest line opens its keypad. The size argument uses integer division, so a
            // 40-character detail gives 40 / 37 * 16 = 16.
            if (isFirst)
            {
                this.btnDown(grdWinfoDish, special.Length / 37 * 16);
            }

            //点菜数按钮事件绑定
            for (int i = 0; i < grdWinfoDish.wrapPanelKeys.Children.Count; i++)
            {
                // Every keypad child is cast to Button and given the cart line's Id, which the
                // per-line handlers read back from sender.DataContext.
                Button btnNumber = (Button)grdWinfoDish.wrapPanelKeys.Children[i];
                btnNumber.DataContext = tempMenu.Id;
                grdWinfoDish.wrapPanelKeys.Children[i] = btnNumber;
            }
            return grdWinfoDish;
        }

        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddDish_Click(object sender, RoutedEventArgs e)
        {
            // Walks up Button, StackPanel, Grid, CartDishControl, so the button has to sit in
            // exactly that nesting. The line id is read from the StackPanel's DataContext.
            Button btnAdd = (Button)sender;
            StackPanel stackPanel = (StackPanel)btnAdd.Parent;
            Grid gridNumber = (Grid)stackPanel.Parent;

            CartDishControl cardDish = gridNumber.Parent as CartDishControl;

            string itemCode = "";
            string siblingsCode = "";
            bool isCombo = false;
            decimal number = 0;
            decimal comboNumber = 0;

            OrderItemType itemType = OrderItemType.Dish;


            string id = stackPanel.DataContext.ToString();

            //从购物车里获取菜品
            List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
            UserTempMenu tempMenu = new UserTempMenu();

            Menus menus = new Menus();
            // The menu is re-queried from storage instead of using the cached field, so the edit
            // starts from saved state. If nothing is selected, menus stays a new empty Menus and
            // the line list stays empty.
            if (this.ParentWindow.frameTempMenu.DataContext != null)
            {
                menus = this.menuService.Query(this.ParentWindow.frameTempMenu.DataContext.ToString());
                if (menus != null)
                    lstUserTempMenu = menus.UserTempMenus == null
                                      ? new List<UserTempMenu>()
                                      : menus.UserTempMenus;
            }

            if (id != null && id != "")
            {
                // Ids are compared by string equality. The first match is the one edited, and
                // every line with that id is dropped before the edited line is appended again.
                IEnumerable<UserTempMenu> originalDishes = lstUserTempMenu.Where(x => x.Id == id);

                if (originalDishes != null && originalDishes.Count() > 0)
                {
                    tempMenu = originalDishes.FirstOrDefault();

                    // itemCode is the prefixed key passed to ChangeDishAction: "Combo", "Spec" or
                    // "Dish" plus the code, or empty for other types. siblingsCode is
                    // ComboKindCode for combos and SecondCode otherwise.
                    if (tempMenu.ItemType == OrderItemType.Combo)
                    {
                        itemCode = "Combo" + tempMenu.ItemCode;
                        siblingsCode = tempMenu.ComboKindCode;
                        isCombo = true;
                    }
                    else if (tempMenu.ItemType == OrderItemType.MultSpecDish)
                    {
                        itemCode = "Spec" + tempMenu.SpecCode;
                        siblingsCode = tempMenu.SecondCode;
                    }
                    else if (tempMenu.ItemType == OrderItemType.Dish)
                    {
                        itemCode = "Dish" + tempMenu.ItemCode;
                        siblingsCode = tempMenu.SecondCode;
                    }
                    else
                    {
                        itemCode = "";
                    }

                    //把要删除的菜剔除
                    lstUserTempMenu = lstUserTempMenu.Where(x => x.Id != tempMenu.Id).ToList();

                    // Every make and flavor option's Number rises by one along with the line. For
                    // example, a line at 2 with one flavor at 2 goes to 3 and 3.
                    if (tempMenu.IsSpecialMake)
                    {
                        tempMenu.SpecialMake.ForEach(x => x.Number = x.Number + 1);
                    }

                    if (tempMenu.IsSpecialFlavor)
                    {
                        tempMenu.SpecialFlavor.ForEach(x => x.Number = x.Number + 1);
                    }

                    tempMenu.Number += 1;
                    number = tempMenu.Number;
                    itemType = tempMenu.ItemType;
                    // The edited line is appended at the end of the stored list; display order
                    // comes from CreateOn, not list position.
                    lstUserTempMenu.Add(tempMenu);
                }

                // The whole line list is written back and saved, even when no line matched.
                menus.UserTempMenus = lstUserTempMenu;

                if (this.menuService.Save(menus))
                {
                    // For combos DishPage gets the total over all combo lines after the edit:
                    // combo lines at 2 and 3 give 5.
                    if (isCombo)
                    {
                        comboNumber = Convert.ToDecimal(lstUserTempMenu.Where(x => x.ItemType == OrderItemType.Combo).Sum(x => x.Number));
                    }
                    // DishPage is notified only after Save succeeds.
                    this.DishPage.ChangeSecondAction(siblingsCode, number, isCombo, comboNumber);
                    this.DishPage.ChangeDishAction(itemCode, number, itemType);
                }
            }
        }

        /// <summary>
        /// 减按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubtractDish_Click(object sender, RoutedEventArgs e)
        {
            Button btnSubtract = (Button)sender;
            StackPanel stackPanel = (StackPanel)btnSubtract.Parent;
            Grid gridNumber = (Grid)stackPanel.Parent;
            CartDishControl cardDish = gridNumber.Parent as CartDishControl;

            string tempMenuDishId = stackPanel.DataContext.ToString();

            string itemCode = "";
            string siblingsCode = "";
            bool isCombo = false;
            decimal number = 0;
            decimal comboNumber = 0;
            OrderItemType itemType = OrderItemType.Dish;

            //从购物车里获取菜品
            List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
            UserTempMenu tempMenu = new UserTempMenu();
            XmlDocument root = new XmlDocument();

            Menus menus = new Menus();
            if (this.ParentWindow.frameTempMenu.DataContext != null)
            {
                menus = this.menuService.Query(this.ParentWindow.frameTempMenu.DataContext.ToString());
                if (menus != null) lstUserTempMenu = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;

            }

            // Same lookup and key building as the add handler, but here the counts fall by one.
            if (tempMenuDishId != null && tempMenuDishId != "")
            {
                IEnumerable<UserTempMenu> originalDishes = lstUserTempMenu.Where(x => x.Id == tempMenuDishId);

                if (originalDishes != null && originalDishes.Count() > 0)
                {
                    tempMenu = originalDishes.FirstOrDefault();

                    if (tempMenu.ItemType == OrderItemType.Combo)
                    {
                        itemCode = "Combo" + tempMenu.ItemCode;
                        siblingsCode = tempMenu.ComboKindCode;
                        isCombo = true;
                    }
                    else if (tempMenu.ItemType == OrderItemType.MultSpecDish)
                    {
                        itemCode = "Spec" + tempMenu.SpecCode;
                        siblingsCode = tempMenu.SecondCode;
                    }
                    else if (tempMenu.ItemType == OrderItemType.Dish)
                    {
                        itemCode = "Dish" + tempMenu.ItemCode;
                        siblingsCode = tempMenu.SecondCode;
                    }
                    else
                    {
                        itemCode = "";
                    }
                    //把要删除的菜剔除
                    lstUserTempMenu = lstUserTempMenu.Where(x => x.Id != tempMenu.Id).ToList();

                    if (tempMenu.IsSpecialMake)
                    {
                        tempMenu.SpecialMake.ForEach(x => x.Number = x.Number - 1);
                    }

                    if (tempMenu.IsSpecialFlavor)
                    {
                        tempMenu.SpecialFlavor.ForEach(x => x.Number = x.Number - 1);
                    }

                    // A line that reaches 0 is not appended again, which removes it. A line at 1
                    // disappears, and a line at 3 becomes 2 and goes back to the end of the list.
                    tempMenu.Number -= 1;
                    number = tempMenu.Number;
                    itemType = tempMenu.ItemType;
                    if (tempMenu.Number != 0)
                        lstUserTempMenu.Add(tempMenu);
                }
                //对购物车进行重置
                menus.UserTempMenus = lstUserTempMenu;

                if (this.menuService.Save(menus))
                {
                    if (isCombo)
                    {
                        comboNumber = Convert.ToDecimal(lstUserTempMenu.Where(x => x.ItemType == OrderItemType.Combo).Sum(x => x.Number));
                    }
                    this.DishPage.ChangeSecondAction(siblingsCode, number, isCombo, comboNumber);
                    this.DishPage.ChangeDishAction(itemCode, number, itemType);

                    // Menu.CartLoding runs when the count reached 0, and also when the id matched
                    // nothing, because number then keeps its initial 0. A nonzero count leaves the
                    // drawn controls untouched here.
                    if (number == 0)
                        Menu.CartLoding();


                }
            }
        }

        /// <summary>
        /// Expands one line's keypad. It finds the owning CartDishControl through the fixed parent
        /// chain, shows wrapPanelKeys and sets Height to NaN so the panel sizes to its content. The
        /// up button is taken as child 1 of the down button's visual parent, so the two buttons
        /// must stay in that order.
        /// </summary>
        private void btnDown_Clik(object sender, EventArgs e)
        {
            Button btnDown = sender as Button;

            CartDishControl track = ((btnDown.Parent as StackPanel).Parent as Grid).Parent as CartDishControl;

            WrapPanel panel = track.FindName("wrapPanelKeys") as WrapPanel;

            TextBlock text = track.FindName("special") as TextBlock;

            object contentItem = btnDown.DataContext;
            DependencyObject top = VisualTreeHelper.GetParent(btnDown);
            Button btnUp = VisualTreeHelper.GetChild(top, 1) as Button;

            btnDown.Visibility = Visibility.Collapsed;
            btnUp.Visibility = Visibility.Visible;
            panel.Visibility = Visibility.Visible;

            panel.Height = Double.NaN;
        }

        /// <summary>
        /// Mirror of btnDown_Clik: collapses the keypad with Height 0 and expects the down button
        /// as child 0 of the same parent.
        /// </summary>
        private void btnUp_Clik(object sender, EventArgs e)
        {
            Button btnUp = sender as Button;
            CartDishControl track = ((btnUp.Parent as StackPanel).Parent as Grid).Parent as CartDishControl;

            WrapPanel panel = track.FindName("wrapPanelKeys") as WrapPanel;

            TextBlock text = track.FindName("special") as TextBlock;

            object contentItem = btnUp.DataContext;
            DependencyObject top = VisualTreeHelper.GetParent(btnUp);
            Button btnDown = VisualTreeHelper.GetChild(top, 0) as Button;

            btnUp.Visibility = Visibility.Collapsed;
            btnDown.Visibility = Visibility.Visible;
            panel.Visibility = Visibility.Collapsed;

            panel.Height = 0;
        }

        /// <summary>
        /// Same expansion as btnDown_Clik, but applied to a control that GetDishCart is still
        /// building and has not yet added to the panel. It therefore reaches the buttons through
        /// the control's fields rather than through parent lookups.
        /// </summary>
        private void btnDown(object sender, int size)
        {
            CartDishControl track = (CartDishControl)sender;
            object contentItem = track.btnDown.DataContext;


            track.btnDown.Visibility = Visibility.Collapsed;
            track.btnUp.Visibility = Visibility.Visible;

            track.wrapPanelKeys.Visibility =  Visibility.Visible;
                

            track.wrapPanelKeys.Height = double.NaN;
        }

        /// <summary>
        /// 清空购物车按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearCart_Click(object sender, RoutedEventArgs e)
        {
            Button btnCart = (Button)sender;

            // A missing menu id shows the empty-cart toast; otherwise the cart is cleared without
            // asking.
            if (btnCart.DataContext == null || btnCart.Content.ToString() == "")
            {
                DialogUtil.Toast(this.ParentWindow, "购物车没有菜品", 500, false);
                return;
            }

            string currMenuId = (btnCart.DataContext).ToString();

            List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();

            Menus menus = this.menuService.Query(currMenuId);

            if (menus != null)
            {
                // Setting UserTempMenus to null empties the cart but keeps the menu record;
                // LoadingTempMenu treats a null list as empty.
                menus.UserTempMenus = null;
                this.tempMenuPanel.Children.Clear();

                if (this.menuService.Save(menus))
                {
                    ThreadDish Thread = new ThreadDish(this.LoadingTempMenu);
                    Thread.BeginInvoke(null, null);
                    Menu.SecondLoading();

                }
            }

        }

        private void btnHangBill_Click(object sender, RoutedEventArgs e)
        {
            Button btnBill = (Button)sender;

            // An empty id is what LoadingTempMenu sets when it found no menu.
            if (btnBill.DataContext == null || btnBill.DataContext.ToString() == "")
            {
                DialogUtil.Toast(this.ParentWindow, "此点菜单为空不能挂单", 500, false);
                return;
            }

            string currMenuId = (btnBill.DataContext).ToString();

            Menus menus = this.menuService.Query(currMenuId);
            // An already-hung bill has its whole menu record deleted. Any other menu must have at
            // least one line; it is then flagged IsHangBill True and saved.
            if (menus.IsHangBill == DefaultBoolean.True)
            {
                if (this.menuService.Delete(menus.Id))
                {
                    // After either change the selection returns to null, so the next load picks
                    // the live order; then BillLoading, CartLoding and SecondLoading are called in
                    // that order.
                    this.MenuId = null;
                    this.ParentWindow.frameTempMenu.DataContext = null;
                    Menu.BillLoading();
                    Menu.CartLoding();
                    Menu.SecondLoading();
                }
            }
            else
            {
                if (menus.UserTempMenus == null || menus.UserTempMenus.Count() == 0)
                {
                    DialogUtil.Toast(this.ParentWindow, "此点菜单为空不能挂单", 500, false);
                    return;
                }
                menus.IsHangBill = DefaultBoolean.True;
                if (this.menuService.Save(menus))
                {
                    this.MenuId = null;
                    this.ParentWindow.frameTempMenu.DataContext = null;

                    Menu.BillLoading();
                    Menu.CartLoding();
                    Menu.SecondLoading();
                }
            }
        }

        /// <summary>
        /// 结账按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCollection_Click(object sender, RoutedEventArgs e)
        {
            //判断是否存在菜
            if (this.menus == null || this.menus.UserTempMenus == null || this.menus.UserTempMenus.Count == 0)
            {
                DialogUtil.Toast(this.ParentWindow, "菜单为空请先点菜之后再结账", 500, false);
                return;
            }
            // The checks use this.menus as last loaded, not a fresh query. On the default table,
            // unless the store parameter AutoDinnerCardNo is true, a dinner card number must be
            // entered first. Cancelling that dialog aborts checkout, and an entered number is
            // stored in BrandCode of the cached menu.
            if (Session.TableInfo.DefaultTableCode == this.menus.TableCode &&
                    !new SysParamService().GetValue<bool>(Session.StoreId, "AutoDinnerCardNo"))
            {
                var frm = new InputDinnerCardNoWindow("");
                if (!frm.ShowDialog(this.ParentWindow).Value)
                {
                    return;
                }
                this.menus.BrandCode = frm.DinnerCardNo;
            }
            // SettleWindow receives only the menu id. On a true result the selection resets to
            // null and both the tabs and the cart are reloaded, with the panel cleared first.
            SettleWindow wind = new SettleWindow(menus.Id);

            if (wind.ShowDialog(this.ParentWindow).Value)
            {
                this.ParentWindow.frameTempMenu.DataContext = null;
                ThreadBill Thread = new ThreadBill(this.LoadingBill);
                Thread.BeginInvoke(null, null);

                Menu.SecondLoading();

                this.tempMenuPanel.Children.Clear();
                ThreadDish Thread2 = new ThreadDish(this.LoadingTempMenu);
                Thread2.BeginInvoke(null, null);
            }
            else
            {
                if (wind.MenuCancel)
                {
                }

            }
        }

        private void btnPractice_Click(object sender, RoutedEventArgs e)
        {
            Button btnPractice = (Button)sender;
            string tempMenuId = (btnPractice.DataContext).ToString();
            // Each per-line window gets the displayed menu's Id plus the line id from the clicked
            // button, and is shown only when its IsShow or isShow flag is set after construction.
            MakeWindow dishWindow = new MakeWindow(this.menus.Id, false, tempMenuId, null);
            if (dishWindow.IsShow)
                dishWindow.Show();
        }

        private void btnTaste_Click(object sender, RoutedEventArgs e)
        {
            Button btnTaste = (Button)sender;
            string tempMenuId = (btnTaste.DataContext).ToString();
            FlavorWindow dishWindow = new FlavorWindow(this.menus.Id, tempMenuId);
            if (dishWindow.isShow)
                dishWindow.Show();
        }

        private void btnPack_Click(object sender, RoutedEventArgs e)
        {
            Button btnPack = (Button)sender;
            string tempMenuId = (btnPack.DataContext).ToString();
            PackageWindow dishWindow = new PackageWindow(this.menus.Id, tempMenuId);
            if (dishWindow.isShow)
                dishWindow.Show();
        }

        private void btnNumber_Click(object sender, RoutedEventArgs e)
        {
            Button btnNumber = (Button)sender;
            string tempMenuId = (btnNumber.DataContext).ToString();
            ModifyNumberWindow dishWindow = new ModifyNumberWindow(this.menus.Id, tempMenuId);
            // Unlike the other per-line windows, this one opens without a flag check.
            dishWindow.Show();
        }

        /// <summary>
        /// Removes every line with the button's id, saves, redraws the cart and reports a count of
        /// 0 to DishPage. The variable name holds the same sibling code that the add and subtract
        /// handlers call siblingsCode.
        /// </summary>
        private void btnDelDish_Click(object sender, RoutedEventArgs e)
        {
            Button btnDelDish = (Button)sender;
            string tempMenuDishId = btnDelDish.DataContext.ToString();
            string itemCode = "";
            decimal number = 0;
            string name = "";

            bool isCombo = false;
            decimal comboNumber = 0;
            OrderItemType itemType = OrderItemType.Dish;


            //从购物车里获取菜品
            List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
            UserTempMenu tempMenu = new UserTempMenu();

            Menus menus = this.menuService.Query(this.ParentWindow.frameTempMenu.DataContext.ToString());
            if (menus != null)
                lstUserTempMenu = menus.UserTempMenus;
            if (tempMenuDishId != null && tempMenuDishId != "")
            {
                IEnumerable<UserTempMenu> originalDishes = lstUserTempMenu.Where(x => x.Id == tempMenuDishId);

                if (originalDishes != null && originalDishes.Count() > 0)
                {
                    tempMenu = originalDishes.FirstOrDefault();

                    if (tempMenu.ItemType == OrderItemType.Combo)
                    {
                        itemCode = "Combo" + tempMenu.ItemCode;
                        name = tempMenu.ComboKindCode;
                        isCombo = true;
                    }
                    else if (tempMenu.ItemType == OrderItemType.MultSpecDish)
                    {
                        itemCode = "Spec" + tempMenu.SpecCode;
                        name = tempMenu.SecondCode;
                    }
                    else if (tempMenu.ItemType == OrderItemType.Dish)
                    {
                        itemCode = "Dish" + tempMenu.ItemCode;
                        name = tempMenu.SecondCode;
                    }
                    else
                    {
                        itemCode = "";
                    }
                    //把要删除的菜剔除
                    lstUserTempMenu = lstUserTempMenu.Where(x => x.Id != tempMenu.Id).ToList();

                    number = 0;
                    itemType = tempMenu.ItemType;
                }
                menus.UserTempMenus = lstUserTempMenu;

                if (this.menuService.Save(menus))
                {
                    if (isCombo)
                    {
                        comboNumber = Convert.ToDecimal(lstUserTempMenu.Where(x => x.ItemType == OrderItemType.Combo).Sum(x => x.Number));
                    }
                    //点菜车不为空的时候点菜单重绘
                    this.tempMenuPanel.Children.Clear();
                    // This handler redraws the cart from storage itself, whereas add and subtract
                    // leave redrawing to other calls.
                    ThreadDish Thread = new ThreadDish(this.LoadingTempMenu);
                    Thread.BeginInvoke(null, null);

                    this.DishPage.ChangeSecondAction(name, number, isCombo, comboNumber);
                    this.DishPage.ChangeDishAction(itemCode, number, itemType);
                }
            }

        }

        /// <summary>
        /// Gives every tab without an id the current selection's id, so a live-order tab created
        /// while no menu existed later switches to that menu. Tabs that already have an id are left
        /// alone.
        /// </summary>
        private void ChangePointBillUI()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (ThreadStart)(() =>
            {
                foreach (Button btnPoint in this.sysFunctionPanel.Children)
                {
                    if (btnPoint.DataContext == null)
                        btnPoint.DataContext = this.ParentWindow.frameTempMenu.DataContext;
                }
            }));
        }

        /// <summary>
        /// Depth-first walk of the visual tree below obj that returns every descendant of type T at
        /// any depth. Each match is listed before its own descendants, and obj itself is not
        /// included.
        /// </summary>
        public static List<T> GetChildObjects<T>(
        DependencyObject obj) where T : FrameworkElement
        {

            DependencyObject child = null;
            List<T> childList = new List<T>();

            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }

        /// <summary>
        /// Checks only obj's direct visual children and returns the first of type T whose Name
        /// equals name, or null; deeper elements are not searched.
        /// </summary>
        public static T GetChildObject<T>(
            string name, DependencyObject obj) where T : FrameworkElement
        {

            DependencyObject child = null;

            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is T && (child as T).Name == name)
                {
                    return child as T;
                }
            }
            return null;
        }


        /// <summary>
        /// Parameterless delegate types used only so that their BeginInvoke can run the loaders
        /// asynchronously; each loader then posts its work to the dispatcher.
        /// </summary>
        private delegate void ThreadDish();

        private delegate void ThreadBill();

        private delegate void ThreadPointBill();
    }
}
