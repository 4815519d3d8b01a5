// Stand-in for the third-party WPF QR code control that Views/QrCodePayWindow.xaml names through
// xmlns "http://www.xaml.sharpcode.cn/wpf/pres" (no registry serves it). It has only the member
// that XAML uses, DataString, and draws the code through QRCoder (Tools.QrCodeHelper).
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Tools;

[assembly: XmlnsDefinition("http://www.xaml.sharpcode.cn/wpf/pres", "QRCodeControl")]

namespace QRCodeControl
{
    /// <summary>
    /// 二维码控件：DataString 的二维码图片，按控件大小缩放
    /// </summary>
    public class QRCode : Image
    {
        public static readonly DependencyProperty DataStringProperty =
            DependencyProperty.Register("DataString", typeof(string), typeof(QRCode), new PropertyMetadata(null, OnDataStringChanged));

        public string DataString
        {
            get { return (string)GetValue(DataStringProperty); }
            set { SetValue(DataStringProperty, value); }
        }

        private static void OnDataStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QRCode control = (QRCode)d;
            string text = e.NewValue as string;
            if (string.IsNullOrEmpty(text))
            {
                control.Source = null;
                return;
            }
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = new MemoryStream(QrCodeHelper.QrCodeBuffer(text, 400, 400));
            bitmap.EndInit();
            control.Source = bitmap;
        }
    }
}
