/*
 * Builds the fast-food ordering page: a paged grid of dish tiles, one panel per cart line, and the
 * view model the page starts from. GetBasicData loads the fast-food carts through MenuService and
 * takes the first cart that is not a hung bill as the active one, creating and saving such a cart
 * when none exists. It then packs carts, categories and dishes into a MainInnerViewModel.
 * GetCanvasDish draws one page of dishes into Dish_WPanel from ViewModel, and GetStackpanel draws
 * a single line of the cart whose Id equals ViewModel.MenuId. Controls are built in code and named
 * by a prefix plus the dish code or line Id, and their clicks are wired to handler methods of this
 * class.
 */
#region MainCartDish
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Tools;
using System.Drawing;
using System.Windows.Media.Animation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
#endregion

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : Page
    {
        MainWindows _parentWin;

        /// <summary>
        /// GetCanvasDish and GetStackpanel read this directly, so it has to be assigned before
        /// either runs or they throw a NullReferenceException.
        /// </summary>
        public MainInnerViewModel ViewModel { get; set; }
        public MainWindows ParentWindow { get { return _parentWin; } set { _parentWin = value; } }
        //菜单数据操作类
        DishOption helperDish = new DishOption();
        UserTempMenuOption helperMenu = new UserTempMenuOption();
        MenuService menuService = new MenuService();
        SysParamService sysParamService = new SysParamService();
        /// <summary>
        /// Supplies the Id of the cart that GetBasicData creates when no open cart exists.
        /// </summary>
        IdWorker idWorker = new IdWorker();
        //菜品显示模式
        bool ImageViewModel = new SysParamService().GetValue<bool>(Session.StoreId, "ShowDishImage");
        SellOutService sellOutService = new SellOutService();
        /// <summary>
        /// Pack URI of the placeholder picture bundled in the application's Images folder; it is
        /// static, so it is built once for all pages.
        /// </summary>
        static Uri noPicUri = new Uri("pack://application:,,,/Images/NoPic.jpg", UriKind.Absolute);
        /// <summary>
        /// Placeholder image built once per page instance from noPicUri.
        /// </summary>
        System.Windows.Media.Imaging.BitmapImage notPic = new System.Windows.Media.Imaging.BitmapImage(noPicUri);
        #region PageLoad
        public MainCartDish()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception stops the remaining startup steps at the point of failure and is
            // reported in a message box instead of propagating.
            try
            {
                // New carts take the counter's default table, so it is fetched before the carts load.
                ResetTableInfo();
                //显示菜单菜品
                DishPageQuery(null, true, true);
                // Runs only after the dishes have been queried, so a failure in the earlier calls
                // means permissions are not loaded.
                LoadStaffPermissions();
            }
            catch (Exception ex)
            {
                // ToString shows the exception type, message and stack trace, not just the
                // message.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        #region 菜单菜品
        /// <summary>
        /// 显示点单页面
        /// </summary>
        /// <returns></returns>
        private void GetCanvasDish(List<InnerDishViewModel> lst, int pageIndex = 0)
        {

            // Each call replaces the whole grid, so calling again with another pageIndex swaps
            // pages rather than appending.
            Dish_WPanel.Children.Clear();
            // Page size depends on the mode because image tiles are wider: 28 tiles per page with
            // pictures, 35 without.
            var size = this.ViewModel.IsImageModel == DefaultBoolean.True ? 28 : 35;
            // Example: pageIndex 2 in image mode skips 56 items and takes items 57 to 84. A
            // pageIndex past the end yields an empty list and leaves the grid blank.
            var pageList = lst.Skip(pageIndex * size).Take(size).ToList();
            for (int i = 0; i < pageList.Count(); i++)
            {
                // Tile width: 252 with pictures, 200 without.
                var w = this.ViewModel.IsImageModel == DefaultBoolean.True ? 252 : 200;
                // Left offset for the text and the sell-out button. It is 85 in image mode, which
                // leaves room for the 80-wide picture placed at left 2, and 5 otherwise.
                var wid = this.ViewModel.IsImageModel == DefaultBoolean.True ? 85 : 5;
                //Border边框
                var bor = new Border()
                {
                    BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 88, 88, 88)),
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(10),
                    Background = new SolidColorBrush(System.Windows.Media.Colors.White),
                    Margin = new Thickness(5, 5, 0, 0)
                };

                //button
                Button Dishsbutton = new Button()
                {
                    Width = w,
                    Height = 90,
                    IsDefault = false,
                    Style = this.FindResource("BlankButton") as Style,
                    Name = (pageList[i].OrderItemType == OrderItemType.Combo ? "Combo" : "Dishs") + pageList[i].DishCode
                };
                // The button Name joins "Combo" or "Dishs" with the dish code. The sell-out button
                // below uses the same Name, so both buttons of a tile carry the same identifier.
                Dishsbutton.Click += AddDish_UserControlBtnClicked;

                // 创建Canvas
                Canvas cs = new Canvas { Width = w, Height = 90 };

                //添加背景图
                if (this.ViewModel.IsImageModel == DefaultBoolean.True)
                {

                    #region 修改菜品图片问题
                    Uri urid = new Uri("pack://application:,,,/Images/NoPic.jpg", UriKind.Absolute);
                    BitmapImage notPic = new BitmapImage(urid);
                    var brder = new Border()
                    {
                        Width = this.ViewModel.IsImageModel == DefaultBoolean.True ? 80 : 0,
                        Height = 70,

                    };
                    var imgB = new ImageBrush();
                    // A null or empty ImageUrl falls back to the placeholder. Otherwise the item's
                    // Bitmap is shown, scaled with UniformToFill so the picture fills the 80x70
                    // box and is cropped rather than distorted.
                    imgB.ImageSource = (pageList[i].ImageUrl == null || pageList[i].ImageUrl == "") ? notPic : pageList[i].Bitmap;
                    imgB.Stretch = System.Windows.Media.Stretch.UniformToFill;
                    brder.Background = imgB;
                    // The picture sits at left 2 and top 10, inside the 90-high canvas.
                    brder.SetValue(Canvas.LeftProperty, (double)2);
                    brder.SetValue(Canvas.TopProperty, (double)10);
                    brder.SetValue(Canvas.BottomProperty, (double)11);
                    cs.Children.Add(brder);
                    #endregion

                }
                //菜品名称
                TextBlock txtDishName = new TextBlock()
                {
                    Text = pageList[i].DishName,
                    Style = this.FindResource("FontIcon") as Style,
                    MaxWidth = w - wid - 20 - 1,
                    FontSize = 17,
                };

                // The MaxWidth above is w - wid - 21, which gives 146 in image mode and 174 in
                // text mode, so the name stops 21 pixels short of the tile's right edge.
                txtDishName.SetValue(Canvas.LeftProperty, (double)wid);
                txtDishName.SetValue(Canvas.TopProperty, (double)5);
                cs.Children.Add(txtDishName);
                //菜品下单数量显示
                Border borderHaveSomeDish = new Border()
                {
                    Height = 20,
                    Width = 20,
                    Background = new SolidColorBrush(System.Windows.Media.Colors.Red),
                    CornerRadius = new CornerRadius(100),
                    Visibility = pageList[i].HaveSomeNum > 0 ? Visibility.Visible : Visibility.Hidden
                };
                // This text is named "ComboNum" or "DishsNum" plus the dish code, so each tile's
                // count label has its own name. Hidden rather than Collapsed on the badge keeps
                // its layout slot when the count is zero.
                TextBlock txtHaveSomeDish = new TextBlock()
                {
                    Text = pageList[i].HaveSomeNum.ToString(),
                    Style = this.FindResource("FontIcon") as Style,
                    Foreground = new SolidColorBrush(System.Windows.Media.Colors.White),
                    Name = (pageList[i].OrderItemType == OrderItemType.Combo ? "ComboNum" : "DishsNum") + pageList[i].DishCode
                };
                borderHaveSomeDish.Child = txtHaveSomeDish;
                // The 20x20 red circle is pinned to the tile's top-right corner.
                borderHaveSomeDish.SetValue(Canvas.RightProperty, (double)1);
                borderHaveSomeDish.SetValue(Canvas.TopProperty, (double)1);
                cs.Children.Add(borderHaveSomeDish);

                //菜品编码
                TextBlock txtJbarcode = new TextBlock()
                {
                    Text = pageList[i].DishCode,
                    Style = this.FindResource("txtDishCode") as Style
                };
                txtJbarcode.SetValue(Canvas.LeftProperty, (double)wid);
                txtJbarcode.SetValue(Canvas.TopProperty, (double)30);
                cs.Children.Add(txtJbarcode);
                //菜品限量
                TextBlock txtLimit = new TextBlock()
                {
                    Text = "限量剩余:" + pageList[i].Surplus,
                    Style = this.FindResource("TxtMoney") as Style
                };
                // Right-aligned at the same height (top 30) as the dish code on the left.
                txtLimit.SetValue(Canvas.RightProperty, (double)5);
                txtLimit.SetValue(Canvas.TopProperty, (double)30);
                // The remaining-limit label appears only when Surplus is positive, so a zero or
                // negative Surplus shows no label.
                if(pageList[i].Surplus > 0)
                    cs.Children.Add(txtLimit);
                //菜品估清
                Button btnSellOut = new Button
                {
                    Visibility = pageList[i].IsAllowedSellOut == DefaultBoolean.True ? Visibility.Visible : Visibility.Hidden,
                    Style = this.FindResource("StockButton") as Style,
                    Foreground = this.FindResource("BtnPrimaryBackgroundColor") as SolidColorBrush,
                    Name = (pageList[i].OrderItemType == OrderItemType.Combo ? "Combo" : "Dishs") + pageList[i].DishCode
                };
                // Hidden unless IsAllowedSellOut is True, and clicks go to the sell-out handler
                // instead of the add handler.
                btnSellOut.Click += SellOutDish_BtnSellOutClicked;
                TextBlock btnSellOutCanvas = new TextBlock();
                btnSellOutCanvas.Text = "\uEBC7";
                btnSellOutCanvas.Style = this.FindResource("FontIcon") as Style;
  
                btnSellOutCanvas.FontSize = 28;
                btnSellOut.Content = btnSellOutCanvas;
                // Placed under the dish code at the same left offset, near the bottom of the tile.
                btnSellOut.SetValue(Canvas.LeftProperty, (double)wid);
                btnSellOut.SetValue(Canvas.TopProperty, (double)55);          
                cs.Children.Add(btnSellOut);
                //菜品价格
                TextBlock txtPrice = new TextBlock()
                {
                    Text = "￥" + pageList[i].Price.ToString("F2") + "/" + pageList[i].UnitName,
                    Style = this.FindResource("TxtMoney") as Style
                };
                // Right-aligned near the bottom, in line with the sell-out button; the text is set
                // here and may be replaced below by item type.
                txtPrice.SetValue(Canvas.RightProperty, (double)5);
                txtPrice.SetValue(Canvas.TopProperty, (double)60);

                #region 默认显示的价格
                // For a multi-spec item the tile shows the lowest SpecPrice rather than Price.
                // With specs priced 12, 8 and 15 it shows ￥8.00. With no specs the loop never runs
                // and the price shown is ￥0.00.
                if (pageList[i].OrderItemType == OrderItemType.MultSpecDish)
                {
                    decimal initSpecPrice =0;
                    for (int a = 0; a < pageList[i].MultSpec.Count; a++)
                    {
                        // Seeding from the first spec is what makes the minimum come from real
                        // prices. Left at its start value of 0, the comparison below would keep 0
                        // whenever all spec prices are positive.
                        if (a == 0) initSpecPrice = pageList[i].MultSpec[a].SpecPrice;
                        if (pageList[i].MultSpec[a].SpecPrice < initSpecPrice)
                            initSpecPrice = pageList[i].MultSpec[a].SpecPrice;//初始默认规格的最小价格 
                    }

                    txtPrice.Text = "￥" + initSpecPrice.ToString("F2")
                            + "/" + pageList[i].UnitName;
                }
                else if (pageList[i].OrderItemType == OrderItemType.Combo)
                {
                    // Combos show the price with two decimals and no unit, unlike plain dishes.
                    txtPrice.Text = "￥" + pageList[i].Price.ToString("F2");
                }
                #endregion
                cs.Children.Add(txtPrice);


                // Nesting is canvas inside button inside rounded border, and the border is what
                // the wrap panel lays out.
                Dishsbutton.Content = cs;
                bor.Child = Dishsbutton;
                Dish_WPanel.Children.Add(bor);

            }
        }

        /// <summary>
        /// 生成操做的面板
        /// </summary>
        /// <returns>the line's panel</returns>
        private StackPanel GetStackpanel(UserTempMenu dish)
        {
            // The cart is looked up by ViewModel.MenuId. First() throws if no cart has that Id,
            // and the [0] lookups below throw if that cart has no lines. Lines are sorted newest
            // first by CreateOn, so lstTempMenu[0] is the most recently added line.
            var lstTempMenu = this.ViewModel.Carts.Where(x => x.Id == this.ViewModel.MenuId).First()
                .UserTempMenus.OrderByDescending(x => x.CreateOn).ToList();

            //第一排
            //菜名
            StackPanel stpOneTotal = new StackPanel()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(30, 8, 0, 0)
            };

            // Multi-spec lines append the spec in parentheses, for example a line with ItemName
            // Noodles and SpecName Large reads Noodles(Large).
            TextBlock lblDishName = new TextBlock()
            {
                FontSize = 16,
                Text = dish.ItemType == OrderItemType.MultSpecDish
                ? dish.ItemName + "(" + dish.SpecName + ")"
                : dish.ItemName
            };
            stpOneTotal.Children.Add(lblDishName);

            //第二排
            //描述stpTwoSummary
            StackPanel stpTwoTotal = new StackPanel()
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(30, 0, 0, 0)
            };

            // The summary comes from GetSpecialText and wraps onto extra lines instead of widening
            // the panel.
            TextBlock lbl_Summary = new TextBlock()
            {
                Text = GetSpecialText(dish),
                FontSize = 12,
                Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 200, 200, 200)),
                TextWrapping = TextWrapping.Wrap
            };
            stpTwoTotal.Children.Add(lbl_Summary);



            //第三排
            //加减数量stpThreeNumber          
            StackPanel stp3Num = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                Margin = new Thickness(30, 0, 10, 0),
                HorizontalAlignment = HorizontalAlignment.Right
            };

            //价格
            TextBlock labPrice = new TextBlock();
            // ItemSumPrice is concatenated with the default decimal formatting, not the
            // two-decimal F2 format used on the tiles.
            labPrice.Text = "￥" + dish.ItemSumPrice;
            labPrice.Style = this.FindResource("TxtMoney") as Style;
            labPrice.Margin = new Thickness(0, 0, 35, 0);
            labPrice.Width = 95;
            // Given lines (IsGive true) show the price in gray, and every other line shows it in
            // red.
            labPrice.Foreground = dish.IsGive == true
                ? new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 204, 204, 204))
                : new SolidColorBrush(System.Windows.Media.Colors.Red);
            //加减号
            StackPanel stp = new StackPanel()
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right
            };

            Button btnSubtractNum = new Button()
            {
                Height = 30,
                Width = 30,
                Style = this.FindResource("DelFang") as Style
            };
            // The minus and plus buttons carry no line identifier themselves; they sit in the same
            // panel as the quantity box named with the line Id.
            btnSubtractNum.Click += CartSubtractDish_UserContralClick;

            Button btnPlusNum = new Button()
            {
                Height = 30,
                Width = 30,
                Style = this.FindResource("AddFang") as Style
            };
            btnPlusNum.Click += CartAddDish_UserContralClick;
            // Read-only, so the quantity changes only through the buttons. The name is "DishNum"
            // plus the line Id.
            TextBox txtNum = new TextBox()
            {
                Text = dish.Number.ToString(),
                IsReadOnly = true,
                Style = this.FindResource("ColorDelMiaoBian") as Style,
                Height = 30,
                Width = 50,
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalContentAlignment = System.Windows.VerticalAlignment.Center,
                Name = "DishNum" + dish.Id
            };

            stp.Children.Add(btnSubtractNum);
            stp.Children.Add(txtNum);
            stp.Children.Add(btnPlusNum);


            //显示上拉按钮（如果是第一条才不显示）
            StackPanel stp_ShangYiGe = new StackPanel()
            {
                Orientation = Orientation.Horizontal
            };

            Button btn_XiaYiGeDish = new Button();
            btn_XiaYiGeDish.Style = this.FindResource("ButtonUpDown") as Style;
            btn_XiaYiGeDish.Background = new SolidColorBrush(System.Windows.Media.Colors.Black);
            btn_XiaYiGeDish.Width = 80;
            // Shown only on the newest line, the one whose Id matches lstTempMenu[0].
            btn_XiaYiGeDish.Visibility =
              //显示第一条数据的ID与循环出来的第一条item中的dish.ID做比较。
              lstTempMenu[0].Id == dish.Id
              ? Visibility.Visible
              : Visibility.Hidden;
            btn_XiaYiGeDish.Click += CartDownAnDish_UserContralClick;
            TextBlock txt_XiaYiGeDish = new TextBlock();
            txt_XiaYiGeDish.Text = "\uE65E";
            txt_XiaYiGeDish.Style = this.FindResource("FontIcon") as Style;
            txt_XiaYiGeDish.FontSize = 25;
            txt_XiaYiGeDish.Width = 80;
            btn_XiaYiGeDish.Content = txt_XiaYiGeDish;

            Button btn_ShangYiGeDish = new Button();
            btn_ShangYiGeDish.Style = this.FindResource("ButtonUpDown") as Style;
            btn_ShangYiGeDish.Background = new SolidColorBrush(System.Windows.Media.Colors.Black);
            btn_ShangYiGeDish.Width = 80;
            // The -80 left margin overlays this button on the 80-wide button before it. Because
            // their visibility conditions are opposite, exactly one of the two shows in that spot.
            btn_ShangYiGeDish.Margin = new Thickness(-80, 0, 0, 0);
            // Shown on every line except the newest.
            btn_ShangYiGeDish.Visibility =
              //显示第一条数据的ID与循环出来的第一条item中的dish.ID做比较。
              lstTempMenu[0].Id == dish.Id
              ? Visibility.Hidden
              : Visibility.Visible;
            btn_ShangYiGeDish.Click += CartUpRetractDish_UserContralClick;
            TextBlock txt_ShangYiGeDish = new TextBlock();
            txt_ShangYiGeDish.Text = "\uE65D";
            txt_ShangYiGeDish.Style = this.FindResource("FontIcon") as Style;
            txt_ShangYiGeDish.FontSize = 25;
            txt_ShangYiGeDish.Width = 80;
            btn_ShangYiGeDish.Content = txt_ShangYiGeDish;


            stp_ShangYiGe.Children.Add(btn_XiaYiGeDish);
            stp_ShangYiGe.Children.Add(btn_ShangYiGeDish);




            stp3Num.Children.Add(labPrice);
            stp3Num.Children.Add(stp);
            stp3Num.Children.Add(stp_ShangYiGe);

            /*第四排  菜按钮   菜谱操作*/
            Border border = new Border()
            {
                Margin = new Thickness(10, 0, 10, 2),
                Padding = new Thickness(0, 5, 0, 5),
                BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 200, 200, 200)),
                BorderThickness = new Thickness(0, 0, 0, 1)
            };
            // Height NaN lets the action row size to its buttons on the newest line. Height 0
            // hides the row on every other line while it stays in the tree.
            WrapPanel wp = new WrapPanel()
            {
                //判断 是否为第一行
                Height = lstTempMenu[0].Id == dish.Id ? Double.NaN : 0,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
            };

            Button btn_Mk = new Button()
            {
                Width = 80,
                Content = "做法",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Mk.Click += BtnMake_UserContralClick;
            Button btn_Kw = new Button()
            {
                Width = 80,
                Content = "口味",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Kw.Click += BtnTaste_UserContralClick;
            Button btn_Cz = new Button()
            {
                Width = 80,
                Content = "称重",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            Button btn_Gj = new Button()
            {
                Width = 80,
                Content = "改价",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Gj.Click += BtnChangePrice_UserContralClick;
            Button btn_Sc = new Button()
            {
                Width = 80,
                Content = "删除",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Sc.Click += BtnDelDish_UserContralClick;
            Button btn_Zs = new Button()
            {
                Width = 80,
                Content = "赠送",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Zs.Click += BtnGive_UserContralClick;
            Button btn_Sl = new Button()
            {
                Width = 80,
                Content = "数量",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Sl.Click += BtnNumber_UserContralClick;
            Button btn_Db = new Button()
            {
                Width = 80,
                Content = "打包",
                Style = this.FindResource("ButtonDishUncheck") as Style
            };
            btn_Db.Click += BtnPack_UserContralClick;

            // The action buttons are added in this order: method, taste, weigh, change price,
            // delete, give, quantity, pack.
            wp.Children.Add(btn_Mk);
            wp.Children.Add(btn_Kw);
            wp.Children.Add(btn_Cz);
            wp.Children.Add(btn_Gj);
            wp.Children.Add(btn_Sc);
            wp.Children.Add(btn_Zs);
            wp.Children.Add(btn_Sl);
            wp.Children.Add(btn_Db);

            border.Child = wp;

            StackPanel stackpanel = new StackPanel();
            // The panel is named "CarDish" plus the line Id, which gives each line panel a
            // distinct name.
            stackpanel.Name = "CarDish" + dish.Id;
            //写入第一张面板
            stackpanel.Children.Add(stpOneTotal);
            //描述
            stackpanel.Children.Add(stpTwoTotal);
            //写入操作面板
            stackpanel.Children.Add(stp3Num);
            // The four rows are stacked in order: name, summary, price with quantity and up/down
            // controls, then the action row.
            stackpanel.Children.Add(border);
            return stackpanel;
        }

        #endregion

        #region 页面加载时显示基础数据
        /// <summary>
        /// 获取基础数据
        /// </summary>
        /// <returns></returns>
        private MainInnerViewModel GetBasicData()
        {
            // Holds the Id of the active cart and ends up as MenuId in the returned model.
            string data = "";
            List<Menus> lstMenu = new List<Menus>();
            List<CategoryViewModel> lstMainKind = new List<CategoryViewModel>();
            List<InnerDishViewModel> lstDish = new List<InnerDishViewModel>();
            var lstUserTempMenu = new List<UserTempMenu>();
            // Loads every fast-food cart; the result may be null, which the checks below handle.
            lstMenu = menuService.Query(BusinessModel.FastFood, "");

            if (lstMenu != null)
            {
                // The active cart is the first one whose IsHangBill is False. Its lines, or an
                // empty list when it has none, are handed to AddSecondKinds.
                var buyingMenue = lstMenu.Where(x => x.IsHangBill == DefaultBoolean.False).FirstOrDefault();
                if (buyingMenue != null)
                    lstUserTempMenu = buyingMenue.UserTempMenus ?? lstUserTempMenu;
            }
            //添加一级菜单展示全部
            lstMainKind.Add(new CategoryViewModel()
            {
                CategoryType = CategoryType.All,
                Code = "All",
                Name = "全部",
                SubCategorys = new List<CategoryViewModel>(),
                Summary = 0
            });
            // Runs before any new cart is created, so when no open cart exists it receives the
            // empty line list.
            AddSecondKinds(ref lstMainKind, ref lstDish, lstUserTempMenu);
            // When there are no carts, or all carts are hung bills, a new open cart is created.
            // This guarantees that firstMenue below is non-null.
            if (lstMenu == null || !lstMenu.Any(x => x.IsHangBill == DefaultBoolean.False))
            {
                if (lstMenu == null)
                    lstMenu = new List<Menus>();
                // The new cart gets a fresh IdWorker Id and the counter's default table from
                // Session.TableInfo.
                Menus mus = new Menus()
                {
                    IsHangBill = DefaultBoolean.False,
                    UserTempMenus = new List<UserTempMenu>(),
                    BusinessModel = BusinessModel.FastFood,
                    Id = this.idWorker.NextId().ToString(),
                    TableCode=Session.TableInfo.DefaultTableCode,
                    TableName=Session.TableInfo.DefaultTableName
                };
                lstMenu.Add(mus);
                // The new cart is saved immediately, so it is stored even before any dish is
                // added.
                menuService.Save(mus);
            }
            // After the block above, at least one open cart is in lstMenu, so this returns the
            // pre-existing open cart or the one just created.
            var firstMenue = lstMenu.Where(x => x.IsHangBill == DefaultBoolean.False).FirstOrDefault();
            data = firstMenue == null ? "" : firstMenue.Id;
            var model = new MainInnerViewModel();
            // Image mode comes from the "ShowDishImage" store parameter read once when the page
            // was constructed.
            model.IsImageModel = ImageViewModel ? DefaultBoolean.True : DefaultBoolean.False;
            model.CartHasHangBill = DefaultBoolean.False;
            model.Carts = lstMenu;
            model.Categorys = lstMainKind;
            model.MenuId = data;
            model.InnerDishViewModels = lstDish;
            // An empty UserTempMenu stands as the selection, so SelectedItem starts non-null.
            model.SelectedItem = new UserTempMenu();
            // Table code and name come from the active cart, so a newly created cart starts on the
            // default table.
            model.TableCode = firstMenue.TableCode;
            model.TableName = firstMenue.TableName;
            return model;
        }
        #endregion
    }
}
