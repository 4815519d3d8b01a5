/*
 * Drives a fast-food dish-picking page. It builds a row of second-level category buttons, fills
 * DishPanel with dish, spec and combo tiles in image or list form, and lets a click either add an
 * item to the local cart or open a sell-out popup. Each load runs in two hops: a delegate
 * BeginInvoke hands the call off the calling thread, and the target method then queues the real UI
 * work on the page Dispatcher, where it reads the cart from MenuService using the session id held
 * in the parent window's FrameMainCartDish.DataContext. The isImage flag is shared state:
 * LoadingDish picks the tile type from it and ChangeDishUI casts DishPanel children by it, so the
 * flag and the panel contents must change together. Tile Name values built as "Dish", "Spec" or
 * "Combo" plus a code are what later count updates match on.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Views;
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
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Menu = SOLRITRA.Client.DtoModel.ViewModel.Menu;


namespace SOLRITRA.Client.CY.Pages
{
    public partial class DishShow : Page
    {
        #region 变量
        private SOLRITRA.Client.CY.Views.MainWindow _parentWin;
        public SOLRITRA.Client.CY.Views.MainWindow ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }
        /// <summary>
        /// Parent window that owns the cart frame, the table frame and the search box. It must be
        /// assigned before Menu messages or clicks reach this page, because LoadingDish,
        /// LoadingSecond and the click handlers dereference it directly; only Action tests it for
        /// null.
        /// </summary>
        private SOLRITRA.Client.CY.Views.MainWindows _parentWins;
        public SOLRITRA.Client.CY.Views.MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        /// <summary>
        /// Page whose ChangePointBillAction is called when the first item is added while no cart
        /// session existed; it is also handed to each ComboDish dialog.
        /// </summary>
        private TempMenu _tempMenuPage;
        public TempMenu TempMenuPage
        {
            get { return _tempMenuPage; }
            set { _tempMenuPage = value; }
        }
        //菜品以图片或列表显示方式
        bool isImage = false;
        #endregion

        #region 声明
       //UI线程委托
        private delegate void ThreadDish(List<string> lstS, string kindCode, string keyCode, bool isImage, LoadingModel loadingModel);
        /// <summary>
        /// These delegate types, together with ThreadDish above, are only used to start a method
        /// through BeginInvoke on a thread-pool thread (.NET Framework asynchronous delegate
        /// invocation); each target immediately posts its work to the Dispatcher, so the hop lets
        /// the caller return without waiting.
        /// </summary>
        private delegate void ThreadSecondBtn(string kindCode);
        private delegate void ThreadDelegate(object sender);
        private delegate void ThreadChangeDish(string name, decimal num, OrderItemType itemType);
        private delegate void ThreadChangeSecond(string kindsCode, decimal num, bool isCombo, decimal comboNum);

        //帮助类
        private UserTempMenuOption helperMenu = new UserTempMenuOption();
        /// <summary>
        /// Source of category, dish, spec, combo and combo-kind data; every call returns a response
        /// whose Status and Data, Categorys or Message this page checks before binding.
        /// </summary>
        private DishOption helperDish = new DishOption();

        //服务
        private MenuService menuService = new MenuService();
        /// <summary>
        /// Used only by btnSellOutNow_Click to post an immediate sell-out request.
        /// </summary>
        private SellOutService sellOutService = new SellOutService();//初始化SellOutService服务，操作沽清的设置
        #endregion

        #region 实现菜品展示页
        public DishShow()
        {
            // Must run before the Menu subscriptions below can fire, since Action and ActionSecond
            // use XAML-named elements such as All, DishPanel and dishClassPanel.
            InitializeComponent();
            //接收点菜里发送加载菜品的消息
            Menu.SendMessageDish += Action;
            // Once subscribed, any part of the client raising these Menu messages makes this page
            // reload its dishes through Action or its category row through ActionSecond.
            Menu.SendMessageSecond += ActionSecond;
        }

        #region
        /// <summary>
        /// 接收菜品消息并加载菜品的默认方法
        /// </summary>
        public void Action()
        {
            // Picks the load mode in priority order: non-empty search text wins, then the All
            // button being styled CheckedButton, then whichever category buttons are checked, and
            // finally All when none is. Selection is tracked only through button Style, so
            // comparing Style with the CheckedButton resource is the state check.
            SecondKindsControl control = this.FindName("All") as SecondKindsControl;
            string keyCode = string.Empty;
            // The search text is read and cleared in one step, so a search runs once and the next
            // message falls back to category loading.
            if (_parentWins != null)
            {
                keyCode = _parentWins.seach.TbxInput.Text;
                _parentWins.seach.TbxInput.Text = "";
            }

            //根据首页的全部二级分类来确定加载菜品
            if (keyCode != null && keyCode != "")
            {
                // Search mode passes no category list; LoadingDish hands keyCode to GetDishList
                // and skips the combo block.
                ThreadDish method = new ThreadDish(LoadingDish);
                method.BeginInvoke(null, null, keyCode, isImage, LoadingModel.Search, null, null);
            }
            else if (control.kindName.Style == this.FindResource("CheckedButton") as Style)
            {
                //加载默认方法（全部二级分类的菜品）
                ThreadDish method = new ThreadDish(LoadingDish);
                method.BeginInvoke(null, null, keyCode, isImage, LoadingModel.All, null, null);
            }
            else
            {
                //判断二级分类是否有选中，并根据二级分类加载对应的菜品
                int count = 0;
                // Each checked category button starts its own LoadingDish; ButtonStyle leaves at
                // most one button of this panel checked after a click, so normally a single load
                // is queued.
                for (int i = 0; i < dishClassPanel.Children.Count; i++)
                {
                    control = dishClassPanel.Children[i] as SecondKindsControl;
                    if (control.kindName.Style == this.FindResource("CheckedButton") as Style)
                    {
                        count++;
                        List<string> item = new List<string>();
                        item.Add(control.KindCode);
                        // The combo button carries the literal code "Combo" set in LoadingSecond
                        // and loads combos; any other code loads that category's dishes as a
                        // one-item list.
                        if (control.KindCode == "Combo")
                        {
                            ThreadDish method = new ThreadDish(LoadingDish);
                            method.BeginInvoke(item, null, keyCode, isImage, LoadingModel.Combo, null, null);
                        }
                        else
                        {
                            ThreadDish method = new ThreadDish(LoadingDish);
                            method.BeginInvoke(item, null, keyCode, isImage, LoadingModel.Dish, null, null);
                        }
                    }
                }
                //没有选中，则加载默认的菜品
                if (count == 0)
                {
                    // Nothing in the panel is checked, so the full list of combos and dishes is
                    // loaded.
                    ThreadDish method = new ThreadDish(LoadingDish);
                    method.BeginInvoke(null, null, keyCode, isImage, LoadingModel.All, null, null);
                }
            }
        }
        /// <summary>
        /// 菜品加载的方法
        /// </summary>
        /// <param name="secondCode">所属分类</param>
        /// <param name="keyCode">Key码</param>
        /// <param name="isImage">是否图片</param>
        private void LoadingDish(List<string> secondCode, string kindCode, string keyCode, bool isImage, LoadingModel loadingModel = LoadingModel.All)
        {
            #region 使用委托在UI线程绑定数据
            // All work, including the helper requests that fetch data, runs inside this Dispatcher
            // callback on the UI thread; the thread that called LoadingDish only queues it.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate()
            {
                // Clearing first makes each load replace the panel; in All mode combo tiles are
                // added before dish tiles.
                DishPanel.Children.Clear();
                List<UserTempMenu> tempMenu = new List<UserTempMenu>();//在UI线程上找到本地缓存的信息，用于判断点了哪些菜
                List<UserTempMenu> comboMenu = new List<UserTempMenu>();
                // The cart session id is the string form of FrameMainCartDish.DataContext; with no
                // session, or no menu stored for it, tempMenu stays empty and every tile shows a
                // count of 0.
                if (_parentWins.FrameMainCartDish.DataContext != null)
                {
                    Menus menus = menuService.Query(_parentWins.FrameMainCartDish.DataContext.ToString());
                    if (menus != null)
                        tempMenu = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;
                }
                // Combos load for All and Combo only; kindCode narrows them to one combo kind when
                // btnSwitchSecond_Click passes it and is null on every other path.
                if (loadingModel == LoadingModel.All || loadingModel == LoadingModel.Combo)
                {
                    StoreComboItemResponseDto comboItemsReponseDto = helperDish.GetComboItems(null, null, null, kindCode, "");
                    if (comboItemsReponseDto.Status && comboItemsReponseDto.Data != null)
                    {
                        // Cart entries are split by ItemType: combo entries here, and each combo
                        // tile gets the first one whose ItemCode equals its ComboCode.
                        comboMenu = tempMenu.Where(x => x.ItemType == OrderItemType.Combo).ToList();
                        this.noDateTip.Visibility = Visibility.Collapsed;
                        //数据绑定
                        if (isImage)
                        {
                            foreach (var item in comboItemsReponseDto.Data)
                            {
                                SetComboDishUserControl(item, comboMenu.FirstOrDefault(x => x.ItemCode == item.ComboCode));
                            }

                        }
                        else
                        {
                            foreach (var item in comboItemsReponseDto.Data)
                            {
                                SetComboDishUnUserControl(item, comboMenu.FirstOrDefault(x => x.ItemCode == item.ComboCode));
                            }
                        }
                    }
                    else
                    {
                        // In All mode the dish block below sets noDateTip again, so the tip ends
                        // up reflecting only whether the dish request returned data.
                        this.noDateTip.Visibility = Visibility.Visible;
                    }
                }
                // Search reuses the dish path with keyCode filtering and a null category list;
                // Dish mode passes a one-item category list.
                if (loadingModel == LoadingModel.All || loadingModel == LoadingModel.Dish || loadingModel == LoadingModel.Search)
                {
                    // comboMenu is reused to hold all non-combo entries; each dish tile receives
                    // every such entry whose ItemCode equals its DishCode, and LoadingSpecDish
                    // later picks from that list by SpecCode.
                    comboMenu = tempMenu.Where(x => x.ItemType != OrderItemType.Combo).ToList();
                    StoreDishListResponseDto dishsReponseDto = helperDish.GetDishList(secondCode, keyCode);
                    if (dishsReponseDto.Status && dishsReponseDto.Data != null)
                    {
                        this.noDateTip.Visibility = Visibility.Collapsed;
                        //数据绑定
                        if (isImage)
                        {
                            foreach (var item in dishsReponseDto.Data)
                            {
                                SetDishUserControl(item, comboMenu.Where(x => x.ItemCode == item.DishCode).ToList());
                            }


                        }
                        else
                        {
                            foreach (var item in dishsReponseDto.Data)
                            {
                                SetDishUnUserControl(item, comboMenu.Where(x => x.ItemCode == item.DishCode).ToList());
                            }
                        }
                    }
                    else
                    {
                        this.noDateTip.Visibility = Visibility.Visible;
                    }
                }
            }));
            #endregion
        }
        #endregion

        #region 二级分类
        /// <summary>
        /// 二级菜单切换的默认方法
        /// </summary>
        public void ActionSecond()
        {
            ThreadSecondBtn method = new ThreadSecondBtn(LoadingSecond);
            // Always passes null, so LoadingSecond marks All as checked before rebuilding the row
            // and reloading dishes.
            method.BeginInvoke(null, null, null);
        }
        #region 二级分类展示
        /// <summary>
        /// 二级菜单展示的方法
        /// </summary>
        private void LoadingSecond(string kindCode)
        {
            // Rebuilds the category row on the UI thread and then calls Action so dishes load for
            // the new row; Action is skipped when the category request fails.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate()
            {
                //移除二级分类的按钮
                dishClassPanel.Children.Clear();
                #region 加载二级分类的按钮
                //如果二级分类是空值，则默认为全部
                if (kindCode == null)
                {
                    // A null kindCode marks the separately named All button as selected; the other
                    // buttons are created fresh below.
                    SecondKindsControl control = this.FindName("All") as SecondKindsControl;
                    control.kindName.Style = this.FindResource("CheckedButton") as Style;
                }

                //在UI线程上找到本地缓存的信息，用于判断点了哪些菜
                List<UserTempMenu> tempMenu = new List<UserTempMenu>();//临时点菜
                List<UserTempMenu> comboMenu = new List<UserTempMenu>();//套餐
                // Same cart lookup as LoadingDish: the current session's entries supply the badge
                // counts.
                if (_parentWins.FrameMainCartDish.DataContext != null)
                {
                    Menus menus = menuService.Query(_parentWins.FrameMainCartDish.DataContext.ToString());
                    if (menus != null)
                        tempMenu = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;
                }

                //向帮助类的方法，获取二级分类的信息
                StoreSecondCategoryResponseDto secondCategory = helperDish.GetSecondCategory();
                //设置二级分类按钮的对象
                SecondKindsControl kind = new SecondKindsControl();
                // The combo button is always inserted first, at index 0, which
                // btnSwitchSecond_Click relies on when it restyles the combo button after a
                // combo-kind pick.
                if (secondCategory.Status && secondCategory.Categorys != null)
                {
                    //先显示套餐
                    int num = 0;
                    // Badge counts are cart Number sums per SecondCode, converted by
                    // Convert.ToInt32, which rounds a decimal to the nearest even integer: entries
                    // of 1 and 1.5 sum to 2.5 and show 2.
                    comboMenu = tempMenu.Where(x => x.SecondCode == "Combo").ToList();
                    if (comboMenu != null)
                        num = Convert.ToInt32(comboMenu.Sum(x => x.Number));
                    // The combo button's code is the literal "Combo", the same string cart entries
                    // carry as SecondCode for combos and the string btnSwitchSecond_Click and
                    // ChangeSecondKindsUI test for.
                    kind = SetButton("套餐", "Combo", num, "Combo");
                    dishClassPanel.Children.Add(kind);
                    //数据绑定
                    foreach (var item in secondCategory.Categorys)
                    {
                        // num is reset for every category so one category's count never carries
                        // into the next.
                        num = 0;
                        comboMenu = tempMenu.Where(x => x.SecondCode == item.SecondCode).ToList();
                        if (comboMenu != null)
                            num = Convert.ToInt32(comboMenu.Sum(x => x.Number));
                        kind = SetButton(item.SecondName, item.SecondCode, num, "");
                        dishClassPanel.Children.Add(kind);
                    }
                }
                else
                {
                    // Returning here leaves the row empty and skips Action, so DishPanel keeps
                    // whatever it showed before.
                    DialogUtil.ShowError(this, secondCategory.Message);
                    return;
                }
                #endregion
                //变换二级按钮的样式
                Action();
            }));
        }
        #endregion

        #region 二级分类按钮的样式转换
        /// <summary>
        /// 二级分类按钮的样式转换的方法
        /// </summary>
        private void ButtonStyle(object sender)
        {
            // Queued at Send, the highest Dispatcher priority, so the restyle runs ahead of the
            // Normal-priority LoadingDish work queued by the same click.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new ThreadStart(delegate()
            {
                //把所有的按钮还原颜色
                UIElementCollection child = dishClassPanel.Children;
                // Every button in the row goes back to ButtonWhites before the clicked one is
                // marked, which keeps at most one row button in CheckedButton.
                foreach (var item in child)
                {
                    SecondKindsControl control = item as SecondKindsControl;
                    Button button = control.kindName;
                    button.Style = this.FindResource("ButtonWhites") as Style;
                }
                //在把点击的按钮变成选中颜色
                Button btn = sender as Button;
                // sender must be a Button; FindName looks up the element named kindName from its
                // name scope, and that element receives the CheckedButton style.
                btn = btn.FindName("kindName") as Button;
                btn.Style = this.FindResource("CheckedButton") as Style;

                //如果选中的非全部，则全部显示为白色
                if (btn.Content.ToString() != "全部")
                {
                    SecondKindsControl control = this.FindName("All") as SecondKindsControl;
                    Button button = control.kindName;
                    button.Style = this.FindResource("ButtonWhites") as Style;
                }

            }));
        }
        #endregion
        #endregion
        #endregion

        #region 对菜品状态的变化这一块进行业务封装，Cy
        /// <summary>
        /// 对菜品状态的变化这一块进行业务封装，Cy
        /// </summary>
        public void ChangeDishAction(string name, decimal num, OrderItemType itemType)
        {
            // Public entry for updating one tile's count; it returns at once and the tile changes
            // later on the UI thread.
            ThreadChangeDish method = new ThreadChangeDish(ChangeDishUI);
            method.BeginInvoke(name, num, itemType, null, null);
        }
        #region 更改本地菜品数
        /// <summary>
        /// 更改本地菜品数
        /// </summary>
        /// <param name="name">菜品控件的名称</param>
        /// <param name="num">更改的数量</param>
        /// <param name="itemType">菜品类型</param>
        private void ChangeDishUI(string name, decimal num, OrderItemType itemType)
        {
            // Finds the tile by Name, built as "Dish"+DishCode, "Spec"+SpecCode or
            // "Combo"+ComboCode when tiles were created, and updates only the first match.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate()
            {
                WrapPanel panel = this.FindName("DishPanel") as WrapPanel;
                foreach (var item in panel.Children)
                {
                    // isImage decides which control type the children are cast to; this holds
                    // because btnChangMode_Click reloads the panel whenever it flips the flag.
                    if (isImage)
                    {
                        DishImageListControl control = item as DishImageListControl;
                        if (control.Name == name)
                        {
                            // Convert.ToInt32 rounds a fractional quantity to the nearest even
                            // integer, so 2.5 shows as 2 and 3.5 as 4.
                            control.DishNum = Convert.ToInt32(num);
                            break;
                        }
                    }
                    else
                    {
                        DishUnImageListControl control = item as DishUnImageListControl;
                        if (control.Name == name)
                        {
                            control.DishNum = Convert.ToInt32(num);
                            break;
                        }
                    }
                }
            }));
        }
        #endregion

        #region 更改二级分类下的数量
        /// <summary>
        /// 更改二级分类下的数量
        /// </summary>
        /// <param name="kindsCode">需要更改的二级分类编码</param>
        /// <param name="num">更改二级分类的数量</param>
        /// <param name="isCombo">是否套餐</param>
        /// <param name="comboNum">更改套餐的数量</param>
        public void ChangeSecondAction(string kindsCode, decimal num, bool isCombo, decimal comboNum)
        {
            // Same asynchronous hand-off as ChangeDishAction; num is the total for a category or
            // combo kind, and comboNum the total for the combo button.
            ThreadChangeSecond method = new ThreadChangeSecond(ChangeSecondKindsUI);
            method.BeginInvoke(kindsCode, num, isCombo, comboNum, null, null);
        }
        /// <summary>
        /// 更改二级菜菜品显示
        /// </summary>
        /// <param name="kindsCode">需要更改的二级分类编码</param>
        /// <param name="num">套餐和分类下的菜品</param>
        /// <param name="isCombo">是否套餐</param>
        /// <param name="comboNum">套餐数量</param>
        private void ChangeSecondKindsUI(string kindsCode, decimal num, bool isCombo, decimal comboNum)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate()
            {
                // For combos two badges change: the combo-kind button in the ComboKinds popup
                // whose code equals kindsCode (those codes are "Combo"+KindsCode) gets num, and
                // the "Combo" button in the category row gets comboNum.
                if (isCombo)
                {
                    //ui上二级分类下的套餐数量
                    foreach (var item in ComboKindsPanel.Children)
                    {
                        SecondKindsControl control = item as SecondKindsControl;
                        if (kindsCode == control.KindCode)
                        {
                            control.DishNum = Convert.ToInt32(num);
                            break;
                        }
                    }
                    //ui上二级分类下的套餐数量
                    foreach (var item in dishClassPanel.Children)
                    {
                        SecondKindsControl control = item as SecondKindsControl;
                        if (control.KindCode == "Combo")
                        {
                            control.DishNum = Convert.ToInt32(comboNum);
                            break;
                        }
                    }
                }
                else
                {
                    //ui上二级分类下的菜品数量
                    foreach (var item in dishClassPanel.Children)
                    {
                        // Non-combo changes touch only the row button with the matching code; the
                        // add-dish handlers call this path with isCombo false and comboNum 0.
                        SecondKindsControl control = item as SecondKindsControl;
                        if (kindsCode == control.KindCode)
                        {
                            control.DishNum = Convert.ToInt32(num);
                            break;
                        }
                    }
                }

            }));
        }
        #endregion

        #region 更新菜品界面（暂无实现）
        /// <summary>
        /// 刷新菜品界面
        /// </summary>
        private void RefrechDishPanel()
        {
        }
        #endregion
        #endregion

        #region 小窗体右键沽清功能
        #region 无图模式下右键
        /// <summary>
        /// 无图模式下右键
        /// </summary>
        private void btnSellOutUnImage_Click(object sender, RoutedEventArgs e)
        {
            // sender is the sell-out button inside a list tile; the fixed walk WrapPanel, Grid,
            // Button, Border up to DishUnImageListControl follows the tile's layout, so a layout
            // change in that control changes what this lookup must walk.
            Button button = (Button)sender;
            DishSingleDto dish = new DishSingleDto();
            DishUnImageListControl control = (((((button.Parent as WrapPanel).Parent as Grid).Parent as Button).Parent as Border).Parent as DishUnImageListControl);
            // IsSpec is derived from the tile type: spec tiles are created as MultSpecDish, so
            // they send IsSpec True with their SpecCode stored in SpellCode, while plain dishes
            // send False.
            dish = new DishSingleDto
            {
                IsSpec = control.DishOrderItemType == OrderItemType.MultSpecDish ? DefaultBoolean.True : DefaultBoolean.False,
                DishCode = control.DishCode,
                DishName = control.DishName,
                SpellCode = control.SpecCode
            };
            // Both popup buttons get the same DTO as DataContext, which is how btnSellOutNow_Click
            // and btnSellOutNum_Click learn which tile was clicked.
            btnSellOutNow.DataContext = dish;
            btnSellOutNum.DataContext = dish;
            SellOutPopup.PlacementTarget = button;
            // Closing before opening makes the popup reposition to the new PlacementTarget even
            // when it was already open beside another tile.
            SellOutPopup.IsOpen = false;
            SellOutPopup.IsOpen = true;
        }
        #endregion

        #region 有图模式下右键
        /// <summary>
        /// 有图模式下右键
        /// </summary>
        private void btnSellOutImage_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            DishSingleDto dish = new DishSingleDto();
            // Same as the list-tile handler, walking the identical parent chain up to
            // DishImageListControl.
            DishImageListControl control = (((((button.Parent as WrapPanel).Parent as Grid).Parent as Button).Parent as Border).Parent as DishImageListControl);
            dish = new DishSingleDto
            {
                IsSpec = control.DishOrderItemType == OrderItemType.MultSpecDish ? DefaultBoolean.True : DefaultBoolean.False,
                DishCode = control.DishCode,
                DishName = control.DishName,
                SpellCode = control.SpecCode
            };
            btnSellOutNow.DataContext = dish;
            btnSellOutNum.DataContext = dish;
            SellOutPopup.PlacementTarget = button;
            SellOutPopup.IsOpen = false;
            SellOutPopup.IsOpen = true;
        }
        #endregion

        #region 右键立即沽清
        /// <summary>
        /// 右键立即沽清
        /// </summary>
        private void btnSellOutNow_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // The DTO comes from the DataContext set by the right-click handlers, so this button
            // only works after one of them has run.
            DishSingleDto dish = button.DataContext as DishSingleDto;
            //沽清需要传递的参数
            StoreSellOutSettingResponseDto sellOutDeserialize = new StoreSellOutSettingResponseDto();
            // This path always sends PreSellNumber 0, while btnSellOutNum_Click leaves the number
            // to SellOutNumWindow; store id and token come from Session.
            sellOutDeserialize = sellOutService.SellOutSetting(new StoreSellOutSettingRequestDto
            {
                SpecCode = dish.SpellCode,
                DishCode = dish.DishCode,
                IsSpec = dish.IsSpec,
                PreSellNumber = 0,
                StoreId = Session.StoreId,
                Token = Session.Token,
            });

            // Only on success is the popup closed and Menu.DishLoading called; on failure the
            // popup stays open and the service message is shown.
            if (sellOutDeserialize.Status)
            {
                SellOutPopup.IsOpen = false;
                DialogUtil.Toast(_parentWins, "沽清成功", 500);
                //发送消息
                Menu.DishLoading();
            }
            else
            {
                DialogUtil.ShowError(this, sellOutDeserialize.Message);
            }
        }
        #endregion

        #region 右键预设沽清
        /// <summary>
        /// 右键预设沽清
        /// </summary>
        private void btnSellOutNum_Click(object sender, RoutedEventArgs e)
        {
            //使小窗体消失
            SellOutPopup.IsOpen = false;
            // The DTO is copied into SellOutExtend for the count window, with SpellCode moving
            // into SpecCode.
            Button button = (Button)sender;
            DishSingleDto dish = button.DataContext as DishSingleDto;
            SellOutExtend dish2 = new SellOutExtend()
            {
                DishCode = dish.DishCode,
                DishName = dish.DishName,
                IsSpec = dish.IsSpec,
                SpecCode = dish.SpellCode,
            };
            SellOutNumWindow win = new SellOutNumWindow(dish2);
            // ShowDialog blocks until the count window closes; this handler does nothing further
            // with its result.
            win.ShowDialog();
        }
        #endregion
        #endregion

        #region 单击点单
        /// <summary>
        /// 添加图片菜
        /// </summary>
        private void AddImageDish_ClickF(object sender, EventArgs e)
        {
            // A null DataContext on the cart frame means no cart session yet; sessionID stays
            // empty and UiChangePoint records that TempMenuPage must be told once
            // AddDishToTempMenu has returned a session.
            bool UiChangePoint = false;
            string sessionID = "";
            if (_parentWins.FrameMainCartDish.DataContext != null)
            {
                sessionID = _parentWins.FrameMainCartDish.DataContext.ToString();
            }
            else
            {
                UiChangePoint = true;
            }
            Button button = (Button)sender;
            // The tile sits two levels above the clicked button: Border, then the tile itself.
            DishImageListControl control = (DishImageListControl)((Border)button.Parent).Parent;
            string code = control.DishCode;
            string name = control.DishName;
            //如果是套餐
            if (control.DishOrderItemType == OrderItemType.Combo)
            {
                // Combos go to a ComboDish dialog instead of AddDishToTempMenu, with this page,
                // the parent window and the temp menu page passed in.
                ComboDish comboWin = new ComboDish(name, code);
                comboWin.DishPage = this;
                comboWin.ParentWindows = _parentWins;
                comboWin.TempMenuPage = _tempMenuPage;
                comboWin.ShowDialog(_parentWins);
            }
            else
            {
                int num;
                // Adds the item in FastFood mode with the tile's item type and SpecCode, returns
                // the session id to use from now on, and reports the tile's new count through num.
                string sessionId = helperMenu.AddDishToTempMenu(this, sessionID, null, code, out num, BusinessModel.FastFood, control.DishOrderItemType, control.SpecCode, null);
                // Storing the id on the cart frame is what later loads and clicks read as the
                // current session.
                _parentWins.FrameMainCartDish.DataContext = sessionId;
                if (UiChangePoint)
                {
                    _tempMenuPage.ChangePointBillAction();
                }
                Menu.CartLoding();
                //更改二级显示数量
                List<UserTempMenu> tempMenu = new List<UserTempMenu>();
                Menus menus = menuService.Query(sessionId);
                if (menus != null)
                    tempMenu = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;
                // The category badge is recomputed from the stored cart rather than incremented:
                // entries with Number 2 and 1 under the tile's SecondCode give 3.
                decimal number = tempMenu.Where(x => x.SecondCode == control.SecondCode).Sum(x => x.Number);
                // Called directly on the UI thread, it still queues its update through the
                // Dispatcher, so the badge changes after this handler returns.
                ChangeSecondKindsUI(control.SecondCode, number, false, 0);
                // The tile count is set straight from AddDishToTempMenu's out value, without
                // waiting for a reload.
                control.DishNum = num;
            }
        }

        /// <summary>
        /// 添加没有图片菜
        /// </summary>
        private void AddUnImageDish_ClickF(object sender, EventArgs e)
        {
            // Mirrors AddImageDish_ClickF for list tiles, including session handling, the
            // TempMenuPage notice and the badge recount.
            bool UiChangePoint = false;
            string sessionID = "";
            if (_parentWins.FrameMainCartDish.DataContext != null)
            {
                sessionID = _parentWins.FrameMainCartDish.DataContext.ToString();
            }
            else
            {
                UiChangePoint = true;
            }
            Button button = (Button)sender;
            DishUnImageListControl control = (DishUnImageListControl)((Border)button.Parent).Parent;
            string code = control.DishCode;
            string name = control.DishName;
            //如果是套餐
            if (control.DishOrderItemType == OrderItemType.Combo)
            {
                ComboDish comboWin = new ComboDish(name, code);
                comboWin.DishPage = this;
                comboWin.ParentWindows = _parentWins;
                comboWin.TempMenuPage = _tempMenuPage;
                comboWin.ShowDialog(_parentWins);
            }
            else
            {
                int num;
                string sessionId = helperMenu.AddDishToTempMenu(this, sessionID, null, code, out num, BusinessModel.FastFood, control.DishOrderItemType, control.SpecCode, null);
                _parentWins.FrameMainCartDish.DataContext = sessionId;
                if (UiChangePoint)
                {
                    _tempMenuPage.ChangePointBillAction();
                }
                Menu.CartLoding();
                //更改二级显示数量
                List<UserTempMenu> tempMenu = new List<UserTempMenu>();
                Menus menus = menuService.Query(sessionId);
                if (menus != null)
                    tempMenu = menus.UserTempMenus == null ? new List<UserTempMenu>() : menus.UserTempMenus;
                decimal number = tempMenu.Where(x => x.SecondCode == control.SecondCode).Sum(x => x.Number);
                ChangeSecondKindsUI(control.SecondCode, number, false, 0);
                control.DishNum = num;
            }
        }
        #endregion

        #region 左右按钮点击事件，更换二级分类
        /// <summary>
        /// 左按钮
        /// </summary>
        private void btnToLeft_Click(object sender, RoutedEventArgs e)
        {
            double offneLeft = dishClassScrollView.HorizontalOffset;
            // Scrolls the category row 200 units left of the current offset.
            dishClassScrollView.ScrollToHorizontalOffset(offneLeft - 200);
        }
        /// <summary>
        /// 右按钮
        /// </summary>
        private void btnToRight_Click(object sender, RoutedEventArgs e)
        {
            double offneLeft = dishClassScrollView.HorizontalOffset;

            //滚到边界，不在向右滚动
            if (!GetIsBottom(dishClassScrollView, dishClassPanel))
            {
                // Moves 200 units right only while GetIsBottom reports the end has not been
                // reached.
                dishClassScrollView.ScrollToHorizontalOffset(200 + offneLeft);
            }
        }

        /// <summary>
        /// 判断ScrollView是否滚动到底部
        /// </summary>
        private bool GetIsBottom(ScrollViewer scr, StackPanel panel)
        {
            // The end is detected by exact equality of offset plus viewport width with the panel's
            // ActualWidth, e.g. 600 + 400 == 1000 returns true; the variable names say height but
            // all three values are horizontal.
            double OffsetNow = scr.HorizontalOffset;   //偏移量
            double heightNow = scr.ViewportWidth;      //窗口宽度
            double heightAll = panel.ActualWidth;         //可滚动区域宽度
            if (OffsetNow + heightNow == heightAll)
                return true;
            else
                return false;
        }
        #endregion

        #region 菜品以图片或列表显示方式的按钮点击事件
        /// <summary>
        /// Flips isImage and reloads with LoadingModel.All and an empty key, so the current
        /// category or search selection is not kept; a reload is required because ChangeDishUI
        /// casts DishPanel children according to isImage.
        /// </summary>
        private void btnChangMode_Click(object sender, RoutedEventArgs e)
        {
            //清除原来子控件
            DishPanel.Children.Clear();
            //加载菜品
            ThreadDish method = new ThreadDish(LoadingDish);
            if (isImage)
            {
                isImage = false;
                method.BeginInvoke(null, null, "", false, LoadingModel.All, null, null);
            }
            else
            {
                isImage = true;
                method.BeginInvoke(null, null, "", true, LoadingModel.All, null, null);
            }

        }
        #endregion

        #region 二级分类切换
        /// <summary>
        /// 二级分类切换
        /// </summary>
        private void btnSwitchSecond_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            Border border = (Border)button.Parent;
            // The category code comes from the SecondKindsControl two levels above the clicked
            // button.
            SecondKindsControl control = (SecondKindsControl)border.Parent;
            //分类码
            string kindCode = control.KindCode;
            //一级分类，用于接收列表
            List<string> item = new List<string>();
            //如果是套餐
            if (kindCode.ToString() == "Combo")
            {
                // A code of exactly "Combo" opens the ComboKinds popup of combo kinds instead of
                // loading tiles; this test must come before the Contains check below, which
                // "Combo" itself would also pass.
                ComboKinds.PlacementTarget = button;//设置组合菜品的容器
                ComboKinds.IsOpen = false;
                ComboKinds.IsOpen = true;
                //调用处理方法
                StoreComboKindsResponseDto comboKindsResponseDto = helperDish.GetComboKinds();
                if (comboKindsResponseDto.Status && comboKindsResponseDto.Data != null)
                {
                    //移出套餐分类对应的菜品
                    ComboKindsPanel.Children.Clear();
                    SecondKindsControl controlCombo = new SecondKindsControl();
                    //绑定数据菜品数
                    foreach (var comboKind in comboKindsResponseDto.Data)
                    {
                        List<UserTempMenu> tempMenu = new List<UserTempMenu>();
                        List<UserTempMenu> comboMenu = new List<UserTempMenu>();
                        // For each kind the FastFood menus are queried, and the first one whose
                        // IsHangBill is False is taken as the current cart.
                        List<Menus> menu = menuService.Query(BusinessModel.FastFood, "");
                        if (menu != null)
                        {
                            Menus billMenu = menu.Where(x => x.IsHangBill == DefaultBoolean.False).FirstOrDefault();
                            if (billMenu != null)
                                tempMenu = billMenu.UserTempMenus == null ? new List<UserTempMenu>() : billMenu.UserTempMenus;
                        }
                        int num = 0;
                        //取出套餐
                        comboMenu = tempMenu.Where(x => x.SecondCode == "Combo").ToList();
                        if (comboMenu != null)
                        {
                            //取出套餐分类对应的套餐
                            comboMenu = comboMenu.Where(x => x.ComboKindCode == comboKind.KindsCode).ToList();
                            if (comboMenu != null)
                                num = Convert.ToInt32(comboMenu.Sum(x => x.Number));
                        }
                        // The "Combo" prefix sends clicks on these buttons into the Contains
                        // branch below and lets ChangeSecondKindsUI find them by kindsCode.
                        controlCombo = SetButton(comboKind.KindsName, "Combo" + comboKind.KindsCode, num);
                        ComboKindsPanel.Children.Add(controlCombo);
                    }
                }
                else
                {
                    // On failure the popup stays open with its previous contents and the service
                    // message is shown.
                    DialogUtil.ShowError(this, comboKindsResponseDto.Message);
                    return;
                }
            }
            //如果是全部的二级分类
            else if (kindCode.ToString() == "ALL")
            {
                // A code of "ALL" closes the popup, reloads every combo and dish, and restyles the
                // clicked button as selected.
                ComboKinds.IsOpen = false;
                DishPanel.Children.Clear();//移出菜品事情的对象
                ThreadDish method = new ThreadDish(LoadingDish);
                method.BeginInvoke(null, null, "", isImage, LoadingModel.All, null, null);
                ThreadDelegate method2 = new ThreadDelegate(ButtonStyle);
                method2.BeginInvoke(sender, null, null);
            }
            //是套餐分类
            else if (kindCode.ToString().Contains("Combo"))
            {
                ComboKinds.IsOpen = false;
                DishPanel.Children.Clear();
                //套餐分类编码
                string comboKindCode = kindCode.ToString().Substring(5);
                //加载套餐
                ThreadDish method = new ThreadDish(LoadingDish);
                // item is still empty here; kindCode alone narrows the combo load.
                method.BeginInvoke(item, comboKindCode, "", isImage, LoadingModel.Combo, null, null);
                // The combo button is child 0 of dishClassPanel because LoadingSecond adds it
                // first; its btnStyle is passed to ButtonStyle so the row shows the combo button
                // selected while one combo kind is loaded.
                SecondKindsControl control2 = (dishClassPanel.Children[0] as SecondKindsControl);
                ThreadDelegate method2 = new ThreadDelegate(ButtonStyle);
                method2.BeginInvoke(control2.btnStyle, null, null);
            }
            //普通二级分类
            else
            {
                ComboKinds.IsOpen = false;
                DishPanel.Children.Clear();
                // Any other code is a plain category, loaded as a one-item list in Dish mode with
                // the clicked button restyled.
                item.Add(kindCode.ToString());
                ThreadDish method = new ThreadDish(LoadingDish);
                method.BeginInvoke(item, null, "", isImage, LoadingModel.Dish, null, null);
                ThreadDelegate method2 = new ThreadDelegate(ButtonStyle);
                method2.BeginInvoke(sender, null, null);
            }
        }
        #endregion

        #region 判断是否挂单，挂单跳转
        /// <summary>
        /// 判断是否挂单，挂单跳转
        /// </summary>
        private bool GetIsDishBill()
        {
            //取得挂单的数据
            List<Menus> tempBills = menuService.Query(BusinessModel.FastFood, "");
            // No FastFood menu, or none that is not hung, means no open order: the cart frame
            // collapses to width 0, the table frame widens to 1418, a TableShow is created only if
            // the frame is empty, and false is returned; true means an open order exists.
            if (tempBills == null || tempBills.Where(x => x.IsHangBill == DefaultBoolean.False).Count() == 0)
            {
                _parentWins.FrameMainCartDish.Width = 0;
                _parentWins.FrameTableShow.Width = 1418;
                //调用封装的业务处理
                Menu.TableLoding();
                //让房台菜单显示
                if (_parentWins.FrameTableShow.Content == null)
                {
                    TableShow win = new TableShow();
                    win.ParentWindows = _parentWins;
                    _parentWins.FrameTableShow.Content = win;
                }
                return false;
            }
            return true;
        }
        #endregion

        #region 添加菜品按钮
        /// <summary>
        /// 设置二级菜按钮
        /// </summary>
        private SecondKindsControl SetButton(string kindName, string seondCode, int num, string name = "")
        {
            // Every category and combo-kind button is wired to btnSwitchSecond_Click, which tells
            // them apart by KindCode alone.
            SecondKindsControl control = new SecondKindsControl();
            control.KindName = kindName;
            control.KindCode = seondCode;
            control.DishNum = num;
            control.UserControlBtnClicked += new SecondKindsControl.BtnClickHandle(btnSwitchSecond_Click);//添加二级按钮的事件
            return control;
        }
        #endregion
        #region 设置菜品UI对象
        /// <summary>
        /// 设置菜品UI对象
        /// </summary>
        /// <param name="dish">菜品的DTO</param>
        /// <param name="tempMenu">已点的菜品</param>
        private void SetDishUserControl(DishSingleDto dish, List<UserTempMenu> tempMenu)
        {
            //菜品数量
            int num = 0;
            //得到菜品数量
            if (tempMenu != null)
            {
                // Plain dishes take the count of the first entry with ItemType Dish among the cart
                // entries LoadingDish matched by DishCode.
                UserTempMenu temp = tempMenu.Where(x => x.ItemType == OrderItemType.Dish).FirstOrDefault();
                if (temp != null)
                    num = Convert.ToInt32(temp.Number);
            }
            DishImageListControl control = new DishImageListControl();
            //表示规格菜，要先显示规格菜，所以要在这里处理
            if (dish.IsSpec == DefaultBoolean.True)
            {
                // Spec dishes get no tile of their own here; LoadingSpecDish adds one tile per
                // spec at the current end of the panel.
                LoadingSpecDish(true, dish, tempMenu);
            }
            else
            {
                control.DishName = dish.DishName;
                control.DishCode = dish.DishCode;
                control.DishNum = num;
                control.DishPrice = dish.Price;
                // Remaining stock shown is SellNum minus SellOutNum, e.g. 20 and 5 give 15.
                control.DishSell = dish.SellNum - dish.SellOutNum;
                // "Dish"+DishCode is the key ChangeDishUI searches for.
                control.Name = "Dish" + dish.DishCode;
                control.SecondCode = dish.SecondCode;
                control.UserControlBtnClicked += new DishImageListControl.BtnClickHandle(AddImageDish_ClickF);//菜品的小图标按钮注入事件
                control.BtnSellOutClicked += new DishImageListControl.BtnSellOutClickHandle(btnSellOutImage_Click);   
                DishPanel.Children.Add(control);
            }
        }
        /// <summary>
        /// 设置实现菜品UI对象
        /// </summary>
        /// <param name="dish">菜品的DTO</param>
        /// <param name="tempMenu">已点的菜品</param>
        private void SetDishUnUserControl(DishSingleDto dish, List<UserTempMenu> tempMenu)
        {
            //菜品数量
            int num = 0;
            //得到菜品数量
            if (tempMenu != null)
            {
                UserTempMenu temp = tempMenu.Where(x => x.ItemType == OrderItemType.Dish).FirstOrDefault();
                if (temp != null)
                    num = Convert.ToInt32(temp.Number);
            }
            DishUnImageListControl control = new DishUnImageListControl();
            //表示规格菜，要先显示规格菜，所以要在这里处理
            if (dish.IsSpec == DefaultBoolean.True)
            {
                LoadingSpecDish(false, dish, tempMenu);
            }
            else
            {
                control.DishName = dish.DishName;
                control.DishCode = dish.DishCode;
                control.DishNum = num;
                control.DishPrice = dish.Price;
                // List tiles set DishOrderItemType to Dish explicitly, so the sell-out handler
                // sends IsSpec False for them.
                control.DishOrderItemType = OrderItemType.Dish;
                control.DishUnit = dish.UnitTitle;
                control.DishSell = dish.SellNum - dish.SellOutNum;
                control.Name = "Dish" + dish.DishCode;    
                control.SecondCode = dish.SecondCode;
                // Clicks add the dish through AddUnImageDish_ClickF; the sell-out button opens the
                // popup through btnSellOutUnImage_Click.
                control.UserControlBtnClicked += new DishUnImageListControl.BtnClickHandle(AddUnImageDish_ClickF);//菜品的小图标按钮注入事件
                control.BtnSellOutClicked += new DishUnImageListControl.BtnSellOutClickHandle(btnSellOutUnImage_Click);//菜品的小图标按钮注入事件
                DishPanel.Children.Add(control);
            }
        }

        /// <summary>
        /// 设置套餐菜品UI对象
        /// </summary>
        /// <param name="combo">套餐的DTO</param>
        /// <param name="tempMenu">已点的套餐</param>
        private void SetComboDishUserControl(StoreComboItemSingleDto combo, UserTempMenu tempMenu)
        {
            //菜品数量
            int num = 0;
            //得到菜品数量
            if (tempMenu != null)
            {
                // Combo tiles show the Number of the one cart entry LoadingDish matched by
                // ComboCode, or 0 when there is none.
                num = Convert.ToInt32(tempMenu.Number);
            }
            DishImageListControl control = new DishImageListControl();
            //对象赋值
            control.DishName = combo.ComboName;
            control.DishCode = combo.ComboCode;
            control.DishNum = num;
            control.DishPrice = combo.Price;
            // The Combo type makes AddImageDish_ClickF open the ComboDish dialog for this tile.
            control.DishOrderItemType = OrderItemType.Combo;
            control.DishUnit = "份";//单位先随便给一个
            control.Name = "Combo" + combo.ComboCode;
            // The sell-out button is hidden and no sell-out handler is wired, so combos cannot be
            // sold out from this page.
            control.sellOut.Visibility = Visibility.Hidden;
            control.UserControlBtnClicked += new DishImageListControl.BtnClickHandle(AddImageDish_ClickF);//菜品的小图标按钮注入事件
            DishPanel.Children.Add(control);
        }

        /// <summary>
        /// 设置不实现套餐对象
        /// </summary>
        /// <param name="combo">套餐的DTO</param>
        /// <param name="tempMenu">已点的套餐</param>
        private void SetComboDishUnUserControl(StoreComboItemSingleDto combo, UserTempMenu tempMenu)
        {
            //菜品数量
            int num = 0;
            //得到菜品数量
            if (tempMenu != null)
            {
                num = Convert.ToInt32(tempMenu.Number);
            }
            // Same as SetComboDishUserControl for list mode, with the click routed to
            // AddUnImageDish_ClickF.
            DishUnImageListControl control = new DishUnImageListControl();
            //对象赋值
            control.DishName = combo.ComboName;
            control.DishCode = combo.ComboCode;
            control.DishNum = num;
            control.DishPrice = combo.Price;
            control.DishOrderItemType = OrderItemType.Combo;
            control.DishUnit = "份";//单位先随便给一个
            control.Name = "Combo" + combo.ComboCode;
            control.sellOut.Visibility = Visibility.Hidden;
            control.UserControlBtnClicked += new DishUnImageListControl.BtnClickHandle(AddUnImageDish_ClickF);
            DishPanel.Children.Add(control);
        }
        #endregion
        #region 加载规格菜
        /// <summary>
        /// 设置规格菜具体的按钮
        /// </summary>
        /// <param name="spec">规格菜具体实体</param>
        /// <param name="dish">菜品实体</param>
        /// <param name="num">菜品数量</param>
        /// <returns></returns>
        private DishImageListControl SetSpecDishControl(DishSpecSingleDto spec, DishSingleDto dish, int num)
        {
            // Spec tiles keep the parent DishCode and add the SpecCode, so a click adds that spec
            // and sell-out sends both; the label joins dish and spec, e.g. "Noodles" and "Large"
            // give "Noodles-Large".
            DishImageListControl control = new DishImageListControl();
            control.DishName = dish.DishName + "-" + spec.SpecName;
            control.DishCode = dish.DishCode;
            control.SpecCode = spec.SpecCode;
            control.DishNum = num;
            control.DishPrice = spec.SpecPrice;
            control.DishUnit = spec.SpecName;
            // Remaining stock is per spec: SpecSellNum minus SpecSellOutNum.
            control.DishSell = spec.SpecSellNum - spec.SpecSellOutNum;
            // "Spec"+SpecCode is the key ChangeDishUI matches for spec tiles.
            control.Name = "Spec" + spec.SpecCode;
            control.SecondCode = dish.SecondCode;
            // MultSpecDish is what the sell-out handlers turn into IsSpec True.
            control.DishOrderItemType = OrderItemType.MultSpecDish;

            control.UserControlBtnClicked += new DishImageListControl.BtnClickHandle(AddImageDish_ClickF);//规格菜的小图标按钮注入事件
            control.BtnSellOutClicked += new DishImageListControl.BtnSellOutClickHandle(btnSellOutImage_Click);
            return control;
        }

        /// <summary>
        /// 设置规格菜具体的按钮
        /// </summary>
        /// <param name="spec">规格菜具体实体</param>
        /// <param name="dish">菜品实体</param>
        /// <param name="num">菜品数量</param>
        /// <returns></returns>
        private DishUnImageListControl SetUnSpecDishControl(DishSpecSingleDto spec, DishSingleDto dish, int num)
        {
            // List-mode counterpart of SetSpecDishControl with the same codes, names and handlers.
            DishUnImageListControl control = new DishUnImageListControl();
            control.DishName = dish.DishName + "-" + spec.SpecName;
            control.DishCode = dish.DishCode;
            control.SpecCode = spec.SpecCode;
            control.DishNum = num;
            control.DishPrice = spec.SpecPrice;
            control.DishUnit = spec.SpecName;
            control.DishSell = spec.SpecSellNum - spec.SpecSellOutNum;
            control.Name = "Spec" + spec.SpecCode;
            control.SecondCode = dish.SecondCode;
            control.DishOrderItemType = OrderItemType.MultSpecDish;
            control.UserControlBtnClicked += new DishUnImageListControl.BtnClickHandle(AddUnImageDish_ClickF);
            control.BtnSellOutClicked += new DishUnImageListControl.BtnSellOutClickHandle(btnSellOutUnImage_Click);
            return control;
        }


        /// <summary>
        /// Runs inside LoadingDish's Dispatcher callback, so the spec query is made on the UI
        /// thread once per spec dish; each spec's count is taken from the first cart entry with the
        /// same SpecCode among the entries already matched to this dish.
        /// </summary>
        private void LoadingSpecDish(bool isImage, DishSingleDto dish, List<UserTempMenu> tempMenu)
        {
            StoreDishSpecListResponseDto dishSpecDto = helperDish.QuerySpecDish(dish.DishCode);
            if (dishSpecDto.Status && dishSpecDto.Data != null)
            {
                if (isImage)
                {
                    DishImageListControl control = new DishImageListControl();
                    foreach (var item in dishSpecDto.Data)
                    {
                        int num = 0;
                        UserTempMenu newTempMenu = tempMenu.Where(x => x.SpecCode == item.SpecCode).FirstOrDefault();
                        if (newTempMenu != null)
                            num = Convert.ToInt32(newTempMenu.Number);
                        control = SetSpecDishControl(item, dish, num);
                        DishPanel.Children.Add(control);
                    }
                }
                else
                {
                    DishUnImageListControl control = new DishUnImageListControl();
                    foreach (var item in dishSpecDto.Data)
                    {
                        int num = 0;
                        UserTempMenu newTempMenu = tempMenu.Where(x => x.SpecCode == item.SpecCode).FirstOrDefault();
                        if (newTempMenu != null)
                            num = Convert.ToInt32(newTempMenu.Number);
                        control = SetUnSpecDishControl(item, dish, num);
                        DishPanel.Children.Add(control);
                    }
                }
            }
            else
            {
                // A failed spec query shows the message, and LoadingDish carries on with the
                // remaining dishes, so only this dish's spec tiles are absent.
                DialogUtil.ShowError(this, dishSpecDto.Message);
            }
        }
        #endregion
        #region 点击各个功能菜单
        /// <summary>
        /// 房台管理的按钮事件
        /// </summary>
        private void btnTable_Click(object sender, RoutedEventArgs e)
        {
            // Switches the main area to the table view: cart frame width 0, table frame width
            // 1418, Menu.TableLoding, a TableShow created only when the frame is empty, and a
            // search-box hint for table name or code.
            _parentWins.FrameMainCartDish.Width = 0;
            _parentWins.FrameTableShow.Width = 1418;
            //调用封装的业务处理
            Menu.TableLoding();
            //让房台菜单显示
            if (_parentWins.FrameTableShow.Content == null)
            {
                TableShow win = new TableShow();
                win.ParentWindows = _parentWins;
                _parentWins.FrameTableShow.Content = win;
            }
            _parentWins.seach.TitleMessage = "请输入房台名称/编码";
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // Query windows open modally over the parent window.
            OrderQueryWindow window = new OrderQueryWindow();
            window.ShowDialog(_parentWins);
        }
        /// <summary>
        /// 相应沽清查询的按钮
        /// </summary>
        private void btnSellOutQuery_Click(object sender, RoutedEventArgs e)
        {

            SellOutQuery window = new SellOutQuery();
            // SellOutQuery also receives the parent window reference before it is shown.
            window.ParentWindows = _parentWins ;
            window.ShowDialog(_parentWins);
        }
        /// <summary>
        /// 员工营业汇总按钮
        /// </summary>
        private void btnStaffBusinessSummary_Click(object sender, RoutedEventArgs e)
        {
            StaffBusinessSummaryWindow window = new StaffBusinessSummaryWindow();
            window.ShowDialog(_parentWins);
        }

        /// <summary>
        /// 更多功能按钮
        /// </summary>
        private void btnMoreAndMore_Click(object sender, RoutedEventArgs e)
        {
            // Closing before opening re-anchors the popup under the button even if it was already
            // open.
            PopupMoreAndMore.PlacementTarget = btnMoreAndMore;
            PopupMoreAndMore.IsOpen = false;
            PopupMoreAndMore.IsOpen = true;
        }

        /// <summary>
        /// 锁屏按钮
        /// </summary>
        private void btnLockScreen_Click(object sender, RoutedEventArgs e)
        {
            // The lock window is modal, so this page stays blocked until it closes.
            LockScreenWindow window = new LockScreenWindow();
            window.ShowDialog(_parentWins);
        }
        #endregion

        #region 临时点菜
        private void btnTempDish_Click(object sender, RoutedEventArgs e)
        {

            // Same open-order test as GetIsDishBill; without an open order it switches to the
            // table view, otherwise it opens TempDish for the session read from
            // FrameMainCartDish.DataContext.
            List<Menus> tempBills = menuService.Query(BusinessModel.FastFood, "");
            //先判断是否有菜单，没有的话就跳转到房台页面，有点菜的话，就弹出备注
            if (tempBills == null || tempBills.Where(x => x.IsHangBill == DefaultBoolean.False).Count() == 0)
            {
                _parentWins.FrameMainCartDish.Width = 0;
                _parentWins.FrameTableShow.Width = 1418;
                //让房台菜单显示
                if (_parentWins.FrameTableShow.Content == null)
                {
                    TableShow win = new TableShow();
                    _parentWins.FrameTableShow.Content = win;
                    win.ParentWindows = _parentWins;
                }
            }
            else
            {
                TempDish win = new TempDish(_parentWins.FrameMainCartDish.DataContext.ToString());
                win.ParentWindows = _parentWins;
                win.ShowDialog(_parentWins);
            }
        }
        #endregion

        #region 打开钱箱
        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void btnCashbox_Click(object sender, RoutedEventArgs e)
        {
            // PrintingService.Plugin is called only after the user confirms, and the request
            // carries just the store id and token from Session.
            if (DialogUtil.Confirm(_parentWins, "是否打开钱箱", "确认"))
            {
                //初始化PrintingService服务，打开钱箱的服务
                PrintingService printService = new PrintingService();
                printService.Plugin(new StorePluginRequestDto()
                {
                    StoreId = Session.StoreId,
                    Token = Session.Token,
                });
            }
        }
        #endregion
    }
}
