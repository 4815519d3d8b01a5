/*
 * Lets the user override the price of one line in a stored temporary menu. The constructor loads
 * the menu by id, picks the line by tempMenuDishId and labels it with its name, spec and original
 * price. It then asks the dish service whether the price may be changed. Missing data or a blocked
 * price clears isShow and shows a toast. On OK the price must be digits only. The menu is then
 * reloaded, the matching line gets the new price, and the whole menu is saved, with DialogResult
 * reporting whether the save succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// ChangePriceWindow
    /// </summary>
    public partial class ChangePriceWindow : Window
    {
        private MainWindows _parentWin;

        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }

        private MenuService menuService = new MenuService();
        private List<UserTempMenu> lstUserTempMenu = new List<UserTempMenu>();
        /// <summary>
        /// No code in this class reads or writes specialMake.
        /// </summary>
        private SpecialMake specialMake = new SpecialMake();
        private UserTempMenu dish = new UserTempMenu();
        /// <summary>
        /// No code in this class reads or writes maxNumber.
        /// </summary>
        private decimal maxNumber = default(decimal);
        /// <summary>
        /// Set to false when the menu, the line or the dish cannot be found, or when price changes
        /// are not allowed; this class never reads it back.
        /// </summary>
        public bool isShow = true;
        public bool isRefresh = false;
        private string menusId = "";
        public string menuDishId = "";

        public ChangePriceWindow(string menuId, string tempMenuDishId)
        {
            InitializeComponent();
            Menus menus = menuService.Query(menuId);
            if (menus != null)
            {
                lstUserTempMenu = menus.UserTempMenus;
            }
            else
            {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息", 500, false);
                isShow = false;
            }
            // Kept so that ButtonOk_Click can reload the menu at click time instead of reusing
            // this list.
            menusId = menuId;
            // Newest lines first, so if Ids repeat, FirstOrDefault picks the most recently created
            // one.
            lstUserTempMenu = lstUserTempMenu.OrderByDescending(x => x.CreateOn).ToList();
            // dish feeds the label, the dish lookup and the Id that ButtonOk_Click matches on.
            dish = AutoMapperHelper.MapTo<UserTempMenu>(lstUserTempMenu.FirstOrDefault(a => a.Id.Equals(tempMenuDishId)));
            if (dish == null)
            {
                DialogUtil.Toast(_parentWin, "查询不到菜品信息", 500, false);
                isShow = false;
                // Returning here skips both the label and the permission check.
                return;
            }
            // A multi-spec line adds its spec in brackets, e.g. ItemName Noodles with SpecName
            // Large shows "Noodles(Large)" before the price text.
            if (dish.ItemType == OrderItemType.MultSpecDish)
            {
                dishName.Text = dish.ItemName + "(" + dish.SpecName + ") 原价:" + dish.Price;
            }
            else
            {
                dishName.Text = dish.ItemName + " 原价:" + dish.Price;
            }
            GetDishInfo(dish.ItemCode, dish.ItemType, dish.SpecCode);
        }

        private void GetDishInfo(string dishCode, OrderItemType type, string specCode = "")
        {
            // Only multi-spec dishes are queried with HasSpec. Only they read the permission from
            // the spec entry whose code matches specCode.
            bool hasSpec = type == OrderItemType.MultSpecDish;
            DishService dishService = new DishService();
            StoreDishRequestDto request = new StoreDishRequestDto
            {
                DishCode = dishCode,
                HasSpec = hasSpec,
                StoreId = Session.StoreId,
                Token = Session.Token
            };
            StoreDishResponseDto response = dishService.QueryDish(request);
            if (!response.Status)
            {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息", 500, false);
                isShow = false;
            }
            else
            {
                if (hasSpec)
                {
                    DefaultBoolean allowChangePrice = response.Data.MultSpec.Where(x => x.SpecCode == specCode).FirstOrDefault().SpecAllowChangePrice;
                    // Only an explicit False blocks the change, and any other DefaultBoolean value
                    // leaves isShow as it was.
                    if (allowChangePrice == DefaultBoolean.False)
                    {
                        DialogUtil.Toast(_parentWin, "该菜品不允许改价", 500, false);
                        isShow = false;
                    }
                }
                else
                {
                    DefaultBoolean allowChangePrice = response.Data.AllowChangePrice;
                    if (allowChangePrice == DefaultBoolean.False)
                    {
                        DialogUtil.Toast(_parentWin, "该菜品不允许改价", 500, false);
                        isShow = false;
                    }
                }
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            if (txt_DishPrice.Text == null || txt_DishPrice.Text == "")
            {
                DialogUtil.Toast(_parentWin, "菜品售价不能为空", 500, false);
                return;
            }
            // After trimming, only digits are accepted: "12" passes, while "12.5", "-3" and
            // "1,000" fail, so the new price is always a whole number.
            Regex regex = new Regex("^[0-9]+$");
            if (!regex.IsMatch(txt_DishPrice.Text.Trim()))
            {
                DialogUtil.Toast(_parentWin, "请输入数字", 500, false);
                return;
            }
            // The edit is applied to a fresh copy of the stored menu, so lines changed elsewhere
            // since the constructor are kept.
            Menus menus = menuService.Query(menusId);
            if (menus != null)
            {
                lstUserTempMenu = menus.UserTempMenus;
            }
            else
            {
                DialogUtil.Toast(_parentWin, "查询不到菜单信息", 500, false);
                return;
            }
            // Matched on dish.Id. If no line has that Id any more, the menu is still saved, just
            // without a price change.
            UserTempMenu item = lstUserTempMenu.FirstOrDefault(a => a.Id == dish.Id);
            if (item != null)
            {
                item.Price = Convert.ToDecimal(txt_DishPrice.Text);
            }
            menus.UserTempMenus = lstUserTempMenu;
            // Closes with true only when the save succeeds, and with false otherwise.
            if (menuService.Save(menus))
            {
                DialogUtil.Toast(_parentWin, "操作成功", 500, false);
                DialogResult = true;
            }
            else
                DialogResult = false;
            // The parent is reactivated after either outcome of the save.
            _parentWin.Activate();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
