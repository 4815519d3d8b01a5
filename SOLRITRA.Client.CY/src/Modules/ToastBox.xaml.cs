/*
 * Shows a short message in a window that closes itself after a given number of milliseconds. The
 * constructor wraps a sleep of that length in a callback, Loaded starts the callback
 * asynchronously, and its completion closes the window through the dispatcher. Toast centres the
 * box over the owner only when the owner's window is loaded. It shows the box modally only when
 * that window is loaded and lockedParentWindow is true.
 */
using System;
using System.Threading;
using System.Windows;

namespace SOLRITRA.Client.CY.Modules
{
    /// <summary>
    /// ToastBox.xaml 的交互逻辑
    /// </summary>
    public partial class ToastBox : Window
    {
        private Action Callback;

        public ToastBox(int duration)
        {
            this.InitializeComponent();
            this.Callback = () =>
            {
                Thread.Sleep(duration);
            };
            this.Loaded += ToastBox_Loaded;
        }

        private void ToastBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Timing starts at Loaded, not at construction. The sleep runs off the UI thread, so
            // the window stays responsive while it waits.
            Callback.BeginInvoke(OnComplate, null);
        }

        private void OnComplate(IAsyncResult ar)
        {
            // This runs on the callback's thread, so Close has to go through the dispatcher.
            this.Dispatcher.Invoke(() => { this.Close(); });
        }

        public string Message
        {
            get { return this.txtMessage.Text; }
            set { this.txtMessage.Text = value; }
        }

        public static void Toast(FrameworkElement owner, string message, int duration = 2000, bool lockedParentWindow = false)
        {
            ToastBox toastBox = new ToastBox(duration);
            toastBox.Message = message;
            Window parent =null;
            if (owner != null)
            {
                parent = Window.GetWindow(owner);
                if (parent != null && parent.IsLoaded)
                {
                    toastBox.Owner = parent;
                    var p = owner.PointToScreen(new Point());
                    toastBox.Left = p.X + (owner.ActualWidth - toastBox.Width) / 2;
                    toastBox.Top = p.Y + (owner.ActualHeight - toastBox.Height) / 2;
                }
                else
                {
                    toastBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
                
            }
            else
            {
                toastBox.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // If owner is null, a lockedParentWindow of true still gives a non-modal Show.
            if (parent != null && parent.IsLoaded && lockedParentWindow)
            {
                toastBox.ShowDialog();
            }
            else
            {
                toastBox.Show();
            }
        }
    }
}
