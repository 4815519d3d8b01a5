/*
 * Shows a lock screen with the current time and how long the screen has been locked, and closes it
 * once a staff code and password are checked by the server. The constructor fetches the server
 * time once, and a thread-pool timer then advances a local copy of it and the lock counter every
 * second. Each tick calls SetTime, which moves the text updates onto the UI thread. The window
 * also closes through a command binding, without any credential check.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;

using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Utils;
using SOLRITRA.Client.DtoModel.Response;
using Tools;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// LockScreenWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LockScreenWindow : Window
    {
        /// <summary>
        /// 当前时间
        /// </summary>
        DateTime ServerTime;
        /// <summary>
        /// 虚拟键盘
        /// </summary>
        bool HasVirtualKeyboard = false;

        InitService service = new InitService();
        /// <summary>
        /// Seconds since the window opened; only the timer callback changes it.
        /// </summary>
        int LockDuration = 0;
        Timer timer = null;

        public LockScreenWindow()
        {
            InitializeComponent();
            pnlKeyboard.Visibility = HasVirtualKeyboard ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            txtStaffCode.Text = Session.StaffCode;

            try
            {
                // If this call throws, the error is swallowed and ServerTime stays
                // default(DateTime), so the clock starts from 00:00:00 and nothing shows until the
                // first tick.
                ServerTime = service.GetDateTime().ToDateTime();
                SetTime();
            }
            catch (Exception)
            {

            }

            // The first tick fires after 1000 ms, then every 1000 ms, on a thread-pool thread.
            timer = new Timer((o) =>
            {
                LockDuration += 1;
                ServerTime = ServerTime.AddSeconds(1);
                SetTime();
            }, null, 1000, 1000);
        }

        private void SetTime()
        {
            // Example: 3725 s gives 3725/60 = 62 (integer division), 62/60 floored = 1 hour;
            // minutes (3725 - 3600)/60 = 2; seconds 3725 % 60 = 5, so the text is "01:02:05".
            int hour = (int)Math.Floor(((decimal)(LockDuration / 60) / 60));
            int minute = (int)Math.Floor((decimal)(LockDuration - (hour * 60 * 60)) / 60);
            int seconds = LockDuration % 60;

            // Invoke is needed because the timer thread cannot touch WPF controls; it blocks until
            // the UI has updated.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // PadLeft only pads to two digits, so 100 hours or more show three digits.
                this.txtLockDuration.Text = hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0') + ":" + seconds.ToString().PadLeft(2, '0');
                this.txtCurrentTime.Text = ServerTime.ToString("HH:mm:ss");
            }));
        }

        void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 解锁操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnLock_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtStaffCode.Text))
            {
                DialogUtil.Toast(this, "请输入工号");
            }
            else if (string.IsNullOrEmpty(txtPassword.Password))
            {
                DialogUtil.Toast(this, "请输入密码");
            }
            else
            {
                //验证账号密码
                StoreStaffValidateResponseDto res = service.StaffValidate(new StoreStaffValidateRequestDto()
                {
                    StoreId = Session.StoreId,                    
                    StaffCode = txtStaffCode.Text,
                    Password = EDecrypt.MD5Encrypt(txtPassword.Password).ToLower(),
                    IsGenerateToken = false,
                    IsValidStoreStatus = false
                });
                // On failure the window stays open and shows the server's message.
                if (!res.Status)
                {
                    DialogUtil.ShowTips(this, res.Message);
                }
                else
                    Close();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 显示/隐藏虚拟键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same flag-to-visibility rule as the constructor, which starts with the
            // panel collapsed.
            HasVirtualKeyboard = !HasVirtualKeyboard;
            pnlKeyboard.Visibility = HasVirtualKeyboard ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

    }
}
