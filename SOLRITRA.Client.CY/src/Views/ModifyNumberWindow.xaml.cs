/*
 * Shows a dialog for changing the quantity of one dish in a stored menu. The constructor loads the
 * menu by id, finds the dish by its entry id and puts its current number in the input box.
 * On-screen buttons type into that box by simulating key presses. On confirm, the input is checked
 * and the menu is loaded again. The new number is written to the dish and to its set-meal and
 * flavour sub-entries, and the whole menu is saved.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// ModifyNumberWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ModifyNumberWindow : Window
    {
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        private MainWindows _parentWins;

        private MenuService menuService = new MenuService();
        List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
        UserTempMenu dish = new UserTempMenu();
        /// <summary>
        /// Set to false when the menu cannot be found, so the caller can read it and skip showing
        /// the window.
        /// </summary>
        public bool isShow = true;
        private string menusId = "";
        public ModifyNumberWindow(string menuId, string tempMenuDishId)
        {
            InitializeComponent();

            Menus menus = new Menus();
            menus = menuService.Query(menuId);
            if (menus != null)
            {
                lstUserTempMenu = menus.UserTempMenus;
            }
            else
            {
                // _parentWins cannot be assigned before the constructor finishes, so messages
                // raised here get an unset owner.
                DialogUtil.Toast(_parentWins, "查询不到菜单信息", 500);
                isShow = false;
            }
            menusId = menuId;
            // When several entries share an Id, sorting newest-first makes the lookup below pick
            // the most recently created one.
            lstUserTempMenu = lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();
            // Stays null if the menu was missing (the list is then still empty) or the id did not
            // match; the confirm handler checks for this.
            dish = lstUserTempMenu.FirstOrDefault(a => a.Id.Equals(tempMenuDishId));
            if (dish == null)
            {
                DialogUtil.ShowTips(_parentWins, "查询不到菜品信息");
            }
            else
            {
                this.search_Number.TextContent = dish.Number.ToString();
            }
        }




        //取消
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        //确认
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.search_Number.TextContent))
            {
                DialogUtil.Toast(_parentWins, "数量不能为空");
                return;
            }

            decimal number = 0;

            if (!decimal.TryParse(search_Number.TextContent, out number))
            {
                DialogUtil.Toast(_parentWins, "数量只能输入数字");
                return;
            }

            if (number == 0)
            {
                DialogUtil.Toast(_parentWins, "数量不能为0");
                return;
            }
            Menus menus = new Menus();
            // Reloads the menu rather than reusing the constructor's copy, so the change is
            // applied to what is stored now, matched by the dish's Id.
            menus = menuService.Query(menusId);
            if (menus != null)
            {
                lstUserTempMenu = menus.UserTempMenus;
            }
            else
            {
                DialogUtil.Toast(_parentWins, "查询不到菜单信息", 500);
                return;
            }
            var currentDish = dish == null ? null : lstUserTempMenu.FirstOrDefault(a => a.Id == dish.Id);
            if (currentDish == null)
            {
                DialogUtil.Toast(_parentWins, "查询不到菜品信息");
                return;
            }
            // For example, input "2.5" sets 2.5 on the dish and on every set-meal and flavour
            // sub-entry; negative values pass the checks above.
            currentDish.Number = number;
            //套餐
            if (currentDish.IsSpecialMake)
            {
                currentDish.SpecialMake.ForEach(x => x.Number = number);
            }
            //特殊口味
            if (currentDish.IsSpecialFlavor)
            {
                currentDish.SpecialFlavor.ForEach(x => x.Number = number);
            }
            menus.UserTempMenus = lstUserTempMenu;
            // The whole menu is saved in one call, with its full list of entries.
            menuService.Save(menus);
            this.DialogResult = true;
        }

        //按下
        private void Button_PressKey(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button.Tag == null || string.IsNullOrEmpty(button.Tag.ToString()))
                return;

            // A Tag such as "16,49" presses two keys in that order; a part that does not parse
            // sends 0, because TryParse sets vkCode to 0 when it fails.
            string[] strKeys = button.Tag.ToString().Split(',');
            int vkCode = 0;
            foreach (var key in strKeys)
            {
                int.TryParse(key, out vkCode);
                KeyboardUtil.PressKeyOne(vkCode);
            }
        }

        //关闭
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears whichever TextBox has keyboard focus in this window.
            IInputElement element = FocusManager.GetFocusedElement(this);
            if (element is TextBox)
            {
                (element as TextBox).Text = null;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the inner text box so that simulated key presses land there.
            search_Number.TbxInput.Focus();
        }
    }
}
