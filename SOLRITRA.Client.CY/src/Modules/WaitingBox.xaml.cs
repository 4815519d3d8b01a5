using System;
using System.Windows;
using System.Windows.Threading;
using Tools;

namespace SOLRITRA.Client.CY.Modules
{
    /// <summary>
    /// 等待窗口：在后台线程执行操作，完成后关闭；调用方一直等到操作结束
    /// </summary>
    public partial class WaitingBox : Window
    {
        private Action Callback;

        public WaitingBox(Action callback)
        {
            this.InitializeComponent();
            this.Callback = callback;
            this.Loaded += WaitingBox_Loaded;
        }

        private void WaitingBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The action runs on a pool thread; work on controls goes through the Dispatcher in
            // the callers. An exception is logged and ends the wait like a normal return.
            new Action(() =>
            {
                try { Callback(); }
                catch (Exception ex) { LogHelper.Error(ex); }
            }).BeginInvoke(ar => this.Dispatcher.Invoke(() => { this.Close(); }), null);
        }

        /// <summary>
        /// lockedParentWindow shows the box modally; otherwise the owner stays usable while the
        /// call still waits for the action.
        /// </summary>
        public static void Loading(FrameworkElement owner, Action callback, string text = "请稍后...", bool lockedParentWindow = true)
        {
            WaitingBox waitingBox = new WaitingBox(callback);
            waitingBox.txtMessage.Text = text;
            Window parent = owner == null ? null : Window.GetWindow(owner);
            if (parent != null && parent.IsLoaded)
                waitingBox.Owner = parent;
            waitingBox.WindowStartupLocation = waitingBox.Owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner;
            if (lockedParentWindow)
            {
                waitingBox.ShowDialog();
                return;
            }
            DispatcherFrame frame = new DispatcherFrame();
            waitingBox.Closed += (s, e) => frame.Continue = false;
            waitingBox.Show();
            Dispatcher.PushFrame(frame);
        }
    }
}
