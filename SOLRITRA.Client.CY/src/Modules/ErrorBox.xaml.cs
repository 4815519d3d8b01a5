/*
 * Shows an exception in a draggable, topmost modal window with its message, type and stack trace,
 * plus a button that copies all three to the clipboard and one that closes the window.
 * ErrorBox.Show fills the fields, optionally logs the exception, centres the window over an owner
 * element or the screen, and blocks until the window closes. DialogUtil sends this and the other
 * dialog calls through the application dispatcher with Invoke, which waits, so each helper returns
 * only after the call it wraps has returned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Utils;
using Enums = SOLRITRA.Utils.Enums;
using Tools;

namespace SOLRITRA.Client.CY.Modules
{
    /// <summary>
    /// ErrorBox.xaml 的交互逻辑
    /// </summary>
    public partial class ErrorBox : Window
    {
        public ErrorBox()
        {
            InitializeComponent();
            // The handlers are attached after InitializeComponent because the named buttons exist
            // only once the XAML has loaded.
            this.btnConfirm.Click += BtnConfirm_Click;
            this.btnCopy.Click += BtnCopy_Click;
            this.MouseLeftButtonDown += ErrorBox_MouseLeftButtonDown;
        }

        private void ErrorBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held down, which is always true inside this
            // handler.
            this.DragMove();
        }

        private void BtnCopy_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(ErrorMessage);
            // Shows a toast for 1000 ms without making it modal over this window.
            ToastBox.Toast(this, "异常信息已复制到剪贴板", 1000, false);
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() => { this.Close(); });
        }

        public string Message
        {
            get { return this.txtMessage.Text; }
            set { this.txtMessage.Text = value; }
        }

        public string ExceptionType
        {
            get { return this.txtExceptionType.Text; }
            set { this.txtExceptionType.Text = value; }
        }

        public string StackTrace
        {
            get { return this.txtStackInfo.Text; }
            set { this.txtStackInfo.Text = value; }
        }

        public string ErrorMessage
        {
            // Null parts become empty text: for example, Message "Timeout" with no type or stack
            // gives three labelled lines joined by \r\n, with the last two left empty.
            get { return string.Format("错误信息：{0}\r\n异常类型：{1}\r\n堆栈信息：{2}", Message ?? "", ExceptionType ?? "", StackTrace ?? ""); }
        }

        public static void Show(FrameworkElement owner, Exception ex, bool writeLog = true)
        {
            ErrorBox errorBox = new ErrorBox();
            errorBox.Topmost = true;
            // A null exception leaves every field empty and skips logging, whatever writeLog says.
            if (ex != null)
            {
                errorBox.Message = ex.Message;
                errorBox.ExceptionType = ex.GetType().ToString();
                errorBox.StackTrace = ex.StackTrace;
                if (writeLog)
                {
                    LogHelper.Error(ex);
                }
            }

            if (owner != null)
            {
                // GetWindow can return null, which leaves the box without an owner. PointToScreen
                // needs owner to be shown on screen. Centring uses the box's declared Width and
                // Height: an owner at screen (100, 200) that is 800 wide, with a box 400 wide,
                // gives Left = 100 + (800 - 400) / 2 = 300.
                Window parent = Window.GetWindow(owner);
                errorBox.Owner = parent;
                var p = owner.PointToScreen(new Point());
                errorBox.Left = p.X + (owner.ActualWidth - errorBox.Width) / 2;
                errorBox.Top = p.Y + (owner.ActualHeight - errorBox.Height) / 2;
            }
            else
            {
                errorBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            errorBox.ShowDialog();
        }
    }

    public class DialogUtil
    {
        public static bool ShowTips(FrameworkElement owner, string message, Enums.DialogIcon icon = Enums.DialogIcon.Info)
        {
            // The three message helpers differ only in their caption. All of them default to the
            // Info icon and return the result of DialogBox.Show.
            return GetDispatcher(owner).Invoke(() => DialogBox.Show(owner, "提示信息", message, MessageBoxButton.OK, icon));
        }

        public static bool ShowWarning(FrameworkElement owner, string message, Enums.DialogIcon icon = Enums.DialogIcon.Info)
        {
            return GetDispatcher(owner).Invoke(() => DialogBox.Show(owner, "警告信息", message, MessageBoxButton.OK, icon));
        }

        public static bool ShowError(FrameworkElement owner, string message, Enums.DialogIcon icon = Enums.DialogIcon.Info)
        {
            return GetDispatcher(owner).Invoke(() => DialogBox.Show(owner, "错误信息", message, MessageBoxButton.OK, icon));
        }

        public static void ExceptionBox(FrameworkElement owner, Exception ex, bool writeLog = true)
        {
            GetDispatcher(owner).Invoke(() => ErrorBox.Show(owner, ex, writeLog));
        }

        public static bool Confirm(FrameworkElement owner, string message, string caption = "确认", Enums.DialogIcon icon = Enums.DialogIcon.Info)
        {
            return GetDispatcher(owner).Invoke(() => DialogBox.Show(owner, caption, message, MessageBoxButton.OKCancel, icon));
        }

        public static void Loading(FrameworkElement owner, Action callback, string text = "请稍后...", bool lockedParentWindow = true)
        {
            GetDispatcher(owner).Invoke(() => WaitingBox.Loading(owner, callback, text, lockedParentWindow));
        }

        public static void Toast(FrameworkElement owner, string message, int duration = 500, bool lockedParentWindow = false)
        {
            // The default duration here is 500 ms, while ToastBox.Toast itself defaults to 2000
            // ms.
            GetDispatcher(owner).Invoke(() => ToastBox.Toast(owner, message, duration, lockedParentWindow));
        }

        /// <summary>
        /// Ignores owner and always returns the application's dispatcher, so every helper runs on
        /// the UI thread whatever element is passed. It needs Application.Current to exist.
        /// </summary>
        private static System.Windows.Threading.Dispatcher GetDispatcher(FrameworkElement owner)
        {
            return Application.Current.Dispatcher;
        }
    }
}
