/*
 * Modal dialog that changes the quantity of one ordered dish line on a dine-in bill. The caller
 * sets UseTableBillDetail and ParentWindows, which owns the error toasts, before showing it. On
 * load the current quantity is put in the input box. Confirm validates the typed text, then sends
 * the bill number, detail code, session store, staff and token, and the new quantity through
 * OrderManagerService.DinnerChangeNumber. Success closes the dialog with a true result; a failure
 * leaves it open with a toast.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// EditDishNumberWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditDishNumberWindow : Window
    {
        private MainWindows _parentWins;

        private TableShowDinner _tableShow;

        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        /// <summary>
        /// uc桌台
        /// </summary>
        public TableShowDinner TableShow
        {
            get { return _tableShow; }
            set { _tableShow = value; }
        }

        public TableHouseInfo TableHouseInfo { get; set; }

        public UseTableBillDetailResponseDto UseTableBillDetail { get; set; }

        ControlsHelper helper = new ControlsHelper();

        public EditDishNumberWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each with a toast: blank or
        /// whitespace-only text, then text that is not all digits after trimming, then a negative
        /// value. Only digit strings reach the service, so "12" is sent as 12, while "1.5" or "-1"
        /// is rejected by the regex.
        /// </summary>
        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            var newNumber = search_Number.TextContent;

            if (string.IsNullOrWhiteSpace(newNumber))
            {
                DialogUtil.Toast(_parentWins, "必须输入菜品数量");
            }
            else
            {   //  正则表达式验证数字
                Regex regex = new Regex("^[0-9]*$");
                var resultIsNumber = regex.IsMatch(newNumber.Trim());

                if (resultIsNumber == false)
                {
                    DialogUtil.Toast(_parentWins, "请输入有效数量");
                }
                else if (Convert.ToDecimal(newNumber) < 0)
                {
                    DialogUtil.Toast(_parentWins, "请输入大于0的数");
                }
                else
                {
                    #region 调用pos接口,修改菜品数量

                    OrderManagerService service = new OrderManagerService();
                    var result = service.DinnerChangeNumber(new StoreDinnerChangeNumberRequestDto()
                    {
                        BillNo = UseTableBillDetail.BillNo,
                        StaffCode = Session.StaffCode,
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        DetailCode = UseTableBillDetail.DetailCode,
                        NewNumber = Convert.ToDecimal(newNumber)
                    });

                    if (result.Status)
                    {
                        // Setting DialogResult closes the window and makes ShowDialog return true;
                        // this is only valid on a window opened with ShowDialog.
                        DialogResult = true;
                    }
                    else
                    {
                        DialogUtil.Toast(_parentWins, result.Message);
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// A button's Tag holds comma-separated key codes, and each part is parsed and pressed in
        /// order, so a Tag of "1,2" makes two calls. A part that does not parse is pressed as 0,
        /// because TryParse sets key to 0 on failure.
        /// </summary>
        private void Button_PressKey(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn.Tag == null || string.IsNullOrEmpty(btn.Tag.ToString())) return;
            string[] tempKeys = btn.Tag.ToString().Split(',');
            int key;
            foreach (var k in tempKeys)
            {
                int.TryParse(k, out key);
                KeyboardUtil.PressKeyOne(key);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears whichever text box has logical focus in this window; any other focused
            // element is left unchanged.
            var ele = FocusManager.GetFocusedElement(this);
            if (ele is TextBox)
            {
                (ele as TextBox).Text = null;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // UseTableBillDetail must already be set when the window loads. Focusing the inner
            // text box lets simulated key presses land in it.
            search_Number.TextContent = UseTableBillDetail.Number.ToString();
            search_Number.TbxInput.Focus();
        }
    }
}
