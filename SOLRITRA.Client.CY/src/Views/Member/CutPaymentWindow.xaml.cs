/*
 * Lets staff deduct an amount from a member's stored balance, with a remark, and optionally deduct
 * points too. The caller must set ViewModel before the window loads, because loading fills in the
 * member's name, balance and card number from it and Confirm_Click reads its Id. Confirm_Click
 * checks the input, builds a request from the session and the member, and sends it through
 * MemberService. On success it sets DialogResult, so the window has to be shown with ShowDialog. A
 * numeric keyboard and a full keyboard share one popup, and the popup follows whichever text box
 * is in use.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Tools;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// CutPaymentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CutPaymentWindow : Window
    {
        private MemberManageWindow _parentWins;

        public MemberManageWindow ParentWindows
        {
            get
            {
                return _parentWins;
            }
            set
            {
                _parentWins = value;
            }
        }

        List<MemberGiftRuleSingleDto> LstmemberSingleDto = null;

        public CutPaymentWindow()
        {
            InitializeComponent();

            // The numeric keyboard serves the amount box and the full keyboard serves the remark
            // box; btnKeyboard_Click decides which one is shown.
            Frame_pnlKeyboard_Num.Content = new FullKeyboard(KeyboardStatus.Number);

            Frame_pnlKeyboard.Content = new FullKeyboard();
        }

        public MemberSingleDtoExtend ViewModel { get; set; }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            // Empty text and text that is not a number, such as "abc", are rejected here with a
            // prompt.
            decimal cutAmount;
            if (StrHelper.IsNull(txt_CutAmount.Text) || !decimal.TryParse(txt_CutAmount.Text, out cutAmount))
            {
                DialogUtil.Toast(null, "请填写充值金额");
                return;
            }

            // IsChecked is a nullable bool, so an indeterminate checkbox (null) counts as false
            // here.
            var isIntegral = ck_IsIntegral.IsChecked == true ? true : false;
            var remark = txt_CutRemark.Text;

            // Only null and empty text are rejected, so a remark made only of spaces is still
            // sent.
            if (remark == null || remark == "")
            {
                DialogUtil.Toast(null, "请填写扣款备注");
                return;
            }

            WaitingBox.Loading(null, () =>
            {
                // The request is posted to this window's dispatcher, so the service call and the
                // DialogResult assignment run on the UI thread, which WPF requires for
                // DialogResult.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    MemberCutPaymentRequestDto request = new MemberCutPaymentRequestDto()
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        //会员id
                        MemberId = ViewModel.Id,
                        //减值金额
                        CutAmount = cutAmount,
                        //备注
                        Remark = remark,
                        //是否扣积分
                        IsIntegral = isIntegral,
                        // 员工编号
                        StaffCode = Session.StaffCode,
                        // 员工名字
                        StaffName = Session.StaffName
                    };

                    MemberService service = new MemberService();
                    var response = service.MemberCutPayment(request);
                    // On failure the server's message is shown and the window stays open, so the
                    // user can correct the input and confirm again.
                    if (!response.Status)
                    {
                        DialogUtil.Toast(null, response.Message);
                        return;
                    }

                    DialogUtil.Toast(null, "扣款成功");

                    // Setting DialogResult to true closes a window opened with ShowDialog and
                    // gives true back to the caller.
                    DialogResult = true;
                }));
            }, "请稍后...");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                txt_CutAmount.Focus();

                // The member's name is written into the box named txt_DishName.
                txt_DishName.Text = ViewModel.Name;
                txt_Balance.Text = ViewModel.Balance.ToString();
                txt_CardNo.Text = ViewModel.CardNo;
            }
        }

        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // The numeric pad is used only when the amount box has focus. In every other case the
            // full keyboard opens under the remark box.
            if (txt_CutAmount.IsFocused)
            {
                Frame_pnlKeyboard_Num.Visibility = Visibility.Visible;

                Frame_pnlKeyboard.Visibility = Visibility.Collapsed;

                PopupVirtualKeyboard.PlacementTarget = txt_CutAmount;
            }
            else
            {
                Frame_pnlKeyboard_Num.Visibility = Visibility.Collapsed;
                Frame_pnlKeyboard.Visibility = Visibility.Visible;
                PopupVirtualKeyboard.PlacementTarget = txt_CutRemark;
            }
            // The popup is closed and then reopened so that it moves to its new PlacementTarget
            // even when it was already open.
            PopupVirtualKeyboard.IsOpen = false;
            PopupVirtualKeyboard.IsOpen = true;
        }
    }
}
