/*
 * Helpers for the dish-ordering page cover several jobs: splitting the dish list into page
 * buttons, clearing and setting the count badges on dish tiles and categories, and loading dish
 * images through a disk cache. They also build a cart item's options text, switch back to the
 * table-selection frame, and force menu drop alignment. SetClearAngle clears the counts in the
 * view model and then rebinds the current menu's cart. SetAngleText updates badge TextBlocks
 * directly on the UI thread, so it can be called from worker threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using System.Windows.Controls.Primitives;
using System.Net;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Utils;
using Tools;
using System.IO;
using Point = System.Windows.Point;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Windows.Threading;
using System.Windows.Shell;
using System.Data;
using System.Windows.Media.Animation;
using System.Media;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// 主界面点菜页面-->右半区域
    /// </summary>
    public partial class MainCartDishDinner
    {
        public void SetPageCode(List<InnerDishViewModel> Lst, bool isRefreshRbtn = false)
        {
            var pageCount = 0;
            // Image mode fits 28 dishes on a page and list mode fits 35.
            var pageSize = this.ViewModel.IsImageModel == DefaultBoolean.True ? 28 : 35;
            // A null list leaves pageCount at 0, so no page buttons are added.
            if (Lst != null)
            {
                // This is ceiling division. In image mode 60 dishes give 60 % 28 = 4 > 0, so 60 /
                // 28 + 1 = 3 pages, while 56 dishes give exactly 2.
                if (Lst.Count()%pageSize > 0)
                {
                    pageCount = Lst.Count()/pageSize + 1;
                }
                else
                    pageCount = Lst.Count()/pageSize;
            }

            if (isRefreshRbtn)
            {
                PageIndexPanel.Children.Clear();
                for (int i = 0; i < pageCount; i++)
                {
                    // Each button shows its 1-based page number and carries the total page count
                    // as DataContext. All share the "PageDish" group, so checking one unchecks the
                    // rest.
                    var rb = new RadioButton
                    {
                        Content = i + 1,
                        DataContext = pageCount,
                        GroupName = "PageDish",
                        Style = FindResource("PageIndex") as Style
                    };
                    rb.Click += btnNavigateToPage;
                    if (i == 0)
                        rb.IsChecked = true;
                    PageIndexPanel.Children.Add(rb);
                    // No more than five buttons are created. When the fifth is added, MoreRight is
                    // shown and the loop stops, so 7 pages yield buttons 1 to 5 plus the more
                    // arrow.
                    if (i == 4)
                    {
                        MoreRight.Visibility = Visibility.Visible;
                        break;
                    }
                }
            }
        }

        private void SetClearAngle()
        {
            foreach (var item in ViewModel.InnerDishViewModels)
            {
                // The dish counts and every category and subcategory Summary are reset to 0, so
                // all the badge totals start from zero.
                item.HaveSomeNum = 0;
            }

            foreach (var cates in ViewModel.Categorys)
            {
                cates.Summary = 0;
                if (cates.HasSub)
                {
                    foreach (var item in cates.SubCategorys)
                    {
                        item.Summary = 0;
                    }
                }
            }


            // First() throws if no cart's Id equals MenuId, so a cart for the current menu must
            // already exist. The same UserTempMenus list is bound here and passed to
            // SetCollectionContent.
            this.lBox_CartDish.ItemsSource =
                ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId)
                    .First()
                    .UserTempMenus;


            SetCollectionContent(ViewModel.Carts.Where(x => x.Id == ViewModel.MenuId).First().UserTempMenus);
        }

        //设置角标数字
        private void SetAngleText(decimal num, string name = "", bool isClear = false)
        {
            // Invoke runs the body synchronously on the UI thread, so the caller waits until the
            // badges are updated.
            this.Dispatcher.Invoke(() =>
            {
                if (isClear)
                {
                    // In clear mode the name argument is ignored. Every TextBlock under
                    // Dish_WPanel with a non-empty Name gets num as text, and its parent Border is
                    // collapsed.
                    var dependencyObjects = controlsHelper.GetChildObjects<TextBlock>(Dish_WPanel);
                    if (dependencyObjects != null && dependencyObjects.Count > 0)
                    {
                        foreach (var tb in dependencyObjects)
                        {
                            if (tb != null&&tb!=null&& tb.Name != "")
                            {
                                tb.Text = num.ToString();
                                var parent = tb.Parent as Border;
                                parent.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
                else
                {
                    // Only the TextBlock found by name is updated. Its Border is shown only when
                    // num is positive, so setting 0 hides the badge.
                    var textBlock = controlsHelper.GetChildObjects<TextBlock>(name, Dish_WPanel);
                    if (textBlock != null)
                    {
                        textBlock.Text = num.ToString();
                        var parent = textBlock.Parent as Border;
                        if (num > 0)
                            parent.Visibility = Visibility.Visible;
                        else
                            parent.Visibility = Visibility.Collapsed;
                    }
                }
            });
        }

        static Uri noPicUri = new Uri("pack://application:,,,/Images/NoPic.jpg", UriKind.Absolute);

        public delegate void ThreadRefreshPage();

        private BitmapImage SetImageUrl(string path)
        {
            if (path == null ||path== "")
            {
                return notPic;
            }
            // The relative path is appended to Session.SaaSUrl. Its URL-decoded file name then
            // names the cache file.
            path = Session.SaaSUrl + path;
            try
            {
                var fImage = Path.GetFileName(path);
                // This is the folder of the entry executable: its full location cut before the
                // last directory separator. The cache lives in Cache/Images/Dishs under that
                // folder.
                var strEXEPath =
                    Assembly.GetEntryAssembly()
                        .Location.Substring(0,
                            Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar));
                var strCachDir = Path.Combine(strEXEPath + "", "Cache/Images/Dishs");
                if (!Directory.Exists(strCachDir))
                    Directory.CreateDirectory(strCachDir);

                var strDlImage = strCachDir + "/" + Path.GetFileName(HttpHelper.UrlDecode(fImage));
                // A file already in the cache is used as it is and not downloaded again, so two
                // URLs with the same file name share one cached image.
                if (!File.Exists(strDlImage))
                {
                    var wc = new WebClient();
                    wc.DownloadFile(path, strDlImage);
                    wc.Dispose();
                }
                BitmapImage bitmapImage = new BitmapImage();
                using (FileStream fileStream = new FileStream(strDlImage, FileMode.Open))
                {
                    bitmapImage.BeginInit();
                    // OnLoad reads the whole stream during EndInit, so the image stays valid after
                    // the using block closes the file. Freeze lets the image be used from threads
                    // other than the one that created it.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.StreamSource = fileStream;
                    bitmapImage.EndInit();
                    bitmapImage.Freeze();
                }
                return bitmapImage;
            }
            catch (Exception)
            {
                // Any failure, whether in the download, the folder creation or the decode, falls
                // back to the no-picture image instead of throwing.
                return notPic;
            }
        }

        /// <summary>
        /// Combo items list each part as name×count+unit, one per line. Regular items list cooking
        /// options followed by flavours, each ending with "、", with the price added when it is
        /// positive. Add-on (AdditionalItem) items get an empty string.
        /// </summary>
        private string GetSpecialText(UserTempMenu dish)
        {
            var str = "";
            if (dish.ItemType == OrderItemType.Combo)
            {
                str = "";
                foreach (var item in dish.ComboMenu)
                {
                    // For example, ComboName "Rice", Number 2 and Unit "bowl" give the line
                    // "Rice×2bowl".
                    str += item.ComboName + "×" + item.Number + item.Unit + "\r\n";
                }
            }
            else if (dish.ItemType != OrderItemType.AdditionalItem)
            {
                str = "";
                foreach (var item in dish.SpecialMake)
                {
                    str = str + item.Name;
                    // For example, a make option "Spicy" priced 3 adds "Spicy ￥3、", and a free one
                    // adds just "Spicy、".
                    if (item.Price > 0)
                        str += " ￥" + item.Price + "、";
                    else
                        str += "、";
                }
                foreach (var item in dish.SpecialFlavor)
                {
                    str = str + item.Name;
                    if (item.Price > 0)
                        str += " ￥" + item.Price + "、";
                    else
                        str += "、";
                }
                return str;
            }
            return str;
        }


        /// <summary>
        /// 返回到房台选择界面的方法
        /// </summary>
        public void ReturnTableHouse()
        {
            // The ordering frame is hidden by setting its width to zero, and the table frame gets
            // a fixed width of 1418.
            _parentWins.FrameMainCartDish.Width = 0;
            _parentWins.FrameTableShow.Width = 1418;
            // The first return creates the TableShowDinner page and hands it the parent window.
            // Later returns reuse that page and refresh it for the current table's code.
            if (_parentWins.FrameTableShow.Content == null)
            {
                TableShowDinner tableShow = new TableShowDinner();

                tableShow.ParentWindows = _parentWins;
                _parentWins.FrameTableShow.Content = tableShow;
            }
            else
            {
                TableShowDinner frameTableShow = _parentWins.FrameTableShow.Content as TableShowDinner;
                frameTableShow.RefreshTable(TableHouseInfo.TableCode);
            }
            _parentWins.seach.TitleMessage = "请输入房台名称/编码";
            // The order remark is cleared so it does not carry over to the next table.
            txtRemark.Text = "";
        }

        private static void SetAlignment()
        {
            // MenuDropAlignment is true when pop-up menus are right-aligned to their menu item.
            // Only then is the private static field _menuDropAlignment of SystemParameters
            // overwritten with false by reflection, so later menus use left alignment.
            bool isLeft = System.Windows.SystemParameters.MenuDropAlignment;
            if (isLeft
                )
            {
                Type sysParameters = typeof (System.Windows.SystemParameters);
                System.Reflection.FieldInfo fieldInfo = sysParameters.GetField("_menuDropAlignment",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                fieldInfo.SetValue(null, false);
            }
        }
    }
}
