/*
 * A WPF dialog that lets the user pick special preparation options for one dish and then writes
 * the choice into a locally stored temporary menu. It works in two modes. In add mode, the
 * constructor reloads the dish through DishOption. In edit mode, it reads an existing line of the
 * temporary menu through MenuService. Either way, the constructor then fetches the store's option
 * list through DishService and sets IsShow. Window_Loaded fills the header, the quantity stepper,
 * the spec buttons (BindDataMul) and the paged option buttons (BindData). Clicks toggle codes in
 * MakeCodes and recompute the shown price. OK either adds the dish or hands the edited line to
 * BreakUpWithDish, saves the menu and puts the save result into DialogResult.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// MakeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MakeWindow : Window
    {
        /// <summary>
        /// ParentWindow can only be assigned after the constructor returns, so toasts raised inside
        /// the constructor are passed null here.
        /// </summary>
        private MainWindows _parentWin;

        /// <summary>
        /// 主界面视图模型
        /// </summary>
        public MainInnerViewModel ViewModel { get; set; }

        /// <summary>
        /// 父窗口
        /// </summary>
        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }

        /// <summary>
        /// 业务模式
        /// </summary>
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 桌台包厢信息
        /// </summary>
        public TableHouseInfo TableHouseInfo { get; set; }

        MenuService menuService = new MenuService();
        /// <summary>
        /// Zero-based index of the option page currently shown; the two paging buttons move it and
        /// BindData renders it.
        /// </summary>
        int pageIndex = 0;
        /// <summary>
        /// Maps each page index to how many option buttons fit on that page, recorded by BindData
        /// the first time the page is drawn and summed later to find skip offsets.
        /// </summary>
        Dictionary<int, int> page = new Dictionary<int, int>();
        /// <summary>
        /// Lines of the temporary menu read in edit mode; ButtonOk replaces this with a fresh copy
        /// from the menu service.
        /// </summary>
        List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
        InnerDishViewModel InnerDishInfo = new InnerDishViewModel();
        /// <summary>
        /// In edit mode, the menu line whose options are being changed, matched by tempMenuDishId.
        /// </summary>
        UserTempMenu TempMenuDishInfo = new UserTempMenu();
        /// <summary>
        /// Every option returned for the dish; paging slices it and selected codes are looked up in
        /// it.
        /// </summary>
        List<SpecialMake> ListSpecialMake = new List<SpecialMake>();
        /// <summary>
        /// Codes of the selected options, kept across pages so a selection survives paging and is
        /// restored when a page is redrawn.
        /// </summary>
        List<string> MakeCodes = new List<string>();
        /// <summary>
        /// Set to false when loading fails or there is nothing to choose; Window_Loaded renders
        /// nothing unless it is true.
        /// </summary>
        public bool IsShow = true;
        /// <summary>
        /// ButtonOk overwrites this through the out parameter of BreakUpWithDish.
        /// </summary>
        public string TempMenuDishId = "";
        bool IsAddDish = false;
        string DishCode = "";
        string MenusId = "";
        /// <summary>
        /// Upper bound for the quantity stepper: in edit mode, the line's quantity; after an add,
        /// the total quantity of that dish and item type in the saved menu.
        /// </summary>
        public decimal MaxNumber = 0;
        /// <summary>
        /// Code of the selected spec; BindDataMul sets it to the first spec and ButtonSpec_CLick
        /// changes it; it stays empty for single-spec dishes.
        /// </summary>
        public string SpecCode = "";
        DishSingleDto DishInfo = new DishSingleDto();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="isAddDish">是否为添加菜品时做特殊制作</param>
        /// <param name="tempMenuDishId">临时菜单菜品ID</param>
        /// <param name="innerDishInfo">自推、集团 添加菜品做特殊制作，传当前菜品信息、其他不用传</param>
        public MakeWindow(string menuId, bool isAddDish = false, string tempMenuDishId = "", InnerDishViewModel innerDishInfo = null)
        {
            InitializeComponent();
            MenusId = menuId;
            InnerDishInfo = innerDishInfo;
            TempMenuDishId = tempMenuDishId;
            IsAddDish = isAddDish;
            pageIndex = 0;
            page = new Dictionary<int, int>();

            DishOption dishOption = new DishOption();
            // Add mode reloads the dish by code; the second argument tells QueryDish whether the
            // caller marked it as a multi-spec dish.
            if (IsAddDish == true)
            {
                DishCode = InnerDishInfo.DishCode;
                var respDish = dishOption.QueryDish(innerDishInfo.DishCode, innerDishInfo.OrderItemType == OrderItemType.MultSpecDish);

                // On failure the window is hidden and the option list is never requested.
                if (!respDish.Status || respDish.Data == null)
                {
                    DialogUtil.Toast(_parentWin, "查询不到菜品信息,请刷新重试!", 500);
                    IsShow = false;
                    return;
                }

                InnerDishViewModel newInnerDishInfo = new InnerDishViewModel();
                DishSingleDto dishInfo = respDish.Data;
                // For a multi-spec dish the shown base price is the cheapest spec: prices 18, 12,
                // 15 seed the minimum with 18 and end at 12.
                if (dishInfo.IsSpec == DefaultBoolean.True && dishInfo.MultSpec != null && dishInfo.MultSpec.Count > 0)
                {
                    decimal minSpecPrice = 0;
                    for (var i = 0; i < dishInfo.MultSpec.Count; i++)
                    {
                        if (i == 0)
                            minSpecPrice = dishInfo.MultSpec[i].SpecPrice;
                        if (dishInfo.MultSpec[i].SpecPrice < minSpecPrice)
                            minSpecPrice = dishInfo.MultSpec[i].SpecPrice;
                    }
                    // Specs are sorted by SpecSortNumber, highest first, so that order decides
                    // which spec BindDataMul preselects and Window_Loaded shows first.
                    newInnerDishInfo = new InnerDishViewModel
                    {
                        DishCode = dishInfo.DishCode,
                        DishName = dishInfo.DishName,
                        HaveSomeNum = 0,
                        SecondCode = dishInfo.SecondCode,
                        ImageUrl = dishInfo.ImgPath,
                        IsAllowedSellOut = DefaultBoolean.True,
                        OrderItemType = OrderItemType.MultSpecDish,
                        Price = minSpecPrice,
                        SpecCode = "",
                        SpecName = "",
                        UnitCode = dishInfo.Unit,
                        UnitName = dishInfo.UnitTitle,
                        Surplus = dishInfo.SellNum - dishInfo.SellOutNum,
                        SellNum = dishInfo.SellNum,
                        SellOutNum = dishInfo.SellOutNum,
                        SpellCode = dishInfo.SpellCode,
                        BarCode = dishInfo.BarCode ?? "",
                        MultSpec = dishInfo.MultSpec.OrderByDescending(x => x.SpecSortNumber).ToList(),
                        AllowDiscount = dishInfo.AllowDiscount,
                        AllowMbrDiscount = dishInfo.AllowMbrDiscount,
                        CostPrice = dishInfo.CostPrice,
                        ProDepCode = dishInfo.ProDepCode,
                        ProDepName = dishInfo.ProDepName,
                        PrtDepCode = dishInfo.PrtDepCode,
                        PrtDepName = dishInfo.PrtDepName,
                        StoreId = dishInfo.StoreId,
                        Unit = dishInfo.Unit,
                        UnitTitle = dishInfo.UnitTitle
                    };
                }
                else
                {
                    // Single-spec dishes take the dish's own price, and OrderItemType is left at
                    // 0.
                    newInnerDishInfo = new InnerDishViewModel
                    {
                        DishCode = dishInfo.DishCode,
                        DishName = dishInfo.DishName,
                        HaveSomeNum = 0,
                        SecondCode = dishInfo.SecondCode,
                        ImageUrl = dishInfo.ImgPath,
                        IsAllowedSellOut = DefaultBoolean.True,
                        OrderItemType = 0,
                        Price = dishInfo.Price,
                        SpecCode = "",
                        SpecName = "",
                        UnitCode = dishInfo.Unit,
                        UnitName = dishInfo.UnitTitle,
                        Surplus = dishInfo.SellNum - dishInfo.SellOutNum,
                        SellNum = dishInfo.SellNum,
                        SellOutNum = dishInfo.SellOutNum,
                        SpellCode = dishInfo.SpellCode,
                        BarCode = dishInfo.BarCode ?? "",
                        AllowDiscount = dishInfo.AllowDiscount,
                        AllowMbrDiscount = dishInfo.AllowMbrDiscount,
                        CostPrice = dishInfo.CostPrice,
                        ProDepCode = dishInfo.ProDepCode,
                        ProDepName = dishInfo.ProDepName,
                        PrtDepCode = dishInfo.PrtDepCode,
                        PrtDepName = dishInfo.PrtDepName,
                        StoreId = dishInfo.StoreId,
                        Unit = dishInfo.Unit,
                        UnitTitle = dishInfo.UnitTitle
                    };
                }
                // The caller's object is replaced, not modified; later checks of the constructor
                // parameter still see the caller's OrderItemType.
                InnerDishInfo = newInnerDishInfo;
            }
            else
            {
                // Edit mode reads the temporary menu locally and picks the line whose Id matches
                // tempMenuDishId.
                Menus menu = menuService.Query(menuId);
                if (menu == null)
                {
                    DialogUtil.ShowError(null, "获取本地临时菜单失败", DialogIcon.Success);
                    IsShow = false;
                    return;
                }
                lstUserTempMenu = menu.UserTempMenus;
                TempMenuDishInfo = lstUserTempMenu.FirstOrDefault(a => a.Id.Equals(tempMenuDishId));
                DishCode = TempMenuDishInfo.ItemCode;
            }

            StoreDishSpecialMakeListRequestDto request = new StoreDishSpecialMakeListRequestDto
            {
                DishCode = DishCode,

                StoreId = Session.StoreId,
                Token = Session.Token,
                ItemType = ItemType.Default,
                Status = DefaultBoolean.False
            };

            var service = new DishService();
            var resp = service.GetDishSpecialMakeList(request);
            if (resp.Status)
            {
                // An empty list hides the window in edit mode. In add mode the window still opens
                // for multi-spec dishes, because the user must still pick a spec.
                if (resp.TotalNumber == 0)
                {
                    if (!IsAddDish)
                    {
                        IsShow = false;
                        DialogUtil.Toast(_parentWin, "该菜品没有特殊制作", 500);
                    }
                    else
                        IsShow = innerDishInfo.OrderItemType == OrderItemType.MultSpecDish ? true : false;
                }
                // Each returned record is reduced to code, price and name; Number is filled in
                // later by the click handlers.
                if (resp.Data.Count > 0)
                    ListSpecialMake.AddRange(resp.Data.Select(a => new SpecialMake
                    {
                        Code = a.MakeCode,
                        Price = a.Price,
                        Name = a.MakeName
                    }));
            }
            else
            {
                // A failed request is handled the same way as an empty list.
                if (!IsAddDish)
                {
                    IsShow = false;
                    DialogUtil.Toast(_parentWin, "该菜品没有特殊制作", 500);
                }
                else
                    IsShow = innerDishInfo.OrderItemType == OrderItemType.MultSpecDish ? true : false;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Everything below runs only once the window is loaded, and only if the constructor
            // left IsShow true.
            if (this.IsLoaded)
            {
                if (IsShow == true)
                {
                    if (!IsAddDish)
                    {
                        // The stepper starts at the line's full quantity, so by default the
                        // options apply to every unit on the line.
                        MaxNumber = TempMenuDishInfo.Number;
                        MakeNumber.Content = TempMenuDishInfo.Number;

                        DishName.Text = TempMenuDishInfo.ItemName + TempMenuDishInfo.SpecName;
                        DishPrice.Text = "¥" + TempMenuDishInfo.TotalFee;

                        NumberPanel.Visibility = Visibility.Visible;
                        // A single unit needs no stepper. Otherwise minus is enabled and plus
                        // disabled, since the count already equals MaxNumber.
                        if (TempMenuDishInfo.Number == 1)
                        {
                            NumberPanel.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            DelNumber.Style = this.FindResource("DelFangOk") as Style;
                            AddNumber.Style = this.FindResource("AddFang") as Style;
                        }
                        // Edit mode shows no spec list, so the spec panel's border is removed.
                        spec_Panel.BorderThickness = new Thickness(0);
                    }
                    else
                    {
                        if (InnerDishInfo.OrderItemType == OrderItemType.MultSpecDish)
                        {
                            // Only the first spec is shown; the break matches BindDataMul, which
                            // preselects index 0.
                            foreach (var item in InnerDishInfo.MultSpec)
                            {
                                DishName.Text = InnerDishInfo.DishName + item.SpecName;
                                DishPrice.Text = "¥" + item.SpecPrice;
                                break;
                            }
                        }
                        else
                        {
                            DishName.Text = InnerDishInfo.DishName;
                            DishPrice.Text = "¥" + InnerDishInfo.Price;
                        }
                        // Add mode always adds exactly one unit (ButtonOk passes 1), so the
                        // quantity stepper is hidden.
                        NumberPanel.Visibility = Visibility.Collapsed;

                        if (InnerDishInfo.OrderItemType == OrderItemType.MultSpecDish)
                            BindDataMul();
                        else
                            spec_Panel.BorderThickness = new Thickness(0);
                    }
                    // Options are drawn last, after the header and spec buttons.
                    BindData();
                }
            }
        }

        /// <summary>
        /// 绑定做法数据
        /// </summary>
        private void BindData()
        {
            // Renders the current page by skipping the items shown on earlier pages. For example,
            // page = {0:6, 1:5} at pageIndex 2 skips 11 items.
            WrapPanel wpan = Container;
            wpan.Children.Clear();
            int pageDataCount = 0;
            bool All = true;
            List<SpecialMake> specialMake = new List<SpecialMake>();
            if (pageIndex != 0)
            {
                int fei = 0;
                foreach (var item in page)
                {
                    if (item.Key < pageIndex)
                        fei += item.Value;
                }
                specialMake = ListSpecialMake.Skip(fei).ToList();
            }
            else
                specialMake = ListSpecialMake;

            //循环数据，添加至流式布局
            foreach (var item in specialMake)
            {
                //设置样式
                Button btn = new Button()
                {
                    Content = item.Name + (item.Price == 0 ? "" : " ¥" + item.Price),
                    Style = this.FindResource("Item") as Style,
                    DataContext = item.Code,
                };
                // The panel was cleared, so each redraw attaches the handler only to the new
                // buttons.
                btn.Click += ButtonMake_Click;
                //标红选择项
                if (MakeCodes.Contains(item.Code))
                {
                    // Selection is restored from MakeCodes, so options picked on another page keep
                    // their highlight.
                    btn.Style = this.FindResource("ItemSelect") as Style;
                }
                //添加到流式布局的Child
                wpan.Children.Add(btn);
                //更新流式布局的布局
                wpan.UpdateLayout();
                //如果wpanel的高度超过180（设置的css的高度），则移除该butn元素，并设置非全显示状态
                if (wpan.ActualHeight > 180)
                {
                    // Buttons are measured one at a time. The first one that pushes the panel past
                    // 180 units is removed, and the next-page button is enabled. pageDataCount
                    // therefore counts only the buttons that fit.
                    wpan.Children.Remove(btn);
                    PageBtnJia.Style = this.FindResource("PageJiaOk") as Style;
                    All = false;
                    break;
                }
                //自增值
                pageDataCount++;
            }
            //判断什么时候将返回上一页的按钮设置为不可用状态
            if (pageIndex > 0)
                PageBtnJian.Style = this.FindResource("PageJianOk") as Style;
            else
                PageBtnJian.Style = this.FindResource("PageJian") as Style;
            //存储每页的数量
            if (!page.ContainsKey(pageIndex))
                page.Add(pageIndex, pageDataCount);
            //设置进入下一页的按钮样式
            if (All)
                PageBtnJia.Style = this.FindResource("PageJia") as Style;
        }

        private void BindDataMul()
        {
            // Builds one button per spec. Its DataContext holds the spec object, which
            // ButtonSpec_CLick reads back.
            WrapPanel wpan = ContainerMul;
            wpan.Children.Clear();
            //遍历规格列表
            foreach (var item in InnerDishInfo.MultSpec)
            {
                // IndexOf is used only to spot the first spec, which is preselected and sets
                // SpecCode.
                int index = InnerDishInfo.MultSpec.IndexOf(item);
                decimal surplus = item.SpecSellNum - item.SpecSellOutNum;
                Button btn = new Button
                {
                    Style = this.FindResource("SpecItem") as Style,
                    DataContext = item,
                };
                btn.Click += ButtonSpec_CLick;

                DockPanel dockPanel = new DockPanel();
                // The name text must stay the first child of the DockPanel, because
                // ButtonSpec_CLick recolors Children[0].
                TextBlock textBlock = new TextBlock
                {
                    Text = item.SpecName + "/" + (item.SpecPrice == 0 ? "" : " ¥" + item.SpecPrice),
                    FontSize = 16,
                    Name = "SpecName" + item.SpecCode
                };
                dockPanel.Children.Add(textBlock);
                //设置被点选中的规格
                if (index == 0)
                {
                    SpecCode = item.SpecCode;
                    btn.Style = this.FindResource("SpecItemSelect") as Style;
                    textBlock.Foreground = new SolidColorBrush(Colors.White);
                }

                // The negative margin pulls the remaining-stock badge up and left over the button
                // edge.
                var border = new Border
                {
                    Margin = new Thickness(-20, -40, -10, 0),
                    Height = 20,
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(5),
                    Background = new SolidColorBrush(Colors.Red),
                    VerticalAlignment = VerticalAlignment.Center,
                };

                // A badge appears only when stock remains: SpecSellNum 10 and SpecSellOutNum 3
                // show 7, while 0 or less shows none.
                if (surplus > 0)
                {
                    TextBlock textBlockNum = new TextBlock
                    {
                        Text = "剩余:" + surplus,
                        FontSize = 12,
                        Padding = new Thickness(2, 0, 2, 0),
                        Foreground = new SolidColorBrush(Colors.White)
                    };
                    border.Child = textBlockNum;
                    dockPanel.Children.Add(border);
                }
                btn.Content = dockPanel;
                wpan.Children.Add(btn);
            }
        }

        /// <summary>
        /// 控件点击
        /// </summary>
        /// <param name="sender">当前控件</param>
        /// <param name="e"></param>
        private void ButtonMake_Click(object sender, RoutedEventArgs e)
        {

            // DataContext holds the option code string set in BindData; clicking toggles the code
            // in or out of MakeCodes.
            Button bt = sender as Button;
            if (!MakeCodes.Contains(bt.DataContext.ToString()))
            {
                MakeCodes.Add(bt.DataContext.ToString());
                //标记红色
                bt.Style = this.FindResource("ItemSelect") as Style;
            }
            else
            {
                //去掉选中
                MakeCodes.Remove(bt.DataContext.ToString());
                //标记白色
                bt.Style = this.FindResource("Item") as Style;
            }
            //计算合计价格
            List<SpecialMake> specList = ListSpecialMake.Where(a => MakeCodes.Contains(a.Code)).ToList();
            // Every selected option gets the current stepper count as its quantity.
            specList.ForEach(a => a.Number = Convert.ToDecimal(MakeNumber.Content));
            if (IsAddDish)
            {
                // Add mode shows one unit: the base price is the selected spec's price (or the
                // dish price) plus the options' prices. For example, 12 + 2 + 3 shows ¥17.
                decimal basePrice = InnerDishInfo.Price;
                if (InnerDishInfo.OrderItemType == OrderItemType.MultSpecDish && InnerDishInfo.MultSpec != null)
                {
                    var selectedSpec = InnerDishInfo.MultSpec.FirstOrDefault(x => x.SpecCode == SpecCode);
                    if (selectedSpec != null)
                        basePrice = selectedSpec.SpecPrice;
                }
                DishPrice.Text = "¥" + (basePrice + specList.Sum(x => x.Price));
            }
            else
            {
                // Edit mode writes the selection into the in-memory line and shows its TotalFee.
                // ButtonOk queries the menu again and works from that result.
                TempMenuDishInfo.IsSpecialMake = true;
                TempMenuDishInfo.SpecialMake = specList;
                DishPrice.Text = "¥" + TempMenuDishInfo.TotalFee;
            }

        }
        /// <summary>
        /// 多规格 规格选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSpec_CLick(object sender, RoutedEventArgs e)
        {

            // Highlights the clicked spec and resets every other spec button. Buttons are compared
            // by their DataContext reference.
            Button bt = sender as Button;
            var spec = bt.DataContext as DishSpecSingleDto;
            bt.Style = this.FindResource("SpecItemSelect") as Style;
            DockPanel dockPanel = bt.Content as DockPanel;
            TextBlock textBlock = dockPanel.Children[0] as TextBlock;
            textBlock.Foreground = new SolidColorBrush(Colors.White);
            foreach (var item in ContainerMul.Children)
            {
                Button itemBt = item as Button;
                if (itemBt.DataContext != bt.DataContext)
                {
                    itemBt.Style = this.FindResource("SpecItem") as Style;
                    DockPanel itemDockPanel = itemBt.Content as DockPanel;
                    TextBlock itemTextBlock = itemDockPanel.Children[0] as TextBlock;
                    itemTextBlock.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
            // The new SpecCode is what ButtonOk passes on when adding. The price is the spec price
            // plus the selected options, for example 15 + 2 shows ¥17.
            SpecCode = spec.SpecCode;
            List<SpecialMake> specList = ListSpecialMake.Where(a => MakeCodes.Contains(a.Code)).ToList();
            specList.ForEach(a => a.Number = Convert.ToDecimal(MakeNumber.Content));
            DishName.Text = InnerDishInfo.DishName + spec.SpecName;
            DishPrice.Text = "¥" + (spec.SpecPrice + specList.Sum(x => x.Price));

        }
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // The menu is queried again, so both branches start from the stored state, not the
            // window's in-memory copies.
            Menus menu = new Menus();
            menu = menuService.Query(MenusId);
            List<SpecialMake> specList = new List<SpecialMake>();
            if (MakeCodes.Count > 0)
                specList = ListSpecialMake.Where(a => MakeCodes.Contains(a.Code)).ToList();
            if (IsAddDish)
            {
                decimal lastNumber = 0;
                // With no option chosen, null is passed instead of an empty list.
                if (specList.Count == 0) specList = null;
                // Adds one unit of the dish with the chosen spec and options, and returns the
                // updated menu.
                menu = new UserTempMenuOption().AddDishToTempMenus(null, ViewModel, MenusId, InnerDishInfo.SecondCode, DishCode, out lastNumber, BusinessModel, InnerDishInfo.OrderItemType, SpecCode, null, specList, 1, TableHouseInfo);
                // Sums the quantity of all lines with this dish code and item type, so the stepper
                // bound reflects every copy of the dish.
                MaxNumber = menu.UserTempMenus.Where(x => x.ItemType == InnerDishInfo.OrderItemType).Where(x => x.ItemCode == InnerDishInfo.DishCode).Sum(x => x.Number);
                // The save result becomes the dialog result; when the window was opened with
                // ShowDialog, this assignment also closes it.
                DialogResult = menuService.Save(menu);
            }
            else
            {
                // If the menu is gone, a toast is shown and the window stays open with nothing
                // saved.
                if (menu != null)
                    lstUserTempMenu = menu.UserTempMenus;
                else
                {
                    DialogUtil.Toast(_parentWin, "查询不到菜单信息", 500);
                    return;
                }
                // Lines are ordered newest first before the lookup, and that order is what
                // BreakUpWithDish receives.
                lstUserTempMenu = lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();
                UserTempMenu dishInfo = lstUserTempMenu.FirstOrDefault(a => a.Id == TempMenuDishInfo.Id);
                // The stepper count and the selected options go to BreakUpWithDish. Its returned
                // list replaces the menu's lines before saving.
                decimal number = Convert.ToDecimal(MakeNumber.Content);
                List<UserTempMenu> currentLst = new UserTempMenuOption().BreakUpWithDish(false, lstUserTempMenu, dishInfo, number, out TempMenuDishId, specList, null);
                menu.UserTempMenus = currentLst;
                DialogResult = menuService.Save(menu);
            }
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is left unset, so ShowDialog reports false to the caller.
            this.Close();
        }

        /// <summary>
        /// 返回上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageBtnJian_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing on the first page. Otherwise BindData redraws the earlier page, using
            // the stored counts to find the offset.
            if (pageIndex == 0)
                return;
            pageIndex--;
            BindData();
        }
        /// <summary>
        /// 进入下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PageBtnJia_Click(object sender, RoutedEventArgs e)
        {
            // x counts the items shown up to and including the current page. With 11 options,
            // pages 6 and 5 at pageIndex 1 give 11, so no further page exists.
            int x = 0;
            foreach (var item in page)
            {
                if (item.Key <= pageIndex)
                    x += item.Value;
            }
            if (x == ListSpecialMake.Count)
                return;
            pageIndex++;
            BindData();
        }
        /// <summary>
        /// 减少
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelNumber_Click(object sender, RoutedEventArgs e)
        {
            //最低为：1
            decimal number = Convert.ToDecimal(MakeNumber.Content);
            // The count never drops below 1. Any decrement re-enables plus, and reaching 1
            // disables minus.
            if (number == 1)
            {
                return;
            }
            number--;
            MakeNumber.Content = number;
            AddNumber.Style = this.FindResource("AddFangOk") as Style;
            if (number == 1)
            {
                DelNumber.Style = this.FindResource("DelFang") as Style;
            }
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNumber_Click(object sender, RoutedEventArgs e)
        {
            //最大为：MaxNumber
            decimal number = Convert.ToDecimal(MakeNumber.Content);
            // The count never rises past MaxNumber. Reaching it disables plus, and any increment
            // re-enables minus.
            if (number == MaxNumber)
            {
                return;
            }
            number++;
            MakeNumber.Content = number;
            DelNumber.Style = this.FindResource("DelFangOk") as Style;
            if (number == MaxNumber)
            {
                AddNumber.Style = this.FindResource("AddFang") as Style;
            }
        }

        //获取指定子类型的所有子控件（递归遍历获取）
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            // Depth-first walk of the visual tree that collects every descendant of type T, each
            // parent before its own descendants; obj itself is not included.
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
        //获取指定子类型，name是名称 的所有子控件（递归遍历获取）
        public static T GetChildObjects<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            // Returns the first match by Name in the same depth-first order, or null when nothing
            // matches.
            List<T> childList = GetChildObjects<T>(obj);
            foreach (var child in childList)
            {
                if (child != null && child is T && child.Name == name)
                {
                    return child;
                }
            }
            return default(T);
        }
    }
}
