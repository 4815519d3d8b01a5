/*
 * Collects a store's phone number, account and password, checks them through InitService, and on
 * success saves store and version parameters through SysParamService before closing as a dialog
 * with a true result. Leaving the phone box with a valid number queries the accounts tied to that
 * phone and fills the user combo box, whose selected LoginName is later sent with the password.
 * The keyboard button grows or shrinks the window by a fixed height and keeps it vertically
 * centred. Cancel ends the whole process, not just this dialog.
 */
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// InitWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InitWindow : Window
    {
        /// <summary>
        /// True while the window is enlarged for the keyboard area; each keyboard click flips it.
        /// </summary>
        private bool HasVirtualKeyboard = false;
        /// <summary>
        /// Extra height, in WPF device-independent units, added while the keyboard area is shown.
        /// </summary>
        private const int VirtualKeyboardHeight = 250;

        /// <summary>
        /// 初始化总部服务
        /// </summary>
        InitService init = new InitService();

        /// <summary>
        /// 初始化
        /// </summary>
        public InitWindow()
        {
            InitializeComponent();
            txtPhone.Focus();
        }

        #region 按钮事件
        /// <summary>
        /// 切换键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // Top moves by half the height change so the window's centre stays put: growing by 250
            // moves Top up by 125, and shrinking reverses both.
            if (HasVirtualKeyboard)
            {
                Height -= VirtualKeyboardHeight;
                this.Top += VirtualKeyboardHeight / 2;
            }
            else
            {
                Height += VirtualKeyboardHeight;
                this.Top -= VirtualKeyboardHeight / 2;
            }
            // Flipped after resizing so the next click undoes this one.
            HasVirtualKeyboard = !HasVirtualKeyboard;
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            #region 校验数据
            //是否为空，正确格式
            if (string.IsNullOrEmpty(txtPhone.Text) || !Tools.RexHelper.ValidPhone(txtPhone.Text))
            {
                Modules.DialogUtil.Toast(this, "请输入正确的手机号", 500, false);
                return;
            }
            // The combo box only gets items once txtPhone_LostFocus has queried a valid phone, so
            // without that step no value is selected here.
            if (cmbUser.SelectedValue == null || string.IsNullOrEmpty(cmbUser.SelectedValue.ToString()))
            {
                Modules.DialogUtil.Toast(this, "请选择正确的用户", 500, false);
                return;
            }
            else if (string.IsNullOrEmpty(txtPassword.Password))
            {
                Modules.DialogUtil.Toast(this, "请输入密码", 500, false);
                return;
            }
            #endregion

            #region 逻辑函数
            // The call runs on the UI thread and sends the LoginName chosen in the combo box, not
            // the text shown.
            var response = init.UserValidate(new SOLRITRA.Client.DtoModel.Request.StoreUserValidateRequestDto
            {
                Phone = txtPhone.Text,
                LoginName = cmbUser.SelectedValue.ToString(),
                Password = txtPassword.Password
            });
            if (response.Status)
            {
                SysParamService sys = new SysParamService();
                string versionName = "";
                // Built-in version values go into Session only when no global CurrentVersionId is
                // stored yet; otherwise versionName stays empty and the Session values already
                // present are saved back.
                if (string.IsNullOrEmpty(sys.GetValue<string>("*", "CurrentVersionId")))
                {
                    Session.CurrentVersionId = "40a4ee893262447a85f78d10f8055cd0";
                    Session.CurrentVersionNo = "20190412150532217";
                    versionName = "1.3.0.1";
                }
                // Keys scoped "*" are global, while MerchantNo and InitTime are scoped to the
                // StoreId returned by validation.
                sys.Save(new List<SysParam>() {
                    new SysParam("*", "StoreId",response.StoreId),
                    new SysParam(response.StoreId, "MerchantNo",response.MerchantNo),
                    new SysParam(response.StoreId, "InitTime", response.ValidTime),
                      new SysParam("*", "AppId","your-app-id"),
                    new SysParam("*", "SaaSApiUrl", Session.SaaSApiUrl),
                    new SysParam("*", "CurrentVersionId", Session.CurrentVersionId),
                    new SysParam("*", "CurrentVersionNo", Session.CurrentVersionNo),
                    new SysParam("*", "Version", versionName)

                });

                // For a window shown with ShowDialog, this closes it and returns true to the
                // caller.
                this.DialogResult = true;
            }
            else
            {
                // On a failed check the window stays open so the user can retry.
                Modules.DialogUtil.ShowTips(this, response.Message);
            }
            #endregion
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Ends the process at once, so no login happens after cancelling.
            Environment.Exit(0);
        }
        #endregion

        /// <summary>
        /// 手机号码输入框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhone_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only a non-empty phone number that passes the format check triggers the account
            // query.
            if (!string.IsNullOrEmpty(txtPhone.Text) && Tools.RexHelper.ValidPhone(txtPhone.Text))
            {
                //根据手机号码获取账户列表
                var result = init.QueryUser(txtPhone.Text);
                // The list is bound before Status is checked, so a failed query still replaces the
                // items with whatever Users holds.
                cmbUser.ItemsSource = result.Users;
                cmbUser.SelectedValuePath = "LoginName";
                cmbUser.DisplayMemberPath = "LoginName";
                cmbUser.SelectedIndex = 0;
                if (!result.Status)
                {
                    Modules.DialogUtil.Toast(this, result.Message, 500, false);
                    return;
                }
            }
        }

        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            Process b = new Process();
            // The registration page is opened by starting a process with its web address, which
            // relies on the shell to pick a handler.
            b.StartInfo.FileName = "http://portal.example/Merchant/Home/Register";
            b.Start();
        }

        private void txtPhone_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
        }
    }
}
