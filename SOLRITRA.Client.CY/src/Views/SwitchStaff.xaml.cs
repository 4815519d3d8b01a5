/*
 * A modal window for switching the signed-in staff member. It checks that a code and password were
 * typed, then offers store binding through InitWindow when no store id is saved. It then validates
 * the credentials with LoginWindow.StaffLogin, passing the password as a lowercase MD5 hex string.
 * On success it copies the Session staff name and code into the parent window's header view model
 * and sets DialogResult to true. ParentWindows must be set before login, shutdown, restart or
 * close is used, because those handlers dereference it.
 */
using Microsoft.Win32;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SOLRITRA.Client.CY.Views
{
    public partial class SwitchStaff : Window
    {
        private MainWindows _parentWins;

        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        /// <summary>
        /// 是否显示虚拟键盘
        /// </summary>
        private bool HasVirtualKeyboard = true;

        public SwitchStaff()
        {
            InitializeComponent();
            this.txtStaffCode.Focus();

            // The on-screen keyboard starts in its lowercase state and stays visible until the
            // toggle button hides it.
            this.Frame_pnlKeyboard.Content = new FullKeyboard(KeyboardStatus.Lower);
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Closing through the command never sets DialogResult, so a caller using ShowDialog
            // sees false, just as when the user cancels.
            this.Close();
        }

        private void btnReLogin_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtStaffCode.Text))
            {
                DialogUtil.Toast(this, "请输入工号", 500);
                return;
            }
            if (string.IsNullOrEmpty(this.txtPassword.Password))
            {
                DialogUtil.Toast(this, "请输入密码", 500);
                return;
            }
            SysParamService paramService = new SysParamService();
            // An empty store id means the terminal has not been bound yet. Login is offered only
            // after the user agrees to bind it.
            string storeId = paramService.GetStoreId();
            if (string.IsNullOrEmpty(storeId))
            {
                if (!DialogUtil.Confirm(this, "您还未绑定门店，是否立即绑定？"))
                {
                    return;
                }
                bool isInited = new InitWindow().ShowDialog(this).Value;
                if (isInited)
                {
                    DialogUtil.Toast(this, "门店绑定成功", 500);
                }
                // The store id is read again after InitWindow returns, whatever its result, and
                // the fresh value is copied into Session before the login call.
                storeId = paramService.GetStoreId();
                Session.StoreId = storeId;
            }
            // The server receives only the lowercase hex MD5 of the password, never the plain
            // text.
            var vStaffValidateResponse = LoginWindow.StaffLogin(this.txtStaffCode.Text, Tools.EDecrypt.MD5Encrypt(this.txtPassword.Password).ToLower(), false);
            if (!vStaffValidateResponse.Status)
            {
                DialogUtil.ShowTips(this, vStaffValidateResponse.Message);
                return;
            }

            // StaffLogin is expected to have updated Session. Its values are pushed to the header
            // so the main window shows the new staff member.
            _parentWins.MainHeaderViewModel.StaffName = Session.StaffName;
            _parentWins.MainHeaderViewModel.StaffCode = Session.StaffCode;
            // In WPF, setting DialogResult on a window shown with ShowDialog closes it and returns
            // true to the caller.
            this.DialogResult = true;
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 隐藏虚拟键盘
        /// </summary>
        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // HasVirtualKeyboard starts true, so the first click collapses the keyboard and the
            // next click shows it again.
            HasVirtualKeyboard = !HasVirtualKeyboard;
            pnlKeyboard.Visibility = HasVirtualKeyboard ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// 关机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Shutdown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DialogUtil.Confirm(_parentWins, "确认要关机!"))
                {
                    // "-s -t 00" asks Windows to shut down with a zero-second delay. The
                    // confirmation dialog is owned by the parent window, not by this one.
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("shutdown.exe", "-s -t 00");
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 重启按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Restart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DialogUtil.Confirm(_parentWins, "确认要重启!"))
                {
                    // "-r -t 00" restarts the machine with no delay.
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("shutdown.exe", "-r -t 00");
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 关闭主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // This closes the main application window, not only this dialog.
            _parentWins.Close();
        }
    }
}
