/*
 * Opens a table for dining. Staff enter a head count, and on confirm or the bound command the
 * count is validated and sent to the table service with CustomerType.Fit and the current staff
 * member as identity. On success the table info is updated locally with the count and current
 * time, the table popup and this window close, and the parent window switches from the table view
 * to the dish cart. The cart page is created on first use and refreshed after that. ParentWindows,
 * TableShow and TableHouseInfo must be set before confirming.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// MainNumberWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainNumberWindow : Window
    {

        private MainWindows _parentWins;
        private TableShowDinner _tableShow;
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set{ _parentWins = value; }
        }

        public TableShowDinner TableShow
        {
            get { return _tableShow; }
            set { _tableShow = value; }
        }
        public TableHouseInfo TableHouseInfo { get; set; }

        public MainNumberWindow()
        {
            InitializeComponent();
        }

        TableService service = new TableService();
        #region =========元素事件============
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            SaveManNumber();
        }

        /// <summary>
        /// 保存餐台信息
        /// </summary>
        private void SaveManNumber()
        {
            #region =======输入验证校验============
            // Empty text is rejected first, because the digits-only pattern below also matches an
            // empty string.
            String strManNumber = search_ManNumber.TextContent.ToString() ;
            if (strManNumber == null || strManNumber == "")
            {
                DialogUtil.Toast(_parentWins, "必须输入就餐人数", 500, false);
                return;
            }
            // The pattern accepts only digits: "4" passes, while "-4", "4.5" or " 4" are rejected
            // with a toast.
            Regex reg1 = new Regex(@"^[0-9]*$");
            if (!reg1.IsMatch(search_ManNumber.TextContent))
            {
                DialogUtil.Toast(_parentWins, "请输入有效数量", 500, false);
                return;
            }
            #endregion
            // The call is synchronous, and the staff code and name for the identity come from the
            // session.
            var response = service.TableStart(new Client.DtoModel.Request.StoreTableStartRequestDto()
            {
                StoreId = Session.StoreId,
                TableCode = TableHouseInfo.TableCode,
                ManNumber = Convert.ToInt32(search_ManNumber.TbxInput.Text.ToString()),
                IdentityCode = Session.StaffCode,
                IdentityName = Session.StaffName,
                CustomerType = CustomerType.Fit,
                IdentityType = IdentityType.Staff,
                Token = Session.Token

            });
            if (response.Status)
            {
                // DialogResult needs the window to have been shown with ShowDialog. The local
                // table info is updated afterwards, so the cart page sees the new count and a
                // start time in yyyy-MM-dd HH:mm:ss form.
                this.DialogResult = true;
                TableHouseInfo.ManNumber = Convert.ToInt32(strManNumber);
                TableHouseInfo.DateStart = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                TableShow.PopupTableInfo.IsOpen = false;
                this.Close();
                // Widening the cart frame and collapsing the table frame to zero width switches
                // the main window from the table view to the cart.
                _parentWins.FrameMainCartDish.Width = 1418;
                _parentWins.FrameTableShow.Width = 0;
                // The cart page is built once and stored both in the frame and on the search bar,
                // so later tables reuse it.
                if (_parentWins.FrameMainCartDish.Content == null)
                {
                    MainCartDishDinner mcd = new MainCartDishDinner();
                    mcd.ParentWindows = _parentWins;
                    mcd.TableHouseInfo = this.TableHouseInfo;
                    _parentWins.seach.MainCartDishDinner = mcd;
                    _parentWins.FrameMainCartDish.Content = mcd;
                    _parentWins.seach.TitleMessage = "请输入菜品名称/编码";
                }
                else
                {
                    // Reuse expects the frame to hold a MainCartDishDinner. The page receives the
                    // new table and reloads, and redraws dishes only when a sold-out list exists
                    // with entries.
                    MainCartDishDinner mcd = _parentWins.FrameMainCartDish.Content as MainCartDishDinner;
                    mcd.TableHouseInfo = this.TableHouseInfo;
                    mcd.RefreshPageAction();
                    if (mcd.LstSellOut != null && mcd.LstSellOut.Count > 0)
                    {
                        mcd.GetCanvasDish(mcd.ViewModel.InnerDishViewModels, 0);
                    }
                    _parentWins.seach.TitleMessage = "请输入菜品名称/编码";
                }
            }
            else
            {
                // Responses with code "101" get a warning dialog, and all other failures get a
                // short toast.
                if (response.Code == "101")
                    DialogUtil.ShowTips(_parentWins, response.Message, DialogIcon.Warning);
                else
                    DialogUtil.Toast(_parentWins, response.Message, 500, false);
            }
        }

        private void search_ManNumber_BtnKeyboardClicked(object sender, RoutedEventArgs e)
        {
            string txt = search_ManNumber.TbxInput.Text;
            search_ManNumber.TbxInput.Focus();
            // The box is cleared so keyboard input starts from an empty count.
            search_ManNumber.TbxInput.Text = "";
            // HasVirtualKeyboard lives on the parent window and each click flips it, closing the
            // popup if it was open and otherwise opening it just above the head-count input.
            if (_parentWins.HasVirtualKeyboard) {
                _parentWins.PopupVirtualKeyboard.IsOpen = false;
            } else {
                _parentWins.PopupVirtualKeyboard.PlacementTarget = search_ManNumber; 
                _parentWins.PopupVirtualKeyboard.VerticalOffset = -10;
                _parentWins.PopupVirtualKeyboard.IsOpen = true;
            }
            _parentWins.HasVirtualKeyboard = !_parentWins.HasVirtualKeyboard;
            
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            search_ManNumber.Focus();
            //获取焦点
            search_ManNumber.TbxInput.Focus();
            // Clearing on load means the count starts empty, so confirming without typing shows
            // the required-input toast.
            search_ManNumber.TbxInput.Text = "";
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled, and validation happens in SaveManNumber.
            e.CanExecute = true;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SaveManNumber();
        }
        /// <summary>
        /// 数字键盘
        /// </summary>
        private void Button_PressKey(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn.Tag == null || string.IsNullOrEmpty(btn.Tag.ToString()))
                return;
            // Tag holds comma-separated key values sent in order, so "1,2" gives two presses. A
            // part that does not parse is sent as 0, because TryParse leaves the value at 0.
            var keys = btn.Tag.ToString().Split(',');
            foreach (string key in keys)
            {
                var keyValue = 0;
                int.TryParse(key, out keyValue);
                KeyboardUtil.PressKeyOne(keyValue);
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Only a focused TextBox is cleared, and if focus is elsewhere the click does nothing.
            var focusedElement = FocusManager.GetFocusedElement(this);
            if (focusedElement is TextBox)
            {
                var txtUc = focusedElement as TextBox;
                txtUc.Text = null;
            }
        }
    }
}
