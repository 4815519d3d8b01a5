/*
 * Follows the same download-and-cache path as the multi-value dish image converter, but for a
 * single bound path and without the image-mode check. A non-empty path is fetched from
 * Session.SaaSUrl into the executable's Dishs cache folder once, then loaded as a frozen
 * BitmapImage.
 */
using SOLRITRA.Utils;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Tools;

namespace SOLRITRA.Client.CY.Helper.Converters
{
    /// <summary>
    /// 菜品图片
    /// </summary>
    public class DishImagesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or empty path gives the placeholder path string rather than an image.
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return "/Images/NoPic.jpg";
            }
            else
            {
                try
                {
                    string fileUrl = Session.SaaSUrl + value.ToString();
                    var fileName = Path.GetFileName(fileUrl);

                    string exeFile = Assembly.GetEntryAssembly().Location;
                    // Directory of the entry executable, found by cutting its full path at the
                    // last separator.
                    string exeDir = exeFile.Substring(0, exeFile.LastIndexOf(Path.DirectorySeparatorChar));
                    var cachedirectory = Path.Combine(exeDir, "Cache/Images/Dishs");

                    if (!Directory.Exists(cachedirectory))
                        Directory.CreateDirectory(cachedirectory);

                    // Both dish image converters build this same cache path, so they share cached
                    // files.
                    string cachefile = cachedirectory + "/" + Path.GetFileName(HttpHelper.UrlDecode(fileName));

                    if (!File.Exists(cachefile))
                    {
                        WebClient client = new WebClient();
                        client.DownloadFile(fileUrl, cachefile);
                        client.Dispose();
                    }

                    using (FileStream fs = new FileStream(cachefile, FileMode.Open))
                    {
                        BitmapImage im = new BitmapImage();
                        im.BeginInit();
                        im.CacheOption = BitmapCacheOption.OnLoad;
                        im.StreamSource = fs;
                        im.EndInit();
                        im.Freeze();
                        return im;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in download, file access or image decoding shows the placeholder
                    // instead.
                    return "/Images/NoPic.jpg";
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
