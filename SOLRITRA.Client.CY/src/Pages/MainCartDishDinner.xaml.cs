/*
 * Drives the dinner ordering page for one table: a grid of dish and combo buttons drawn page by
 * page, and the table's cart of ordered lines. RefreshPageAction copies the table's code, name,
 * start time and guest count into the view model. It then loads the table's menus, or creates and
 * saves an empty one when the query returns null, and redraws the cart and the per-dish count
 * badges. GetCanvasDish gives each badge a name that matches the keys RefreshPageAction passes to
 * SetAngleText. GetStackpanel builds one cart row from ViewModel.Carts and ViewModel.MenuId, both
 * of which RefreshPageAction sets.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Tools;

namespace SOLRITRA.Client.CY.Pages
{
    public partial class MainCartDishDinner : Page
    {

        #region properties

        private SOLRITRA.Client.CY.Views.MainWindows _parentWins = null;
        public MainInnerViewModel ViewModel { get; set; }
        public MainWindows ParentWindows
        {
            get
            {
                return _parentWins;
            }
            set
            {
                _parentWins = value;
            }
        }
        /// <summary>
        /// Passed to menuService.Query by RefreshPageAction, so it must be set before a refresh.
        /// </summary>
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// Must be set before RefreshPageAction runs, which reads it directly.
        /// </summary>
        public TableHouseInfo TableHouseInfo { get; set; }

        /// <summary>
        /// Reloads the table's cart. The table fields are copied straight away. The menu query and
        /// every control update then run in a callback posted to the page's dispatcher, inside the
        /// loading dialog.
        /// </summary>
        public void RefreshPageAction()
        {
            // The small-ticket printing box is checked again on every refresh, whatever it was set
            // to before.
            ck_PrintSmallTicket.IsChecked = true;
            // A null TableHouseInfo throws here, before any loading starts.
            ViewModel.TableCode = TableHouseInfo.TableCode;
            ViewModel.TableName = TableHouseInfo.TableName;
            ViewModel.DateStart = TableHouseInfo.DateStart;
            ViewModel.ManNumber = TableHouseInfo.ManNumber;
            ThreadRefreshPage thread = new ThreadRefreshPage(
                () =>
                {
                    DialogUtil.Loading(this, () =>
                    {
                        // BeginInvoke queues the work on this page's dispatcher at Normal
                        // priority, so the query and the ItemsSource, Content and Focus changes
                        // below run on the thread that owns these controls.
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(() =>
                        {
                            // Queries the menus for this business model and table code. The first
                            // one returned is treated as the table's current menu.
                            var menu = menuService.Query(BusinessModel, TableHouseInfo.TableCode);
                            if (menu != null)
                            {
                                // A non-null but empty result goes to the else below: the cart is
                                // cleared, MenuId becomes empty and ViewModel.Carts keeps its old
                                // value. No new menu is saved in that case, unlike when the result
                                // is null.
                                var lastmenu = menu.FirstOrDefault();
                                if (lastmenu != null)
                                {
                                    // Only the first page of the cart is shown, newest first,
                                    // PageSizeCart lines at a time. With PageSizeCart = 6 and 23
                                    // lines, lines 1 to 6 by CreateOn descending are shown.
                                    // PageIndex is reset to 1 to match.
                                    lBox_CartDish.ItemsSource = lastmenu.UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(PageSizeCart).ToList();
                                    // GetStackpanel later uses MenuId and Carts to find this
                                    // menu's lines.
                                    ViewModel.MenuId = lastmenu.Id;
                                    ViewModel.Carts = menu;
                                }
                                else
                                {
                                    lBox_CartDish.ItemsSource = null;
                                    ViewModel.MenuId = "";
                                }

                                // With no menu an empty list is used, so the badge loop does
                                // nothing and the calls below get no lines.
                                var userTempMenus = lastmenu != null ? lastmenu.UserTempMenus : new List<UserTempMenu>();

                                // The pager label goes back to 1 to match the first page of lines
                                // just shown.
                                PageIndex.Content = 1;

                                GetNewDishView(userTempMenus, ViewModel.InnerDishViewModels, ViewModel.Categorys);

                                // This call, with an empty key and true, runs before the per-line
                                // calls below, which pass false and a badge name.
                                SetAngleText(0, "", true);

                                // A code that appears on several lines is summed and set once per
                                // line, each time with the same total. Repeats therefore give the
                                // same result as one call per code.
                                foreach (var item in userTempMenus)
                                {
                                    decimal sum = 0;
                                    // Specification lines are totalled only against other
                                    // specification lines with the same item code. Every other
                                    // line is totalled against the lines of its type with that
                                    // code. With two spec lines of 1 and 2 for one code, that
                                    // badge shows 3.
                                    if (item.ItemType == OrderItemType.MultSpecDish)
                                        sum =
                                        userTempMenus.Where(x => x.ItemType == OrderItemType.MultSpecDish).
                                            Where(x => x.ItemCode == item.ItemCode).Sum(x => x.Number);
                                    else
                                    {
                                        sum =
                                        userTempMenus.Where(x => x.ItemType == item.ItemType).Where(x => x.ItemCode == item.ItemCode).Sum(x => x.Number);
                                    }
                                    // The key matches the Name that GetCanvasDish gives the badge
                                    // text. It is "ComboNum" plus the code for combos and
                                    // "DishsNum" plus the code for everything else, so a dish with
                                    // code 1021 targets DishsNum1021.
                                    if (item.ItemType == OrderItemType.Combo)
                                        SetAngleText(sum, "ComboNum" + item.ItemCode, false);
                                    else
                                        SetAngleText(sum, "DishsNum" + item.ItemCode, false);
                                }

                                SetCollectionContent(userTempMenus);
                            }
                            else
                            {
                                // A null result means the table has no menu yet. An empty,
                                // not-hung dinner menu with a fresh IdWorker id is built and
                                // passed to Save before the page shows it.
                                var Entity = new Menus()
                                {
                                    IsHangBill = DefaultBoolean.False,
                                    UserTempMenus = new List<UserTempMenu>(),
                                    BusinessModel = SOLRITRA.Utils.Enums.BusinessModel.Dinner,
                                    Id = idWorker.NextId().ToString(),
                                    TableCode = TableHouseInfo.TableCode,
                                    TableName = TableHouseInfo.TableName
                                };

                                menuService.Save(Entity);
                                lBox_CartDish.ItemsSource = null;
                                ViewModel.MenuId = Entity.Id;

                                PageIndex.Content = 1;

                                GetNewDishView(new List<UserTempMenu>(), ViewModel.InnerDishViewModels, ViewModel.Categorys);
                                SetAngleText(0, "", true);
                                SetCollectionContent(new List<UserTempMenu>());
                            }

                            // In quick-order mode the code, name and number inputs are emptied and
                            // the code box takes focus for the next entry. Its DataContext is
                            // cleared too, so no earlier dish stays bound to it.
                            if (ViewModel.IsQuickOrder)
                            {
                                DishCode.Focus();
                                DishCode.Text = "";
                                DishCode.DataContext = null;
                                DishName.Text = "";
                                DishNumber.Text = "";
                            }
                        }));
                    }, "请稍后...", true);
                });
            // Invoke starts the chain. Because the cart work is posted with BeginInvoke, it runs
            // after that call returns rather than inside it.
            thread.Invoke();
        }
        #endregion

        #region attributes 

        /// <summary>
        /// Each page instance creates its own helpers and services through these fields.
        /// </summary>
        ControlsHelper controlsHelper = new ControlsHelper();
        DishOption helperDish = new DishOption();
        UserTempMenuOption helperMenu = new UserTempMenuOption();
        MenuService menuService = new MenuService();
        SysParamService sysParamService = new SysParamService();
        OrderManagerService orderManagerService = new OrderManagerService();

        /// <summary>
        /// Supplies the Id, as a string, for a newly created menu.
        /// </summary>
        private IdWorker idWorker = new IdWorker();

        // Six lines a page, the page size that Menus.Count (the cart's page count) uses.
        public int PageSizeCart = 6;
        public List<SOLRITRA.Client.DtoModel.Domain.KeyValueOptionDto<OrderItemType, string>> LstSellOut = new List<SOLRITRA.Client.DtoModel.Domain.KeyValueOptionDto<OrderItemType, string>>();
        /// <summary>
        /// These three store settings are read once, when the page is constructed, using
        /// Session.StoreId at that moment. A later change to a setting is not seen by this
        /// instance.
        /// </summary>
        bool ImageViewModel = new SysParamService().GetValue<bool>(Session.StoreId, "ShowDishImage");
        bool QuickOrderModel = new SysParamService().GetValue<bool>(Session.StoreId, "QuickOrderModel");
        bool TableCallBill = new SysParamService().GetValue<bool>(Session.StoreId, "TableCallBill");

        SellOutService sellOutService = new SellOutService();
        private BitmapImage notPic = new BitmapImage(noPicUri);
        #endregion

        #region Load


        public MainCartDishDinner()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the dish grid when the page loads, and gives the code box focus in quick-order
        /// mode. Any exception is shown in a message box instead of escaping the Loaded handler.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DishPageQuery(null, true, true);
                if (this.ViewModel.IsQuickOrder)
                {
                    DishCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion



        #region 添加菜品


        #region Dish

        /// <summary>
        /// Redraws one page of dish buttons from lst. pageIndex is zero-based, and the page size is
        /// 28 in image mode or 35 otherwise, so pageIndex 2 in image mode skips 56 items and shows
        /// up to 28. A page past the end leaves the panel empty.
        /// </summary>
        public void GetCanvasDish(List<InnerDishViewModel> lst, int pageIndex = 0)
        {
            Dish_WPanel.Children.Clear();
            var count = this.ViewModel.IsImageModel == DefaultBoolean.True ? 28 : 35;
            List<InnerDishViewModel> temp = lst.Skip(pageIndex * count).Take(count).ToList();
            for (int i = 0; i < temp.Count(); i++)
            {

                // Image mode makes each button 252 wide and starts the text at x = 85, clear of
                // the 80-wide picture placed at x = 2. Without images the text starts at x = 5 on
                // a 200-wide button.
                int width = this.ViewModel.IsImageModel == DefaultBoolean.True ? 252 : 200;
                double diff = this.ViewModel.IsImageModel == DefaultBoolean.True ? 85 : 5;
                Border b = new Border
                {
                    BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(88, 88, 88)),
                    BorderThickness = new Thickness(1),
                    CornerRadius = new System.Windows.CornerRadius(10),
                    Background = new SolidColorBrush(System.Windows.Media.Colors.White),
                    Margin = new Thickness(5, 5, 0, 0),
                };

                // The name is "Combo" or "Dishs" plus DishCode, and the sell-out button below gets
                // the same name, so both buttons of one item carry the same identifier.
                Button btn = new Button
                {
                    Width = width,
                    Height = 90,
                    IsDefault = false,
                    Style = FindResource("BlankButton") as Style,
                    Name = (temp[i].OrderItemType == OrderItemType.Combo ? "Combo" : "Dishs") + temp[i].DishCode
                };

                btn.Click += AddDish_UserControlBtnClicked;
                Canvas canvas = new Canvas
                {
                    Width = width,
                    Height = 90
                };

                if (this.ViewModel.IsImageModel == DefaultBoolean.True)
                {
                    // Items without an image URL get the packaged NoPic image; the rest use the
                    // item's own Bitmap.
                    Uri uri = new Uri("pack://application:,,,/Images/NoPic.jpg", UriKind.Absolute);
                    BitmapImage bitNo = new BitmapImage(uri);
                    Border bImg = new Border
                    {
                        Width = this.ViewModel.IsImageModel == DefaultBoolean.True ? 80 : 0,
                        Height = 70,
                        Background = new ImageBrush
                        {
                            ImageSource = (temp[i].ImageUrl == null || temp[i].ImageUrl == "" ? bitNo : temp[i].Bitmap),
                            Stretch = Stretch.UniformToFill
                        }
                    };
                    bImg.SetValue(Canvas.LeftProperty, 2.0);
                    bImg.SetValue(Canvas.TopProperty, 10.0);
                    bImg.SetValue(Canvas.BottomProperty, 11.0);
                    canvas.Children.Add(bImg);
                }

                // MaxWidth leaves room for the text offset plus 21 pixels: 252 - 85 - 21 = 146 in
                // image mode and 200 - 5 - 21 = 174 otherwise.
                TextBlock newText = new TextBlock
                {
                    Text = temp[i].DishName,
                    Style = FindResource("FontIcon") as Style,
                    MaxWidth = width - diff - 20 - 1,
                    FontSize = 17
                };
                newText.SetValue(Canvas.LeftProperty, diff);
                newText.SetValue(Canvas.TopProperty, 5.0);
                canvas.Children.Add(newText);


                // The red badge is Hidden rather than Collapsed when HaveSomeNum is zero or less,
                // so it keeps its place. Its text's Name is the key that RefreshPageAction passes
                // to SetAngleText.
                Border bNum = new Border
                {
                    Height = 20,
                    Width = 20,
                    Background = new SolidColorBrush(System.Windows.Media.Colors.Red),
                    CornerRadius = new System.Windows.CornerRadius(100),
                    Visibility = temp[i].HaveSomeNum > 0 ? Visibility.Visible : Visibility.Hidden,
                    Child = new TextBlock
                    {
                        Text = temp[i].HaveSomeNum.ToString(),
                        Style = FindResource("FontIcon") as Style,
                        Foreground = new SolidColorBrush(System.Windows.Media.Colors.White),
                        Name = (temp[i].OrderItemType == OrderItemType.Combo ? "ComboNum" : "DishsNum") + temp[i].DishCode
                    }
                };
                bNum.SetValue(Canvas.RightProperty, 1.0);
                bNum.SetValue(Canvas.TopProperty, 1.0);
                canvas.Children.Add(bNum);

                TextBlock dishCodeText = new TextBlock
                {
                    Text = temp[i].DishCode,
                    Style = FindResource("txtDishCode") as Style
                };
                dishCodeText.SetValue(Canvas.LeftProperty, diff);
                dishCodeText.SetValue(Canvas.TopProperty, 30.0);
                canvas.Children.Add(dishCodeText);

                // Built here, but added to the canvas only after its text is set below by item
                // type.
                TextBlock moneyText = new TextBlock
                {
                    Text = "￥" + temp[i].Price.ToString("F2") + "/" + temp[i].UnitName,
                    Style = FindResource("TxtMoney") as Style
                };
                moneyText.SetValue(Canvas.RightProperty, 5.0);
                moneyText.SetValue(Canvas.TopProperty, 60.0);

                TextBlock surText = new TextBlock
                {
                    Text = "限量剩余:" + temp[i].Surplus.ToString(),
                    Style = FindResource("TxtMoney") as Style
                };
                surText.SetValue(Canvas.RightProperty, 5.0);
                surText.SetValue(Canvas.TopProperty, 30.0);
                // The remaining limited stock is shown only when Surplus is above zero.
                if (temp[i].Surplus > 0)
                {
                    canvas.Children.Add(surText);//大于零显示
                }

                // Shown only for items that allow selling out, and Hidden otherwise, so it keeps
                // its place.
                Button btnSellOut = new Button
                {
                    Visibility = temp[i].IsAllowedSellOut == DefaultBoolean.True ? Visibility.Visible : Visibility.Hidden,
                    Style = FindResource("StockButton") as Style,
                    Foreground = this.FindResource("BtnPrimaryBackgroundColor") as SolidColorBrush,
                    Name = (temp[i].OrderItemType == OrderItemType.Combo ? "Combo" : "Dishs") + temp[i].DishCode
                };
                btnSellOut.Click += SellOutDish_BtnSellOutClicked;
                btnSellOut.Content = new TextBlock
                {
                    Text = "\uebc7",
                    Style = FindResource("FontIcon") as Style,
                    FontSize = 28

                };
                btnSellOut.SetValue(Canvas.LeftProperty, diff);
                btnSellOut.SetValue(Canvas.TopProperty, 55.0);
                canvas.Children.Add(btnSellOut);

                moneyText.Text = "￥" + temp[i].Price.ToString("F2") + "/" + temp[i].UnitName;
                // Multi-spec items show their cheapest spec price, so prices 28, 22 and 25 give
                // ￥22.00. With no specs the loop never runs and the label shows ￥0.00.
                if (temp[i].OrderItemType == OrderItemType.MultSpecDish)
                {
                    decimal mix = 0;
                    for (int j = 0; j < temp[i].MultSpec.Count; j++)
                    {
                        if (j == 0)
                            mix = temp[i].MultSpec[j].SpecPrice;
                        if (temp[i].MultSpec[j].SpecPrice < mix)
                            mix = temp[i].MultSpec[j].SpecPrice;
                    }
                    moneyText.Text = "￥" + mix.ToString("F2") + "/" + temp[i].UnitName;
                }
                else if (temp[i].OrderItemType == OrderItemType.Combo)
                {
                    // Combos show the price without a unit name.
                    moneyText.Text = "￥" + temp[i].Price.ToString("F2");
                }
                canvas.Children.Add(moneyText);

                btn.Content = canvas;
                b.Child = btn;
                Dish_WPanel.Children.Add(b);

            }
            // The category list is rebound on every redraw, after the buttons are in place.
            lBox_SecondKinds.ItemsSource = this.ViewModel.Categorys;
        }
        #endregion
        #endregion


        #region 菜单
        /// <summary>
        /// Builds one cart row for dish: name, number, price and up/down buttons, then a line of
        /// extra text from GetSpecialText. The current menu is found in ViewModel.Carts by MenuId.
        /// First throws InvalidOperationException when no menu has that Id.
        /// </summary>
        private StackPanel GetStackpanel(UserTempMenu dish)
        {

            // Ordered newest first, so temp[0] is the most recently added line of the menu.
            List<UserTempMenu> temp = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First()
                .UserTempMenus.OrderByDescending(x => x.CreateOn).ToList();

            StackPanel sp = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(30, 8, 0, 0),
                Width = 170.0
            };

            TextBlock textName = new TextBlock
            {
                FontSize = 16,
                Text = dish.ItemType == OrderItemType.MultSpecDish ? dish.ItemName + "(" + dish.SpecName + ")" : dish.ItemName
            };
            TextBlock textNum = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                Width = 40,
                Text = dish.Number.ToString("###,###.00")
            };

            // Given lines are drawn in grey and all others in red.
            TextBlock textPrice = new TextBlock
            {
                Text = "￥" + dish.ItemSumPrice,
                Style = FindResource("TxtMoney") as Style,
                Margin = new Thickness(0, 0, 35, 0),
                Width = 75.0,
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                Foreground = dish.IsGive
                ? new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 204, 204))
                : new SolidColorBrush(System.Windows.Media.Colors.Red)
            };

            StackPanel panelUpDown = new StackPanel { Orientation = Orientation.Horizontal, Width = 40 };


            // Only the newest line shows the down button; every other line shows the up button
            // instead. The up button's -40 left margin puts it in the same 40-wide slot.
            Button btnDown = new Button
            {
                Style = FindResource("ButtonUpDown") as Style,
                Background = new SolidColorBrush(System.Windows.Media.Colors.Black),
                Width = 40,
                Visibility = temp[0].Id == dish.Id ? Visibility.Visible : Visibility.Hidden
            };

            btnDown.Click += CartDownAnDish_UserContralClick;
            btnDown.Content = new TextBlock { Text = "\ue65e", Style = FindResource("FontIcon") as Style, FontSize = 25, Width = 40 };

            Button btnUp = new Button
            {
                Style = FindResource("ButtonUpDown") as Style,
                Background = new SolidColorBrush(System.Windows.Media.Colors.Black),
                Width = 40,
                Margin = new Thickness(-40, 0, 0, 0),
                Visibility = temp[0].Id == dish.Id ? Visibility.Hidden : Visibility.Visible
            };
            btnUp.Click += CartUpRetractDish_UserContralClick;
            btnUp.Content = new TextBlock { Text = "\ue65d", Style = FindResource("FontIcon") as Style, FontSize = 25, Width = 40 };

            panelUpDown.Children.Add(btnDown);
            panelUpDown.Children.Add(btnUp);


            sp.Children.Add(textName);
            sp.Children.Add(textNum);
            sp.Children.Add(textPrice);
            sp.Children.Add(panelUpDown);

            StackPanel panelSpec = new StackPanel { HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(30, 0, 0, 0) };

            TextBlock textSpecial = new TextBlock
            {
                Text = GetSpecialText(dish),
                FontSize = 12,
                Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200)),
                TextWrapping = TextWrapping.Wrap
            };

            panelSpec.Children.Add(textSpecial);


            // The row is named "CarDish" plus the line Id, so each row carries its own line's Id.
            StackPanel ControltPanel = new StackPanel
            {
                Name = "CarDish" + dish.Id,
                Children = { sp, panelSpec }
            };
            return ControltPanel;
        }
        #endregion



    }

}
