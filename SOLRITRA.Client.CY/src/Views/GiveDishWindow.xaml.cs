/*
 * Lets the user choose how many units of one temporary menu line to mark as given, or to stop
 * giving if the line is already given. The constructor loads the menu by id, finds the line and
 * sets the wording. A single-unit line is applied at once, and the isRefresh and isShow flags are
 * set so the window does not need to be shown. Otherwise the +/- buttons move GiveNumber between 1
 * and maxNumber and swap the button styles. OK calls SetGive, which reloads the menu, splits the
 * line through BreakUpWithDish, records the resulting id in menuDishId and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.CY.Helper;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// GiveDishWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GiveDishWindow : Window
    {
        /// <summary>
        /// Used as the owner for toasts and activated after OK. It is assigned only through
        /// ParentWindow.
        /// </summary>
        private MainWindows _parentWin;
        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set
            {
                _parentWin = value;
            }
        }
        /// <summary>
        /// 菜单服务
        /// </summary>
        private MenuService menuService = new MenuService();

        /// <summary>
        /// 临时点菜集合
        /// </summary>
        private List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();

        /// <summary>
        /// 修改特殊做法后菜品
        /// </summary>
        private SpecialMake specialMake = new SpecialMake();

        /// <summary>
        /// 临时点菜
        /// </summary>
        private UserTempMenu dish = new UserTempMenu();

        /// <summary>
        /// 最大赠送数量
        /// </summary>
        private decimal maxNumber = 0M;

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool isShow = true;

        /// <summary>
        /// 是否刷新
        /// </summary>
        public bool isRefresh = false;

        /// <summary>
        /// The menu id is kept so SetGive can query the menu again when it runs, instead of reusing
        /// the list loaded by the constructor.
        /// </summary>
        private string menusId = "";

        /// <summary>
        /// 菜品ID
        /// </summary>
        public string menuDishId = "";

        /// <summary>
        /// 构造赠送菜品窗口
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="tempMenuDishId">临时点菜ID</param>
        public GiveDishWindow(string menuId, string tempMenuDishId)
        {
            InitializeComponent();

            Menus menu = new Menus();
            menu = menuService.Query(menuId);
            if (menu != null) { lstUserTempMenu = menu.UserTempMenus; } else {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息");
                // isShow false tells the caller there is nothing to show.
                isShow = false;
            }

            menusId = menuId;

            // Lines are sorted newest first, so if several lines share the id, FirstOrDefault
            // picks the newest.
            lstUserTempMenu = lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();
            // dish keeps the selected line for wording, limits and its Id. SetGive finds the
            // current line again by dish.Id.
            dish = lstUserTempMenu.FirstOrDefault(a => a.Id.Equals(tempMenuDishId)).MapTo<UserTempMenu>();
            if (dish == null)
            {
                DialogUtil.Toast(_parentWin, "查询不到菜品信息");
                isShow = false;
                return;
            }

            // The same SetGive path handles both giving and removing; only the prompt text
            // differs.
            if (dish.IsGive) {
                Title.Text = "移除赠送";
                TipTitle.Text = "请选择移除赠送的数量";
            } else {
                Title.Text = "赠送";
                TipTitle.Text = "请选择赠送数量";
            }

            // maxNumber is the upper bound for AddNumber_Click. For example, Number 3 allows
            // choices 1, 2 and 3.
            maxNumber = dish.Number;

            // With one unit there is nothing to choose, so the gift is applied right away.
            // isRefresh asks the caller to reload, and isShow false suppresses the window.
            if (dish.Number == 1)
            {
                GiveNumber.Content = dish.Number;
                SetGive();
                isRefresh = true;
                isShow = false;
            }
            else {
                // The counter starts at the full quantity.
                GiveNumber.Content = dish.Number;
                if (dish.ItemType == OrderItemType.MultSpecDish)
                {
                    dishName.Text = dish.ItemName + "(" + dish.SpecName + ")";
                }
                else {
                    dishName.Text = dish.ItemName;
                }

                if (dish.Number == 1)
                {
                    DelNumber.Style = this.FindResource("DelFang") as Style;
                    AddNumber.Style = this.FindResource("AddFang") as Style;
                }
                else
                {
                    // The count starts at the maximum, so decrement looks active and increment
                    // does not.
                    DelNumber.Style = this.FindResource("DelFangOk") as Style;
                    AddNumber.Style = this.FindResource("AddFang") as Style;
                }
                
            }
        }

        /// <summary>
        /// 确定赠送操作
        /// </summary>
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // The split is saved before DialogResult is set, because setting DialogResult closes
            // the modal window.
            SetGive();
            DialogResult = true;
            //显示
            _parentWin.Activate();
        }

        /// <summary>
        /// 赠送、移除赠送操作
        /// </summary>
        private void SetGive() {
            Menus menu = new Menus();
            menu = menuService.Query(menusId);
            if (menu != null) { lstUserTempMenu = menu.UserTempMenus; } else {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息");
                return;
            }
            // The line comes from the freshly queried list, so the split works on the latest saved
            // data.
            UserTempMenu currentDish = lstUserTempMenu.FirstOrDefault(a => a.Id == dish.Id);

            // The Content is a decimal written by the constructor or the +/- handlers.
            decimal number = Convert.ToDecimal(GiveNumber.Content);
        

                // Returns the rebuilt line list for the chosen quantity and outputs the id of the
                // affected line into the public menuDishId.
                List<UserTempMenu> lstUserTempMenuTemp = new UserTempMenuOption().BreakUpWithDish(false, lstUserTempMenu, currentDish, number, out menuDishId);

                menu.UserTempMenus = lstUserTempMenuTemp;

                // A toast is shown only when the save succeeds; a failed save gives no message.
                if (menuService.Save(menu))
                {
                     DialogUtil.Toast(_parentWin, "操作成功");
                }
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 减数量
        /// </summary>
        private void DelNumber_Click(object sender, RoutedEventArgs e)
        {
            decimal afterNum = Convert.ToDecimal(GiveNumber.Content);
            // The lower bound is 1.
            if (afterNum == 1) { return; }

            afterNum -= 1;
            // Going from 3 to 2 keeps the active style; going from 2 to 1 switches to DelFang. Any
            // decrement makes increment available again.
            if (afterNum == 1)
            {
                DelNumber.Style = this.FindResource("DelFang") as Style;
            }
            AddNumber.Style = this.FindResource("AddFangOk") as Style;

            GiveNumber.Content = afterNum;
        }

        /// <summary>
        /// 加数量
        /// </summary>
        private void AddNumber_Click(object sender, RoutedEventArgs e)
        {
            decimal afterNum = Convert.ToDecimal(GiveNumber.Content);
            // The upper bound is maxNumber.
            if (afterNum == maxNumber) { return; }

            afterNum += 1;
            // With maxNumber 3, going from 2 to 3 sets AddFang. Any increment makes decrement
            // available again.
            if (afterNum == maxNumber)
            {
                AddNumber.Style = this.FindResource("AddFang") as Style;
            }
            DelNumber.Style = this.FindResource("DelFangOk") as Style;

            GiveNumber.Content = afterNum;
        }
    }
}
