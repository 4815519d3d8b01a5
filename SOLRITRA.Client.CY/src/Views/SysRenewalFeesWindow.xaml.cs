/*
 * Displays the given URL as a 500 by 500 QR code image in a window that the close button
 * dismisses; a null or empty URL leaves the image blank.
 */
using SOLRITRA.Client.CY.Modules.Util;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Tools;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// SysRenewalFeesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SysRenewalFeesWindow : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SysRenewalFeesWindow(string url)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(url))
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = new MemoryStream(QrCodeHelper.QrCodeBuffer(url, 500, 500));
                bitmap.EndInit();
                // Freezing makes the finished bitmap read-only so WPF can share it across threads.
                bitmap.Freeze();
                imgQrCode.Source = bitmap;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
