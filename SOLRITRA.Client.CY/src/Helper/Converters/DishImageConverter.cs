/*
 * Turns a dish image path into a BitmapImage for a multi-binding whose second value is the
 * MainInnerViewModel. The path is appended to Session.SaaSUrl, downloaded once into a Dishs cache
 * folder beside the executable, and then loaded from disk. Failures fall back to the placeholder
 * image path, and image mode off yields null.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;
using System;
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
    public class DishImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || string.IsNullOrEmpty(values.ToString()))
            {
                return "/Images/NoPic.jpg";
            }
            else
            {
                try
                {
                    if (values[1] != null)
                    {
                        var model = values[1] as MainInnerViewModel;
                        // With image mode off, null means no image at all, unlike the placeholder
                        // returned for a missing path.
                        if (model.IsImageModel == DefaultBoolean.False) return null;
                        if (values[0] == null || values[0].ToString() == "") return "/Images/NoPic.jpg";
                    }
                  
                    string fileUrl = Session.SaaSUrl + values[0].ToString();
                    var fileName = Path.GetFileName(fileUrl);

                    string exeFile = Assembly.GetEntryAssembly().Location;
                    string exeDir = exeFile.Substring(0, exeFile.LastIndexOf(Path.DirectorySeparatorChar));
                    var cachedirectory = Path.Combine(exeDir, "Cache/Images/Dishs");

                    if (!Directory.Exists(cachedirectory))
                        Directory.CreateDirectory(cachedirectory);

                    // Only the last path segment names the cache file, so two URLs ending in the
                    // same file name share one cached copy.
                    string cachefile = cachedirectory + "/" + Path.GetFileName(HttpHelper.UrlDecode(fileName));

                    // A cached file is reused without asking the server again.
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
                        // OnLoad reads the whole stream during EndInit, so the using block can
                        // close the file; Freeze lets the image cross threads.
                        im.CacheOption = BitmapCacheOption.OnLoad;
                        im.StreamSource = fs;
                        im.EndInit();
                        im.Freeze();
                        return im;
                    }
                }
                catch (Exception ex)
                {
                    // Any download, file or decode error lands here, and so does a second value
                    // that is not a MainInnerViewModel.
                    return "/Images/NoPic.jpg";
                }
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
