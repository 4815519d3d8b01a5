/*
 * Lets the logged-in staff member change their password. The OK handler checks, in order, that the
 * old, new and confirmation fields are filled and that new matches confirmation, and shows a toast
 * on the parent window for the first failure. It then sends all three values, each passed through
 * EDecrypt.MD5Encrypt and lower-cased, to InitService.StaffEditPsd along with the session's store
 * and staff codes. A button toggles an on-screen keyboard panel.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.Service;
using System.Windows;
using Tools;
using SOLRITRA.Utils;
using SOLRITRA.Client.DtoModel.Response;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// Interaction logic for StaffChangePsdWindow.xaml
    /// </summary>
    public partial class StaffChangePsdWindow : Window
    {
        /// <summary>
        /// Used as the owner for every toast and activated after a successful change, so it must be
        /// assigned before the OK button can succeed.
        /// </summary>
        private MainWindows _parentWins = null;
        public MainWindows ParentWindows
        {
            set
            {
                _parentWins = value;
            }
            get
            {
                return _parentWins;
            }
        }

        private bool HasVirtualKeyboard = false;

        public StaffChangePsdWindow()
        {
            InitializeComponent();
            // The on-screen keyboard is created once, starting in upper-case mode; its panel's
            // visibility is toggled by btnKeyboard_Click.
            Frame_pnlKeyboard.Content = new FullKeyboard(DtoModel.VirtualKeyboard.KeyboardStatus.Upper);
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {

            var oldPsd = this.txt_OldPsd.Password.ToString();
            var confirmPsd = this.txt_ConfirmPsd.Password.ToString();
            var newPsd = this.txt_NewPsd.Password.ToString();
            if (oldPsd == null || oldPsd == "")
            {
                this.txt_OldPsd.Focus();
                DialogUtil.Toast(_parentWins, "请输入旧密码", 500);
                return;
            }
            if (newPsd == null || newPsd == "")
            {
                this.txt_NewPsd.Focus();
                DialogUtil.Toast(_parentWins, "请输入新密码", 500);
                return;
            }
            if (confirmPsd == null || confirmPsd == "")
            {
                this.txt_ConfirmPsd.Focus();
                DialogUtil.Toast(_parentWins, "请确认密码", 500);
                return;
            }
            // Only the confirmation box is cleared on a mismatch, so the user retypes just that
            // field.
            if (newPsd != confirmPsd)
            {
                this.txt_ConfirmPsd.Password = "";
                this.txt_ConfirmPsd.Focus();
                DialogUtil.Toast(_parentWins, "两次输入密码不一致", 500);
                return;
            }

            var initSev = new InitService();
            var requestModel = new StoreStaffEditPsdRequestDto
            {
                StoreId = Session.StoreId,
                StaffCode = Session.StaffCode,
                OldPassword = EDecrypt.MD5Encrypt(oldPsd).ToLower(),
                ConfirmPassword = EDecrypt.MD5Encrypt(confirmPsd).ToLower(),
                NewPassword = EDecrypt.MD5Encrypt(newPsd).ToLower()
            };
            // The call runs on the UI thread, so the window does not respond until the service
            // returns.
            StoreStaffEditPsdResponseDto responseModel = initSev.StaffEditPsd(requestModel);

            // Setting DialogResult to true closes a window shown with ShowDialog and reports
            // success to the caller. On failure the window stays open and the server's message is
            // shown.
            if (responseModel.Status)
            {
                DialogUtil.Toast(_parentWins, "修改密码成功", 500);
                this.DialogResult = true;
                _parentWins.Activate();
            }
            else
            {
                DialogUtil.Toast(_parentWins, responseModel.Message, 500);
            }
        }
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txt_OldPsd.Focus();
        }

        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // Each click flips the flag, starting from hidden, and the panel is collapsed rather
            // than hidden so it gives up its layout space.
            HasVirtualKeyboard = !HasVirtualKeyboard;
            pnlKeyboard.Visibility = HasVirtualKeyboard ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }
}
