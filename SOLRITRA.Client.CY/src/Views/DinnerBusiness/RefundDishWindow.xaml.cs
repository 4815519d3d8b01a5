/*
 * Modal dialog that returns part or all of one ordered dish line on a dine-in bill. The caller
 * sets ParentWindows, TableHouseInfo and UseTableBillDetail before showing it. Confirm checks the
 * typed count against the quantity still returnable, then sends a one-item dish list with the bill
 * number, table code and session credentials through OrderManagerService.DinnerRetire. Success, or
 * a line with nothing left to return, closes the dialog with a true result. A keyboard button
 * toggles the parent window's virtual keyboard popup.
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
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// RefundDishWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RefundDishWindow : Window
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

        public RefundDishWindow()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empty text is rejected first, then anything that is not made only of digits after
        /// trimming. At least one digit is required, so the later checks only see a plain
        /// non-negative integer.
        /// </summary>
        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            var newNumber = search_Number.TbxInput.Text.ToString();

            if (newNumber == null || newNumber == "")
            {
                DialogUtil.Toast(_parentWins, "必须输入退菜数量");
                search_Number.TbxInput.Focus();
            }
            else
            {   //  正则表达式验证数字
                Regex regex = new Regex("^[0-9]+$");
                var resultIsNumber = regex.IsMatch(search_Number.TbxInput.Text.Trim());

                if (resultIsNumber == false)
                {
                    DialogUtil.Toast(_parentWins, "请输入有效数量");
                    search_Number.TbxInput.Focus();
                }
                else
                {
                    // Rows whose RetreatDetailCode equals this line's DetailCode are treated as
                    // linked to it, and their Number values are added to the line's own Number to
                    // give the limit. For example, Number 3 with linked rows summing to -1 gives
                    // retireCount 2, so an entry of 2 is accepted and 3 is rejected.
                    var childGroup = TableHouseInfo.BillDetails.Where(x => x.RetreatDetailCode == UseTableBillDetail.DetailCode).ToList();

                    decimal retireCount;
                    if (childGroup == null || childGroup.Count == 0)
                        retireCount = UseTableBillDetail.Number;
                    else
                        retireCount = UseTableBillDetail.Number + childGroup.Sum(x => x.Number);

                    // A limit of zero is reported as fully returned and closes the dialog with a
                    // true result without calling the service.
                    if (retireCount == 0)
                    {
                        DialogUtil.Toast(_parentWins, "此菜品已退完");
                        DialogResult = true;
                    }
                    else
                    {
                        if (Convert.ToDecimal(search_Number.TbxInput.Text) < 0 || Convert.ToDecimal(search_Number.TbxInput.Text) > retireCount)
                        {
                            DialogUtil.Toast(_parentWins, "请输入大于0小于等于" + retireCount + "的数");
                            search_Number.TbxInput.Focus();
                        }
                        else
                        {
                            #region 调用pos接口,退菜

                            OrderManagerService service = new OrderManagerService();

                            // The service takes a list of detail-code-to-quantity pairs, and only
                            // this one line is sent.
                            List<KeyValueOptionDto<string, decimal>> dishList = new List<KeyValueOptionDto<string, decimal>>();
                            dishList.Add(new KeyValueOptionDto<string, decimal>()
                            {
                                Key = UseTableBillDetail.DetailCode,
                                Value = Convert.ToDecimal(search_Number.TbxInput.Text)
                            });

                            var result = service.DinnerRetire(new StoreDinnerRetireRequestDto()
                             {
                                 BillNo = UseTableBillDetail.BillNo,
                                 StaffCode = Session.StaffCode,
                                 StoreId = Session.StoreId,
                                 TableCode = TableHouseInfo.TableCode,
                                 Token = Session.Token,
                                 DishList = dishList
                             });

                            if (result.Status)
                            {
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
            }
        }

        /// <summary>
        /// The parent window owns one virtual keyboard popup and the HasVirtualKeyboard flag that
        /// tracks whether it is open. This handler closes the popup if it is open; otherwise it
        /// anchors the popup to the input with a 10-unit upward offset and opens it. The flag is
        /// then flipped, so the next click does the opposite. The input is focused and cleared on
        /// every click.
        /// </summary>
        private void search_Number_BtnKeyboardClicked(object sender, RoutedEventArgs e)
        {
            search_Number.TbxInput.Focus();
            search_Number.TbxInput.Text = "";
            if (_parentWins.HasVirtualKeyboard)
                _parentWins.PopupVirtualKeyboard.IsOpen = false;
            else
            {
                _parentWins.PopupVirtualKeyboard.PlacementTarget = search_Number;
                _parentWins.PopupVirtualKeyboard.VerticalOffset = -10;
                _parentWins.PopupVirtualKeyboard.IsOpen = true;
            }
            _parentWins.HasVirtualKeyboard = !_parentWins.HasVirtualKeyboard;
        }

        /// <summary>
        /// Unlike the quantity edit dialog, the input starts empty rather than prefilled. Focus
        /// goes to the inner text box so typed or simulated keys land there.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            search_Number.Focus();
            search_Number.TbxInput.Focus();
            search_Number.TbxInput.Text = "";
        }
    }
}
