/*
 * Handles the toolbar buttons of the fast-food ordering page and redraws its dish grid, cart list
 * and table header. Most toolbar handlers return focus to the search box, check a session
 * permission where one is needed, then open a modal window owned by _parentWin; some reload the
 * dishes afterwards. DishPageQuery reloads data through GetBasicData inside a waiting box, then on
 * the UI thread binds categories, bills and the current cart, rebuilds the page buttons with
 * SetPageCode and draws the dishes with GetCanvasDish. The methods share ViewModel, whose MenuId
 * picks the current cart out of Carts, and Session.TableInfo, which TableChang writes into the
 * current menu and ResetTableInfo reloads from the server.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.CY.Views.Member;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : Page
    {
        #region Private
        private void btnMemberManage_Click(object sender, RoutedEventArgs e)
        {
            // Almost every handler here starts by putting keyboard focus back on the parent
            // window's search box, so typed or scanned input keeps going there after a toolbar
            // click.
            _parentWin.seach.TbxInput.Focus();
            // Member management is gated by the member-management permission
            // (StoreStaffPerValues.MemberManage).
            if (!Session.ValidPermissions(StoreStaffPerValues.MemberManage))
            {
                DialogUtil.Toast(_parentWin, "您暂无会员管理权限", 500);
                return;
            }
            //会员管理
            var memberManageWindow = new MemberManageWindow();
            // ParentWindow is set before ShowDialog so the member window has the main window to
            // work with while it is open.
            memberManageWindow.ParentWindow = this._parentWin;
            memberManageWindow.ShowDialog(_parentWin);
        }

        /// <summary>
        /// 选桌模块点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTable_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // The table page is built only on the first click and kept in FrameTableShow, so later
            // clicks reuse the same instance and its state.
            if (this._parentWin.FrameTableShow.Content == null)
            {
                var tableShowWin = new TableShow();
                tableShowWin.ParentWindows = _parentWin;
                tableShowWin.CartDishPage = this;
                this._parentWin.FrameTableShow.Content = tableShowWin;
                // The search control also gets a reference to the table page, together with a new
                // prompt text below.
                _parentWin.seach.TableShow = tableShowWin;
            }
            // The view switch is done by width, not visibility: the cart frame gets width 0 and
            // the table frame 1418, so both stay loaded.
            this._parentWin.FrameMainCartDish.Width = 0;
            this._parentWin.FrameTableShow.Width = 1418;
            _parentWin.seach.TitleMessage = "请输入房台名称/编码";
        }

        /// <summary>
        /// 员工营业汇总
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStaffBusinessSummary_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            var businessWindow = new StaffBusinessSummaryWindow();
            businessWindow.ParentWindows = _parentWin;
            // The summary window is opened in FastFood business mode, as the business summary
            // handler also does.
            businessWindow.BusinessModel = BusinessModel.FastFood;
            businessWindow.ShowDialog(_parentWin);
        }

        /// <summary>
        /// 快捷操作按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortcuts_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Closing the popup before opening it again makes it reopen against the button even
            // when it was already open, since setting IsOpen to true twice would change nothing.
            PopupShortcuts.PlacementTarget = btnShortcuts;
            PopupShortcuts.IsOpen = false;
            PopupShortcuts.IsOpen = true;
        }

        /// <summary>
        /// 更多操作按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoreAndMore_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            PopupMoreAndMore.PlacementTarget = btnMoreAndMore;
            PopupMoreAndMore.IsOpen = false;
            PopupMoreAndMore.IsOpen = true;
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLockScreen_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // The lock window is modal and has no parent assigned; the handler simply waits until
            // it closes.
            var innerScreenWindow = new LockScreenWindow();
            innerScreenWindow.ShowDialog(_parentWin);
        }

        /// <summary>
        /// 缺菜查询按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSellOutQuery_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            var sellOutQueryWindow = new SellOutQuery();
            sellOutQueryWindow.ParentWindows = _parentWin;
            var dialogresult = sellOutQueryWindow.ShowDialog(_parentWin);
            // The dish list is reloaded, data and page buttons both, only when the dialog returns
            // true and reports IsHandle; otherwise the grid stays as it is.
            if (dialogresult.Value)
            {
                if (sellOutQueryWindow.IsHandle)
                {
                    DishPageQuery(null, true, true);
                }
            }
        }

        /// <summary>
        /// 营业汇总按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBusinessSummary_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Unlike the staff summary above, the store-wide summary needs the
            // QueryBusinessCollect permission; without it a short toast is shown and nothing
            // opens.
            if (!Session.ValidPermissions(StoreStaffPerValues.QueryBusinessCollect))
            {
                DialogUtil.Toast(_parentWin, "您暂无查看营业汇总权限", 500);
                return;
            }
            //营业汇总
            var businessWindow = new BusinessSummaryWindow();
            businessWindow.ParentWindows = _parentWin;
            businessWindow.BusinessModel = BusinessModel.FastFood;
            businessWindow.ShowDialog(_parentWin);
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCashbox_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Nothing happens on cancel; on confirm the PrintingService plugin request is sent
            // with the session store id and token.
            var flag = DialogUtil.Confirm(_parentWin, "是否打开钱箱");
            if (flag)
            {
                var printService = new PrintingService();
                printService.Plugin(new StorePluginRequestDto() { StoreId = Session.StoreId, Token = Session.Token });
            }
        }

        /// <summary>
        /// 清除图片缓存按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearImage_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // The folder of the entry assembly is taken by cutting its path at the last separator,
            // so a location like D:\pos\app.exe gives D:\pos.
            string strDir = Path.Combine(Assembly.GetEntryAssembly().Location.Substring(0, Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar)));  //string、物理路径
            string filUrl = Path.Combine(strDir, "Cache/Images/Dishs");
            if (Directory.Exists(filUrl))
                System.IO.Directory.Delete(filUrl, true);
            // The success toast depends only on the folder being absent afterwards, so it also
            // appears when there was no cache to delete.
            if (!Directory.Exists(filUrl))
            {
                this.PopupMoreAndMore.IsOpen = false;//隐藏更多操作
                DialogUtil.Toast(_parentWin, "清除成功", 500);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Closing the parent window ends this page along with it.
            _parentWin.Close();
        }

        /// <summary>
        ///临时菜点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTempDish_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();

            var curMenu = menuService.Query(BusinessModel.FastFood, "");
            // The temporary dish window starts from the current MenuId and may report a different
            // one back.
            var tempDishCartWindow = new TempDish(ViewModel.MenuId);
            tempDishCartWindow.ParentWindows=_parentWin;
            var dialogresult = tempDishCartWindow.ShowDialog(_parentWin);
            if (dialogresult.Value)
            {
                // After a true result the menus are queried again and MenuId takes the value from
                // the dialog, so the cart shown is the one the temporary dish went into.
                var allMenu = new List<Menus>();
                allMenu = menuService.Query(BusinessModel.FastFood, "");
                ViewModel.Carts = allMenu;
                ViewModel.MenuId = tempDishCartWindow.MenuId;
                // Only the six newest items by CreateOn are listed, while the totals on the next
                // line count all of them; with 9 items the list shows 6 and the totals cover 9.
                // First() needs Carts to hold a menu with MenuId.
                lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
                _parentWin.Activate();
            }
        }

        private void btnOnLoadNewInfo_Click(object sender, RoutedEventArgs e)
        {
            // This only replaces ViewModel with newly loaded data; the grid is not redrawn, which
            // is why the toast asks for a page refresh, as btnRefresh_Click does.
            WaitingBox.Loading(this, () => {
                ViewModel = GetBasicData();
            }, "请稍后...");

            DialogUtil.Toast(_parentWin, "菜品数据已下载,可刷新页面展示最新数据", 500);
        }

        /// <summary>
        /// 菜品展示图片/文字模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangMode_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // The toggle flips both ViewModel.IsImageModel and ImageViewModel, saves the choice as
            // the bool's text under ShowDishImage, then redraws the list currently shown, not the
            // full one.
            if (ViewModel.IsImageModel == DefaultBoolean.True)
            {
                ViewModel.IsImageModel = DefaultBoolean.False;
                ImageViewModel = false;
                //保存切换模式
                sysParamService.Save(new SysParam(Session.StoreId, "ShowDishImage", ImageViewModel.ToString()));
                Dispatcher.Invoke(() =>
                {
                    // Page buttons are rebuilt because the page size depends on the mode, 28
                    // dishes in image mode and 35 in text mode.
                    SetPageCode(ViewModel.TempInnerDishViewModels, true);
                    GetCanvasDish(ViewModel.TempInnerDishViewModels);
                });
            }
            else
            {
                ViewModel.IsImageModel = DefaultBoolean.True;
                ImageViewModel = true;
                //保存切换模式
                sysParamService.Save(new SysParam(Session.StoreId, "ShowDishImage", ImageViewModel.ToString()));
                Dispatcher.Invoke(() =>
                {
                    SetPageCode(ViewModel.TempInnerDishViewModels, true);
                    GetCanvasDish(ViewModel.TempInnerDishViewModels);
                });
            }
        }
        #endregion

        #region public
        /// <summary>
        /// 二级分类数量加1或减1
        /// </summary>
        /// <param name="isCombo"></param>
        /// <param name="kindsCode"></param>
        /// <param name="listSecond"></param>
        /// <param name="isAdd"></param>
        private void SetSecondAngle(bool isCombo, string kindsCode, List<ViewModel.CategoryViewModel> listSecond, bool isAdd)
        {
            // Combo items adjust the Combo category and, if it has sub-categories, the one
            // matching kindsCode; other items adjust the category matching kindsCode. Adding a
            // combo with kindsCode "A" when Combo has sub "A" raises both counts by one.
            if (isAdd)
            {
                if (isCombo)
                {
                    var combo = listSecond.Where(x => x.Code == "Combo");
                    if (combo != null && combo.Count() > 0)
                    {
                        listSecond.Where(x => x.Code == "Combo").First().Summary += 1;
                        if (combo.First().HasSub)
                        {
                            var secondKinds = combo.First().SubCategorys.Where(x => x.Code == kindsCode);
                            if (secondKinds != null && secondKinds.Count() > 0)
                            {
                                secondKinds.First().Summary += 1;
                            }

                        }
                    }

                }
                else if (kindsCode != "")
                    listSecond.Where(x => x.Code == kindsCode).First().Summary += 1;
            }
            else
            {
                if (isCombo)
                {
                    var combo = listSecond.Where(x => x.Code == "Combo");
                    if (combo != null && combo.Count() > 0)
                    {
                        listSecond.Where(x => x.Code == "Combo").First().Summary -= 1;
                        if (combo.First().HasSub)
                        {
                            var secondKinds = combo.First().SubCategorys.Where(x => x.Code == kindsCode);
                            if (secondKinds != null && secondKinds.Count() > 0)
                            {
                                secondKinds.First().Summary -= 1;
                            }

                        }

                    }
                }
                else if (kindsCode != "")
                {
                    listSecond.Where(x => x.Code == kindsCode).First().Summary -= 1;

                }
            }
        }

        /// <summary>
        /// 赋值总数量和菜品总价格
        /// </summary>
        /// <param name="lst"></param>
        private void SetCollectionContent(List<UserTempMenu> lst)
        {
            // Given items are left out of the fee but still counted in the quantity: a given item
            // of Number 1 at 10 plus a paid item of Number 2 at 15 shows 3 portions and ¥15.
            decimal fee = 0;
            foreach (var item in lst)
            {
                if (!item.IsGive)
                    fee += Convert.ToDecimal(item.TotalFee);
            }
            // The same fee also goes to the customer display, so the screen and the second display
            // show the same total.
            DishNum.Text = lst.Sum(x => x.Number) + "份";
            DishTotalFee.Text = "￥" + fee;
            //显示到副屏幕
            CustomerDisplayService.Display(Tools.CustomerDisplayType.TotalFee, fee);
        }

        /// <summary>
        /// 房台改变
        /// </summary>
        public void TableChang()
        {
            // BeginInvoke queues the work on the UI thread and returns at once, so the caller goes
            // on before the table is changed.
            Dispatcher.BeginInvoke((System.Action)(() =>
            {
                //如果切换房台，则切换到开台时未点菜的房台   
                var menu = menuService.Query(ViewModel.MenuId);
                if (menu != null)
                {
                    // The current menu takes the table now held in Session.TableInfo;
                    // ResetTableInfo later swaps that session value back to the server default.
                    menu.TableCode = Session.TableInfo.DefaultTableCode;
                    menu.TableName = Session.TableInfo.DefaultTableName;
                }
                // The view is only updated if the save succeeds; otherwise carts and header stay
                // as they were.
                if (menuService.Save(menu))
                {
                    var allMenu = new List<Menus>();
                    allMenu = menuService.Query(BusinessModel.FastFood, "");
                    ViewModel.Carts = allMenu;
                    ViewModel.TableCode = Session.TableInfo.DefaultTableCode;
                    ViewModel.TableName = Session.TableInfo.DefaultTableName;
                    txt_TableTitle.Text = "桌号:";
                    tableName.Text = ViewModel.TableName;
                    lBox_TempMenuBill.ItemsSource = ViewModel.Carts.OrderBy(x => x.IsHangBill);
                    lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus.OrderByDescending(x => x.CreateOn).Skip(0).Take(6);
                    // This must stay last, since the lines above read the session table values
                    // that it overwrites.
                    ResetTableInfo();
                }
            }));
        }

        /// <summary>
        /// 房台改变成功后，将默认房台恢复
        /// </summary>
        void ResetTableInfo()
        {
            //获取快速点餐房台信息
            var tableService = new TableService();
            // The fast-food default table comes from the server using the session store id and
            // token.
            var fastDefaultTableResponseDto = tableService.GetFastDefaultTable(new StoreFastDefaultTableRequestDto()
            {
                StoreId = Session.StoreId,
                Token = Session.Token
            });
            // A failed status throws with the server message, and the session table values are
            // then left unchanged.
            if (!fastDefaultTableResponseDto.Status)
                throw new Exception("查询数据出错:" + fastDefaultTableResponseDto.Message);
            Session.TableInfo.DefaultTableCode = fastDefaultTableResponseDto.TableCode;
            Session.TableInfo.DefaultTableName = fastDefaultTableResponseDto.TableName;
        }
        #endregion

        #region 更新视图
        /// <summary>
        ///分页查询
        /// </summary>
        /// <param name="Lst">源数据集</param>
        /// <param name="isRefresh">是否重新加载数据</param>
        /// <param name="isRefreshRbtn">是否刷新页码按钮</param>
        public void DishPageQuery(List<ViewModel.InnerDishViewModel> Lst, bool isRefresh = false, bool isRefreshRbtn = false)
        {
            WaitingBox.Loading(_parentWin, () =>
            {
                #region 初始加载数据源
                // With isRefresh the Lst argument is ignored and the full dish list from the
                // reload is used, so callers pass null.
                if (isRefresh)
                {
                    // The selected second-level category code is kept across the reload, because
                    // GetBasicData returns a new view model.
                    var secondcode = "";
                    if (ViewModel != null)
                    {
                        secondcode = ViewModel.SecondKindsCode;
                    }
                    ViewModel = GetBasicData();
                    ViewModel.SecondKindsCode = secondcode;
                    Lst = ViewModel.InnerDishViewModels;

                }
                #endregion
                // TempInnerDishViewModels records the list being drawn; the image/text toggle
                // redraws from it.
                ViewModel.TempInnerDishViewModels = Lst;
                // All control updates are done through the dispatcher so they run on the UI thread
                // while the waiting box is shown.
                Dispatcher.Invoke(() =>
                {
                    MainGrid.DataContext = ViewModel;

                    SetTableInfo();
                    lBox_SecondKinds.ItemsSource = ViewModel.Categorys;
                    lBox_TempMenuBill.ItemsSource = ViewModel.Carts?.OrderBy(x => x.IsHangBill);

                    var curCarts = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId);
                    // If no cart matches MenuId, the cart list and totals keep their previous
                    // content.
                    if (curCarts != null && curCarts.Count() > 0)
                    {
                        if (curCarts.First().UserTempMenus != null)
                        {
                            var lst = curCarts.First().UserTempMenus;
                            lBox_CartDish.ItemsSource = lst.OrderByDescending(x => x.CreateOn).Skip(0).Take(6).ToList();
                            SetCollectionContent(lst);
                        }

                    }

                    SetPageCode(Lst, isRefreshRbtn);
                    GetCanvasDish(Lst);
                });
            }, "正在加载菜品数据");
        }

        /// <summary>
        /// 分页补足方法
        /// </summary>
        /// <param name="Lst"></param>
        public void SetPageCode(List<ViewModel.InnerDishViewModel> Lst, bool isRefreshRbtn = false)
        {
            int pageCount = 0;
            // The page count rounds up: 60 dishes in image mode give 60 / 28 + 1 = 3 pages, 70 in
            // text mode give exactly 2, and a null list gives 0.
            int pageSize = ViewModel.IsImageModel == DefaultBoolean.True ? 28 : 35;
            if (Lst != null)
            {
                if (Lst.Count() % pageSize > 0)
                {
                    pageCount = Lst.Count() / pageSize + 1;
                }
                else
                    pageCount = Lst.Count() / pageSize;
            }
            // Buttons are rebuilt only on request; each one holds its page number as Content and
            // the page count as DataContext, and the first is checked.
            if (isRefreshRbtn)
            {
                PageIndexPanel.Children.Clear();
                for (int P = 0; P < pageCount; P++)
                {
                    RadioButton rBtn = new RadioButton();
                    rBtn.Content = P + 1;
                    rBtn.DataContext = pageCount;
                    rBtn.GroupName = "PageDish";
                    rBtn.Click += btnNavigateToPage;
                    rBtn.Style = this.FindResource("PageIndex") as Style;
                    if (P == 0)
                        rBtn.IsChecked = true;
                    PageIndexPanel.Children.Add(rBtn);
                    // At most five buttons are made; once the fifth is added MoreRight is shown
                    // and the loop stops, so 8 pages give buttons 1 to 5 plus MoreRight, and
                    // exactly 5 pages also show it.
                    if (P == 4)
                    {
                        MoreRight.Visibility = Visibility.Visible;
                        break;
                    }
                }
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            // Refresh reloads all data and rebuilds the page buttons.
            DishPageQuery(null, true, true);
        }

        /// <summary>
        /// 设置房台信息
        /// </summary>
        public void SetTableInfo()
        {
            // A cart on a table other than the session default shows that table's name; on the
            // default table the label depends on the AutoDinnerCardNo store setting.
            if (Session.TableInfo.DefaultTableCode != ViewModel.TableCode)
            {
                txt_TableTitle.Text = "桌号:";
                tableName.Text = ViewModel.TableName;
            }
            else
            {
                if (new SysParamService().GetValue<bool>(Session.StoreId, "AutoDinnerCardNo"))
                {
                    txt_TableTitle.Text = "桌号:";
                    tableName.Text = "自动牌号";
                }
                else
                {
                    txt_TableTitle.Text = "牌号:";
                    // Without automatic numbering the brand code is shown, or an empty text when
                    // it is null.
                    tableName.Text = ViewModel.BrandCode ?? "";
                }
            }
        }

        /// <summary>
        /// 点击清除，将分类数量置为0
        /// </summary>
        private void SetClearAngle()
        {
            // Every dish quantity and every category and sub-category count is reset to zero,
            // matching an emptied cart.
            foreach (var item in ViewModel.InnerDishViewModels)
            {
                item.HaveSomeNum = 0;
            }
            foreach (var item in ViewModel.Categorys)
            {
                item.Summary = 0;
                if (item.HasSub)
                {
                    foreach (var subItem in item.SubCategorys)
                    {
                        subItem.Summary = 0;
                    }
                }
            }
            // Unlike the other places, this binds the full item list of the current cart with no
            // six-item limit, and then recomputes the totals.
            lBox_CartDish.ItemsSource = ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus;
            SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
        }

        /// <summary>
        /// 赋值角标
        /// </summary>
        /// <param name="num"></param>
        /// <param name="name"></param>
        /// <param name="isClear"></param>
        private void SetAngleText(decimal num, string name = "", bool isClear = false)
        {
            this.Dispatcher.Invoke(() =>
            {
                // In clear mode every named TextBlock under Dish_WPanel gets num and its parent
                // Border is hidden whatever num is.
                if (isClear)
                {
                    var angelList = GetChildObjects<TextBlock>(Dish_WPanel);
                    if (angelList != null && angelList.Count > 0)
                    {
                        foreach (var item in angelList)
                        {
                            if (item != null)
                            {
                                if (item != null && item.Name != "")
                                {
                                    item.Text = num.ToString();
                                    var angel = item.Parent as Border;
                                    angel.Visibility = Visibility.Hidden;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise only the badge with the given name is updated, and its Border is
                    // shown only for a positive num; 0 hides it.
                    var angle = GetChildObjects<TextBlock>(name, Dish_WPanel);
                    if (angle != null)
                    {
                        angle.Text = num.ToString();
                        var angel = angle.Parent as Border;
                        if (num > 0)
                            angel.Visibility = Visibility.Visible;
                        else
                            angel.Visibility = Visibility.Hidden;
                    }

                }
            });



        }
        #endregion
    }
}
