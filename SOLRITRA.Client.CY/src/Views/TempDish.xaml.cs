/*
 * Collects a temporary dish, marked TempDish, from a form and appends it to the stored menu
 * identified by MenuId. The constructor fills the unit and department lists and builds one taste
 * checkbox per taste from the basic data returned by DishOption. Each taste click rebuilds
 * lstTastes and the taste summary text from all checked boxes. On confirm, the inputs are
 * validated in turn, the menu is loaded through MenuService, and a UserTempMenu built from the
 * form and the selected tastes is added to it. The whole menu is then saved, and DialogResult is
 * set from the outcome.
 */
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Windows;
using SOLRITRA.Client.CY.Modules;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.DtoModel.ViewModel;
using Tools;
using System.Text.RegularExpressions;
using SOLRITRA.Client.DtoModel.Response.Model;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// TempDish.xaml 的交互逻辑
    /// </summary>
    public partial class TempDish : Window
    {

        /// <summary>
        /// These are two separate parent references, each read by different code. Validation and
        /// load-error toasts use ParentWindow, while save results and the virtual keyboard use
        /// ParentWindows.
        /// </summary>
        private MainWindows _parentWin;
        private MainWindows _parentWins;

        /// <summary>
        /// 菜单ID
        /// </summary>
        public string MenuId { get; set; }

        /// <summary>
        /// 父窗口
        /// </summary>
        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }
        /// <summary>
        /// 父窗口
        /// </summary>
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        //Service
        
        MenuService menuService = new MenuService();

        UserTempMenuOption helperMenu = new UserTempMenuOption();
        /// <summary>
        /// Supplies the temporary-dish basic data (units, departments and tastes). It is queried in
        /// the constructor and again for every checked box on each taste click.
        /// </summary>
        DishOption helper = new DishOption();

        /// <summary>
        /// Generates the Id of each new temporary dish.
        /// </summary>
        IdWorker idWorker = new IdWorker();
        List<string> tastesCode = new List<string>();
        /// <summary>
        /// Holds the tastes currently checked. It is rebuilt on every taste click and attached to
        /// the dish on confirm.
        /// </summary>
        List<SpecialFlavor> lstTastes = new List<SpecialFlavor>();
        Boolean HasVirtualKeyboard = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TempDish(string menuId)
        {


            InitializeComponent();
            this.MenuId = menuId;
            
            //显示临时菜数据

            StoreTempDishBasicDataRsponseDto response = helper.GetTempDishBasicData();
            // On failure the error is shown and the lists stay empty, so confirm cannot get past
            // the department-and-unit check.
            if (!response.Status)
            {
                DialogUtil.ShowError(this._parentWin,response.Message);//提示错误消息
                return;
            }
            else {


                if (response.Units != null)
                {
                    combox_Units.ItemsSource = response.Units;//单位combobox下拉框内容
                    combox_Units.DisplayMemberPath = "Title";//对应集合的字段
                    combox_Units.SelectedValuePath = "Code";
                    // The first unit is preselected. Its Code becomes the dish's Unit and its
                    // Title the dish's Title.
                    combox_Units.SelectedIndex = 0;
                }


                if (response.Departments != null)
                {
                    combox_Departments.ItemsSource = response.Departments;//下单部门
                    combox_Departments.DisplayMemberPath = "DepName";
                    combox_Departments.SelectedValuePath = "DepCode";
                    // The first department is preselected; its DepCode and DepName become both the
                    // print and the production department.
                    combox_Departments.SelectedIndex = 0;
                }

                if (response.Tastes != null)
                {
                    // Clearing first leaves the panel holding only the checkboxes built from the
                    // returned tastes.
                    TastesPanel.Children.Clear();

                    foreach (var item in response.Tastes)
                    {
                        CheckBox checkTastes = new CheckBox();
                        checkTastes.Style = this.FindResource("CheckBoxDishs") as System.Windows.Style;
                        checkTastes.Content = item.TasteName;
                        // A surcharge is added to the label only when positive. For example, a
                        // taste with PlusPrice 2 shows its name followed by ￥2.
                        if (item.PlusPrice > 0)
                        {
                            checkTastes.Content = item.TasteName + "￥" + item.PlusPrice;
                        }
                        // The taste code is kept in DataContext, which checkedTastes_Click uses to
                        // look the taste up again.
                        checkTastes.DataContext = item.TasteCode;
                        checkTastes.Click += new RoutedEventHandler(checkedTastes_Click);
                        TastesPanel.Children.Add(checkTastes);
                    }
                }
            }

        }


        /// <summary>
        /// 点单点击事件
        /// </summary>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in this order: name, quantity, price, department and unit, then cost
            // price. Each failure shows one toast and returns without saving.
            if (txt_DishName.Text == null || txt_DishName.Text == "")
            {
                DialogUtil.Toast(this._parentWin, "菜品名称不能为空");
                return;
            }

            if (txt_DishNum.Text == null || txt_DishNum.Text == "")
            {
                DialogUtil.Toast(this._parentWin, "菜品数量不能为空");
                return;
            }

            // Quantity must be digits only, so 2 passes while 2.5 or -1 are rejected; surrounding
            // spaces are trimmed for the test.
            Regex regX = new Regex(@"^[0-9]+$");
            Boolean match = regX.IsMatch(txt_DishNum.Text.Trim());
            if (!match)
            {
                DialogUtil.Toast(this._parentWin, "请输入有效数量");
                return;
            }

            if (txt_DishPrice.Text == null || txt_DishPrice.Text == "")
            {
                DialogUtil.Toast(this._parentWin, "菜品售价不能为空");
                return;
            }

            // Price accepts whole numbers or exactly one decimal place. After both patterns are
            // tried, 12 and 12.5 pass, while 12.50 and .5 fail.
            regX = new Regex(@"^[0-9]+\.[0-9]$");
            match = regX.IsMatch(txt_DishPrice.Text.Trim());
            if (!match)
            {
                regX = new Regex(@"^[0-9]+$");
                match = regX.IsMatch(txt_DishPrice.Text.Trim());
                if (!match)
                {
                    DialogUtil.Toast(this._parentWin, "请输入有效金额");
                    return;
                }
            }

            Menus menu = new Menus();
            // The new item is added to the menu loaded here and copies its TableCode.
            menu = menuService.Query(this.MenuId);

            List<Menus> lstMenus = new List<Menus>();

            var department = combox_Departments.SelectedItem as ProDepartmentResponseDto;

            var unit = combox_Units.SelectedItem as DishUnitResponseDto;

            // Both the selected objects and their selected values must exist, which fails when a
            // list was left empty.
            if (department == null || unit == null || combox_Departments.SelectedValue == null || combox_Units.SelectedValue == null)
            {
                DialogUtil.Toast(this._parentWin, "请选择下单部门和单位");
                return;
            }

            // The item starts with no spec, special make, combo parts or flavours; flavours are
            // added by the taste step below.
            UserTempMenu tempMenu = new UserTempMenu()
            {
                Id = idWorker.NextId().ToString(),
                CreateOn = DateTime.Now,
                ItemCode = GetTempDishCode(),
                ItemName = txt_DishName.Text,
                ItemType = OrderItemType.Dish,
                Number = Convert.ToDecimal(txt_DishNum.Text),
                Price = Convert.ToDecimal(txt_DishPrice.Text),
                PrintDepCode = combox_Departments.SelectedValue.ToString(),
                PrintDepName = department.DepName,
                ProducedDepCode = combox_Departments.SelectedValue.ToString(),
                ProducedDepName = department.DepName,
                Remark = txt_Remark.Text,
                SecondCode = "",
                SpecCode = "",
                IsSpecialMake = false,
                SpecialMake = new List<SpecialMake>(),
                StoreId = Session.StoreId,
                TableCode = menu.TableCode,
                TempDish = true,
                Title = unit.Title,
                Unit = combox_Units.SelectedValue.ToString(),
                IsSpecialFlavor = false,
                SpecialFlavor = new List<SpecialFlavor>(),
                ComboMenu = new List<ComboMenu>()
            };

            // Cost price is optional, but when given it must be whole digits, so 3.5 is rejected
            // even though the sale price allows one decimal. This rejection happens after the item
            // is built but before it is added or saved.
            if (txt_CostPrice.Text != null && txt_CostPrice.Text != "")
            {
                Regex reg = new Regex(@"^[0-9]+$");
                match = reg.IsMatch(txt_CostPrice.Text.Trim());
                if (!match)
                {
                    DialogUtil.Toast(this._parentWin, "请输入数字");
                    return;
                }
                tempMenu.CostPrice = Convert.ToDecimal(txt_CostPrice.Text);
            }

            if (lstTastes != null && lstTastes.Count > 0)
            {
                tempMenu.IsSpecialFlavor = true;
                // Each taste counts as many as the dish, as settlement requires of every flavour.
                lstTastes.ForEach(x => x.Number = tempMenu.Number);
                tempMenu.SpecialFlavor = lstTastes;
            }
            // The item joins UserTempMenus only after every check has passed; the whole menu is
            // then saved.
            menu.UserTempMenus.Add(tempMenu);

            if (menuService.Save(menu))
            {
                DialogUtil.Toast(this._parentWins, "保存成功");
                // Setting DialogResult closes a window shown with ShowDialog and reports the
                // outcome to the caller.
                this.DialogResult = true;
            }
            else
            {
                DialogUtil.Toast(this._parentWins, "保存失败,请稍后重试!");
                this.DialogResult = false;
                return;
            }

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 把阿拉伯数字转换为对应的中文
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string GetChinese(int num)
        {
            // 0 and any value outside 1 to 10 return an empty string, so 11 gives an empty string
            // rather than a compound numeral.
            switch (num)
            {
                case 0:
                    return "";
                case 1:
                    return "一";
                case 2:
                    return "二";
                case 3:
                    return "三";
                case 4:
                    return "四";
                case 5:
                    return "五";
                case 6:
                    return "六";
                case 7:
                    return "七";
                case 8:
                    return "八";
                case 9:
                    return "九";
                case 10:
                    return "十";
                default:
                    return "";
            }
        }

        #region  临时菜

        /// <summary>
        /// 临时菜编码
        /// </summary>
        /// <returns></returns>
        private string GetTempDishCode()
        {
            // The code is "T" followed by the result of RndNumber.GetRndNumber(7); no check
            // against existing codes is made here.
            return "T" + Tools.RndNumber.GetRndNumber(7);
        }
        #endregion



        #region 口味

        private void btnTastes_Click(object sender, RoutedEventArgs e)
        {
            // The popup is anchored to tempPanel. Closing it before opening forces it to reopen
            // and reposition even when already open.
            PopupTastes.PlacementTarget = tempPanel;
            PopupTastes.IsOpen = false;
            PopupTastes.IsOpen = true;

        }

        /// <summary>
        /// 口味选中事件
        /// </summary>
        private void checkedTastes_Click(object sender, RoutedEventArgs e)
        {
            //选中的口味名称
            string TastesName = "";
            // The list is rebuilt from scratch from every checked box on each click, so unchecking
            // a box drops its taste.
            lstTastes.Clear();

            foreach (var item in this.TastesPanel.Children)
            {

                CheckBox ck = (CheckBox)item;
                if (ck.IsChecked == true)
                {
                    //判断集合中是否有指定口味
                    var response = helper.GetTempDishBasicData();
                    if (response.Tastes != null)
                    {
                        var tases = response.Tastes.Where(x => x.TasteCode == ck.DataContext.ToString()).First();
                        if (tases != null)
                        {
                            // Code, name, cost and surcharge come from the matched taste. Number
                            // starts at 1 and is replaced by the dish quantity on confirm.
                            lstTastes.Add(new SpecialFlavor()
                            {
                                Code = tases.TasteCode,
                                CostPrice = tases.CostPrice,
                                FlavorType = FlavorSource.CommnoUse,
                                Name = tases.TasteName,
                                Number = 1,
                                Price = tases.PlusPrice
                            });
                        }

                    }
                    // Each label is followed by 、, so checking A and B shows "A、B、". The label
                    // includes any ￥ surcharge.
                    TastesName = TastesName + ck.Content.ToString() + "、";
                }
            }
            txt_Tastes.Text = TastesName;


        }

        #endregion

        #region 弹出键盘

        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // The keyboard popup in ParentWindows is anchored to whichever input box has focus; if
            // none does, it keeps its previous target.
            if (txt_DishName.IsFocused)//菜品名称
                _parentWins.PopupVirtualKeyboard.PlacementTarget = txt_DishName;
            if (txt_DishPrice.IsFocused)//菜品价格
                _parentWins.PopupVirtualKeyboard.PlacementTarget = txt_DishPrice;
            if (txt_DishNum.IsFocused)//菜品数量
                _parentWins.PopupVirtualKeyboard.PlacementTarget = txt_DishNum;
            if (txt_CostPrice.IsFocused)//成本价
                _parentWins.PopupVirtualKeyboard.PlacementTarget = txt_CostPrice;
            if (txt_Remark.IsFocused)//备注
                _parentWins.PopupVirtualKeyboard.PlacementTarget = txt_Remark;

            // The popup sits 10 units above that box. Closing and reopening it makes a repeat
            // click reposition it.
            _parentWins.PopupVirtualKeyboard.VerticalOffset = -10;//相对偏移量
            _parentWins.PopupVirtualKeyboard.IsOpen = false;
            _parentWins.PopupVirtualKeyboard.IsOpen = true;
        }



        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus starts in the name box, so the keyboard button targets it until another box is
            // focused.
            this.txt_DishName.Focus();
        }

        private delegate void ThreadDelegate(string comboCode);

    }
}
