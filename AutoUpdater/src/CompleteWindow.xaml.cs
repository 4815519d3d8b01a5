/*
 * Asks whether to start the updated app and reports the answer through DialogResult. Clicking
 * start gives true, and running the bound command gives false. ShowDialog hands that value back to
 * MainWindow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AutoUpdater
{
    /// <summary>
    /// completewindow.xaml 的交互逻辑
    /// </summary>
    public partial class CompleteWindow : Window
    {
        public CompleteWindow(string message= "更新完成，是否立即启动系统？") {
            InitializeComponent();
            txtMessage.Text = message;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
