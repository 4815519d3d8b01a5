/*
 * Shows a message window: the constructor fills the title, message and button caption, and
 * clicking the button closes it. MainWindow shows it with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace AutoUpdater
{
    /// <summary>
    /// alterwindow.xaml 的交互逻辑
    /// </summary>
    public partial class AlterWindow : Window
    {
        public AlterWindow(string message, string title="提示信息", string buttonText = "确定") {
            InitializeComponent();
            this.Title = title;
            txtMessage.Text = message;
            btnOk.Content = buttonText;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
