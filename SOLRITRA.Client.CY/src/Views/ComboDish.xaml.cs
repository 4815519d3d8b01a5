/*
 * Shows a dialog for picking the parts of a combo dish and adds the combo to a temporary menu. The
 * constructor stores the combo code on the Confirm button and builds checkboxes from the combo
 * structure: required parts come first, then optional ones. btnConfirm_Click reads the code back
 * and fetches the structure again. It collects the required detail codes plus the checked optional
 * ones and checks the optional count against the limit. It then builds the menu through
 * UserTempMenuOption and saves it with MenuService. ViewModel, MenuId and Number are passed
 * through on confirm, and after a true result MenuId holds the saved menu's Id.
 */
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// Interaction logic for ComboDish.xaml
    /// </summary>
    public partial class ComboDish : Window
    {

        private delegate void ThreadDelegate(string comboCode);
        private MainWindows _parentWin;//获取该菜品所属于的窗口
        private MainWindows _parentWins;//获取该菜品所属于的窗口
       private MainCartDish _dishPage;


        private MainCartDish _tempMenuPage;


        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }

        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        public MainCartDish DishPage
        {
            get { return _dishPage; }
            set { _dishPage = value; }
        }
        public MainCartDish TempMenuPage
        {
            get { return _tempMenuPage; }
            set { _tempMenuPage = value; }
        }

        public MainInnerViewModel ViewModel { set; get; }

        public String MenuId { set; get; }

        private MenuService menuService = new MenuService();

        private UserTempMenuOption helperMenu = new UserTempMenuOption();

        private DishOption helper = new DishOption();
        /// <summary>
        /// Quantity of the combo passed to AddDishToTempMenus on confirm; it defaults to one.
        /// </summary>
        public decimal Number = 1;

        public ComboDish(string comboName,string comboCode)
        {
            InitializeComponent();

            // The combo code travels on the Confirm button's DataContext, and btnConfirm_Click
            // reads it back from the sender.
            Confirm.DataContext = comboCode;
            this.comboName.Content = comboName;
            // Invoking the delegate runs SetComboStructCheckBox synchronously on the calling
            // thread, so the checkboxes exist before the constructor returns.
            ThreadDelegate td = new ThreadDelegate(SetComboStructCheckBox);          //SetComboStructCheckBox方法代理

            td.Invoke(comboCode);
        }

        /// <summary>
        /// 设置套餐结构的复选框
        /// </summary>
        /// <param name="comboCode"></param>
        public void SetComboStructCheckBox(string comboCode)
        {
            StoreComboStructResponseDto response = helper.GetComboStruct(comboCode, ""); //调用 根据套菜编号 获取 套菜结构 方法
            // On a failed status or null Data nothing is built, and the rows keep their XAML
            // heights.
            if (response.Status && response.Data != null)
            {
                List<StoreComboStructResponseSingleDto> optionsResponseDtos = response.Data;

                int requiredNumber = optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.True).Count(); //-- 获取必选 的数量
                int canChooseNumber = optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.False).Count(); //-- 获取可选 的数量
                // The limit is read from the first entry only, so every entry is assumed to carry
                // the same limit; an empty list gives a limit of 0.
                int limitNumber = optionsResponseDtos.Select(x => x.LimitNumber).FirstOrDefault();  //-- 选数 

                // Setting rows to zero height hides a section but keeps it in the grid, so these
                // row indexes must match the XAML layout.
                if (requiredNumber == 0)
                {
                    gridCombo.RowDefinitions[1].Height = new GridLength(0); //必选 标题  
                    gridCombo.RowDefinitions[2].Height = new GridLength(0); //必选  
                }
                else
                {
                    WillChoose.Children.Clear();

                    List<StoreComboStructResponseSingleDto> willChooseNames = optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.True).ToList();

                    if (willChooseNames != null)
                    {
                        foreach (var item in willChooseNames)
                        {
                            CheckBox ck = new CheckBox(); ;
                            ck.Style = this.FindResource("CheckBoxDish") as Style;  // 获取样式

                            ck.Content = item.DishName;
                            // Required parts are shown checked and disabled so they cannot be
                            // removed. On confirm their codes are taken from the fetched
                            // structure, not from these boxes.
                            ck.IsChecked = true;
                            ck.IsEnabled = false;
                            ck.DataContext = item.DetailCode;

                            WillChoose.Children.Add(ck);    // 添加选中checkbox

                        }
                    }

                }

                if (canChooseNumber == 0)
                {
                    gridCombo.RowDefinitions[3].Height = new GridLength(0); //可选 标题 
                    gridCombo.RowDefinitions[4].Height = new GridLength(0); //可选  
                }
                else
                {
                    // With a limit of 0 the title is just "可选" and any number of optional parts
                    // may be picked.
                    if (limitNumber != 0)
                    {
                        // For example, 5 optional parts with a limit of 2 give "五选二". GetChinese
                        // returns an empty string above 10, so 12 parts with a limit of 3 give
                        // "选三".
                        lbCanChoose.Text = GetChinese(canChooseNumber) + "选" + GetChinese(limitNumber);
                    }
                    else
                        lbCanChoose.Text = "可选";

                    CanChoose.Children.Clear();

                    List<StoreComboStructResponseSingleDto> canChooseNames = optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.False).ToList();

                    if (canChooseNames != null)
                    {
                        foreach (var item in canChooseNames)
                        {
                            CheckBox ck = new CheckBox(); ;
                            ck.Style = this.FindResource("CheckBoxDish") as Style;  // 获取样式


                            ck.Content = item.DishName;
                            // Optional boxes start unchecked. The detail code in DataContext is
                            // what btnConfirm_Click collects when a box is checked.
                            ck.DataContext = item.DetailCode;

                            CanChoose.Children.Add(ck);    // 添加选中checkbox

                        }
                    }

                }


            }
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            decimal number = 0;

            var btn = (Button)sender;
            String comboCode = btn.DataContext.ToString();

            // Holds the child detail codes sent with the combo, with required parts added before
            // the checked optional ones.
            List<String> dishChildIds = new List<String>();
            // 套菜明细
            var response = helper.GetComboStruct(comboCode, "");
            // If this second structure request fails, the dialog stays open and nothing is added.
            if (response.Status && response.Data != null)
            { 
            List<StoreComboStructResponseSingleDto> optionsResponseDtos = response.Data;

            int requiredNumber = optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.True).Count(); //-- 获取必选 的数量
            int canChooseNumber = optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.False).Count(); //-- 获取可选 的数量
            int limitNumber = optionsResponseDtos.Select(x => x.LimitNumber).FirstOrDefault();  //-- 选数 
           

            if (requiredNumber > 0)
            {
                foreach (var item in optionsResponseDtos.Where(x => x.IsRequired == DefaultBoolean.True))
                {
                    dishChildIds.Add(item.DetailCode);
                }
            }

            // The lookup uses the panel's XAML name; its checkboxes are the ones built in
            // SetComboStructCheckBox.
            WrapPanel wp = this.FindName("CanChoose") as WrapPanel;

            int choose = 0;
            // 可选
            foreach (CheckBox ck in wp.Children)
            {
                if (ck.IsChecked == true)
                {
                    choose += 1;
                    dishChildIds.Add(ck.DataContext.ToString());
                   
                }
            }
            // For example, with a limit of 2, one checked box gives the "请在非必选中选择2项" toast and
            // three give the "只能选" toast. Only exactly two pass. Each failure returns and leaves
            // the dialog open.
            if (limitNumber != 0)
            {
                if (choose < limitNumber)
                {
                    DialogUtil.Toast(this, "请在非必选中选择" + limitNumber + "项",500,false);
                    return;
                }
                else if (choose > limitNumber)
                {
                    DialogUtil.Toast(this, "非必选中只能选" + limitNumber + "项", 500, false);
                    return;
                }
            }

        }
            else if (!response.Status)
            {
                DialogUtil.Toast(this, "获取套餐结构失败", 500, false);
                return;
            }

            // This is reached after validation passes, or when Status is true but Data is null, in
            // which case dishChildIds is empty. The out number value is not read afterwards.
            Menus model = helperMenu.AddDishToTempMenus(this,ViewModel, MenuId, null, comboCode, out number, BusinessModel.FastFood, OrderItemType.Combo, null, dishChildIds, null, Number, null);


            // MenuId is updated and the dialog closes with a true result only when saving
            // succeeds; otherwise it closes with a false result.
            if (menuService.Save(model))
            {
                MenuId = model.Id;
                this.DialogResult = true;
            }
            else
            {
                this.DialogResult = false;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Maps 1 to 10 to Chinese numerals for the optional-section title; 0 and any other value
        /// give an empty string.
        /// </summary>
        private string GetChinese(int num)
        {
            switch (num)
            {
                case 0: return "";
                case 1: return "一";
                case 2: return "二";
                case 3: return "三";
                case 4: return "四";
                case 5: return "五";
                case 6: return "六";
                case 7: return "七";
                case 8: return "八";
                case 9: return "九";
                case 10: return "十";
                default: return "";
            }
        }

        /// <summary>
        /// The close command is always enabled.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }
    }
}
