/*
 * Builds and shows a modal message dialog whose caption, message, icon glyph and icon margin pass
 * straight through to named controls. Callers use the static Show. It configures a new instance,
 * positions it over the owner or centers it on screen, hides the cancel button for OK-only prompts
 * and blocks in ShowDialog. Each button handler only sets DialogResult, which closes the modal
 * window, so Show returns true for confirm and false for cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Modules
{
    /// <summary>
    /// 警告弹出窗口
    /// </summary>
    public partial class DialogBox : Window
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get { return this.txtCaption.Text; }
            set { this.txtCaption.Text = value; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Message
        {
            get { return this.txtMessage.Text; }
            set { this.txtMessage.Text = value; }
        }
        /// <summary>
        /// 消息图标外边距属性
        /// </summary>
        public Thickness MessageIconMargin
        {
            // With DialogIcon.None, Show sets this to zero, so no margin remains around the icon
            // element while it shows no glyph.
            get { return this.txtIcon.Margin; }
            set { this.txtIcon.Margin = value; }
        }
        /// <summary>
        /// 消息图标前景色属性
        /// </summary>
        public System.Windows.Media.Brush MessageIconForeground
        {
            get { return this.txtIcon.Foreground; }
            set { this.txtIcon.Foreground = value; }
        }
        /// <summary>
        /// 消息图标文本
        /// </summary>
        public string MessageIconText
        {
            get { return this.txtIcon.Text; }
            set { this.txtIcon.Text = value; }
        }
        /// <summary>
        /// “取消”按钮展示状态
        /// </summary>
        public Visibility ButtonCancelState
        {
            get { return this.btnCancel.Visibility; }
            set { this.btnCancel.Visibility = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DialogBox()
        {
            InitializeComponent();
            this.btnCancel.Click += new System.Windows.RoutedEventHandler(BtnCancel_Click);
            this.btnConfirm.Click += new System.Windows.RoutedEventHandler(BtnConfirm_Click);
        }

        #region Button Click Event

        /// <summary>
        /// “确定”按钮单击事件处理
        /// </summary>
        private void BtnConfirm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Setting DialogResult on a window opened with ShowDialog closes it, and this
                // value becomes the return value of Show.
                this.DialogResult = true;
            }));
        }

        /// <summary>
        /// “取消”按钮单击事件处理
        /// </summary>
        private void BtnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.DialogResult = false;
            }));
        }
        #endregion

        /// <summary>
        /// 可托动的窗口
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove moves the window with the mouse while the left button stays pressed, so the
            // user can reposition the dialog by dragging it.
            this.DragMove();
        }

        /// <summary>
        /// 展示警告窗口
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <param name="caption">标题</param>
        /// <param name="message">内容</param>
        /// <param name="button">显示按钮模式</param>
        /// <param name="icon">图标类型</param>
        public static bool Show(FrameworkElement owner, string caption, string message, System.Windows.MessageBoxButton button, DialogIcon icon = DialogIcon.None)
        {
            // Only an owner that is itself a Window is restored from minimized. A control inside a
            // minimized window does not match this check and is left as it is.
            if (owner is Window)
            {
                Window window = Window.GetWindow(owner);
                if (window.WindowState == WindowState.Minimized) window.WindowState = WindowState.Normal;
            }

            DialogBox dialogBox = new DialogBox();
            dialogBox.Caption = caption;
            dialogBox.Message = message;
            // Each icon case sets the glyph text and a brush parsed from a hex color string.
            // Warning and Error share the same glyph and differ only in color. None keeps the
            // default icon text and removes its margin.
            switch (icon)
            {
                case DialogIcon.None:
                    dialogBox.MessageIconMargin = new Thickness(0);
                    break;
                case DialogIcon.Warning:
                    dialogBox.MessageIconText = "\xE7CB";
                    dialogBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFBE00"));
                    break;
                case DialogIcon.Success:
                    dialogBox.MessageIconText = "\xE730";
                    dialogBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#09BB07"));
                    break;
                case DialogIcon.Info:
                    dialogBox.MessageIconText = "\xE74E";
                    dialogBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#10AEFF"));
                    break;
                case DialogIcon.Question:
                    dialogBox.MessageIconText = "\xE72A";
                    dialogBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#10AEFF"));
                    break;
                case DialogIcon.Error:
                    dialogBox.MessageIconText = "\xE7CB";
                    dialogBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F76260"));
                    break;
                case DialogIcon.Waiting:
                    dialogBox.MessageIconText = "\xE72C";
                    dialogBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#10AEFF"));
                    break;
            }

            // With an owner, the dialog is owned by the owner's window and centered over the owner
            // element in screen coordinates, using its own Width and Height. Example: an 800 by
            // 600 owner at screen (100, 50) and a 400 by 200 dialog give Left 100 + (800 - 400) /
            // 2 = 300 and Top 50 + (600 - 200) / 2 = 250.
            if (owner != null)
            {
                Window window = Window.GetWindow(owner);
                dialogBox.Owner = window;
                Point point = owner.PointToScreen(new Point());
                dialogBox.Left = point.X + (owner.ActualWidth - dialogBox.Width) / 2;
                dialogBox.Top = point.Y + (owner.ActualHeight - dialogBox.Height) / 2;
            }
            else
            {
                dialogBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // OK hides the cancel button with Hidden, which keeps its layout space. OKCancel and
            // every other MessageBoxButton value leave both buttons visible.
            switch (button)
            {
                case MessageBoxButton.OK:
                    dialogBox.ButtonCancelState = Visibility.Hidden;
                    break;
                case MessageBoxButton.OKCancel:
                    break;
            }

            // ShowDialog blocks until the window closes. Closing it without either button, such as
            // with Alt+F4, gives false.
            return dialogBox.ShowDialog().Value;
        }
    }
}
