/*
 * Partial code of the MainCartDish page: it loads dish pictures from the server through a local
 * disk cache, builds the preparation text shown for cart items, runs the page-number pager, finds
 * elements in the visual tree and tints menu buttons by staff permission. The pager keeps its
 * state in the RadioButtons of PageIndexPanel: each button's Content is a 1-based page number, and
 * the checked button's DataContext is read as the last page number. The previous, next and
 * direct-page handlers read that state, shift the labels and the MoreLeft/MoreRight markers when
 * needed, then pass a 0-based page index and ViewModel.TempInnerDishViewModels to GetCanvasDish.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System.Windows.Threading;
using SOLRITRA.Client.DtoModel;
using System.Net;
using System.IO;
using SOLRITRA.Client.DtoModel.ViewModel;
using System.Reflection;
using SOLRITRA.Client.DtoModel.Response;
using Tools;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;

namespace SOLRITRA.Client.CY.Pages
{
    /// <summary>
    /// MainCartDish.xaml 的交互逻辑
    /// </summary>
    public partial class MainCartDish : Page
    {
        #region 图片处理
        /// <summary>
        /// 获取服务器上图片
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        /// 
        private BitmapImage SetImageUrl(string path)
        {
            // An empty or null path skips both the network and the cache and yields the shared
            // notPic placeholder.
            if (path == null || path == "")
            {
                return notPic;
            }
            string SaaSImageUrl = Session.SaaSUrl + path;
            try
            {
                string FileName = System.IO.Path.GetFileName(SaaSImageUrl);
                //图片缓存
                string Path = System.IO.Path.Combine(System.Reflection.Assembly.GetEntryAssembly().Location.Substring(0, System.Reflection.Assembly.GetEntryAssembly().Location.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
                string FolderPath = System.IO.Path.Combine(Path, @"Cache/Images/Dishs");
                if (!Directory.Exists(FolderPath)) Directory.CreateDirectory(FolderPath);
                // The cache key is only the URL-decoded file name, so two server paths ending in
                // the same file name share one cached file.
                string FileSavePath = FolderPath + "/" + System.IO.Path.GetFileName(HttpHelper.UrlDecode(FileName));
                // A cached file is reused as is, so a changed image on the server under the same
                // name is not fetched again.
                if (!File.Exists(FileSavePath))
                {
                    WebClient web = new WebClient();
                    // The download is synchronous and blocks the calling thread until it finishes
                    // or throws.
                    web.DownloadFile(SaaSImageUrl, FileSavePath);
                    web.Dispose();
                }
                BitmapImage img = new BitmapImage();
                using (FileStream br = new FileStream(FileSavePath, FileMode.Open))
                {
                    img.BeginInit();
                    // OnLoad reads all pixels during EndInit, which lets the using block close the
                    // file right after; Freeze then makes the image read-only and usable from
                    // other threads.
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.StreamSource = br;
                    img.EndInit();
                    img.Freeze();
                }

                return img;
            }
            catch (Exception ex)
            {
                // Any failure, whether in folder creation, download or decoding, falls back to the
                // placeholder instead of throwing.
                return notPic;
            }
        }
        #endregion

        #region 获取特殊做法文本
        private string GetSpecialText(UserTempMenu dish)
        {
            string special = "";
            if (dish.ItemType == OrderItemType.Combo)
            {
                special = "";
                foreach (var item in dish.ComboMenu)
                {
                    // Each combo part gets its own line, e.g. ComboName "Rice", Number 2, Unit
                    // "bowl" gives "Rice×2bowl" plus a line break.
                    special = special + item.ComboName + "×" + item.Number + item.Unit + "\r\n";
                }
            }
            else if (dish.ItemType == OrderItemType.AdditionalItem)
            {
                // Add-on (AdditionalItem) items carry no special-preparation text.
                special = "";
            }
            else
            {
                special = "";
                // Preparation options come first, then flavors, each ended by "、" with " ￥price"
                // only when the price is above zero; make "Less salt" at 0 and flavor "Spicy" at 2
                // give "Less salt、Spicy ￥2、", keeping the trailing separator.
                foreach (var f in dish.SpecialMake)
                {
                    special = special + f.Name;
                    if (f.Price > 0)
                    {
                        special = special + " ￥" + f.Price + "、";
                    }
                    else
                    {
                        special = special + "、";
                    }
                }
                foreach (var t in dish.SpecialFlavor)
                {
                    special = special + t.Name;
                    if (t.Price > 0)
                    {
                        special = special + " ￥" + t.Price + "、";
                    }
                    else
                    {
                        special = special + "、";
                    }
                }
                return special;
            }

            return special;
        }
        #endregion

        #region 点击事件
        private void btnToUpPage_Click(object sender, RoutedEventArgs e)
        {
            ToUpeePage();
        }
        public void ToUpeePage()
        {
            // Focus goes back to the search box so typed input keeps reaching it after a pager
            // click.
            _parentWin.seach.TbxInput.Focus();
            //定位到RadioButton 针对客户端显示的Content
            int currentPageIndex = 0;
            int maxPageIndex = 0;
            int radioButtonCount = 0;
            foreach (var item in PageIndexPanel.Children)
            {
                radioButtonCount++; //一共有多少radioButton
                RadioButton rbtn = item as RadioButton;
                if (rbtn.IsChecked == true)
                {
                    currentPageIndex = Convert.ToInt32(rbtn.Content);
                    maxPageIndex = Convert.ToInt32(rbtn.DataContext);
                    break;
                }
            }
            radioButtonCount = PageIndexPanel.Children.Count;

            //筛选到底，点上一页
            if (radioButtonCount == 5 && currentPageIndex > 5)
            {
                foreach (var item in PageIndexPanel.Children)
                {
                    RadioButton rbtn = item as RadioButton;
                    rbtn.Content = Convert.ToInt32(rbtn.Content) - 1;
                }
            }
            if (currentPageIndex == 1)
            {
                DialogUtil.Toast(_parentWin, "没有上一页了!", 500, false);
                return;
            }
            // While the window starts at page 1, labels match positions, so the button left of
            // page n sits at index n-2.
            if (currentPageIndex <= 5 && currentPageIndex != 0)
            {
                (PageIndexPanel.Children[currentPageIndex - 2] as RadioButton).IsChecked = true;
            }
            // Going back from page 6 brings page 1 into view, so the left "more" marker is hidden.
            if (currentPageIndex == 6)
            {
                MoreLeft.Visibility = Visibility.Collapsed;
            }
            if (currentPageIndex > 5 && currentPageIndex <= maxPageIndex)
            {
                MoreRight.Visibility = Visibility.Visible;
            }
            // currentPageIndex - 2 is the 0-based index of the previous page, e.g. page 3 loads
            // index 1, which is page 2.
            GetCanvasDish(ViewModel.TempInnerDishViewModels, currentPageIndex - 2);
        }

        private void btnToDownPage_Click(object sender, RoutedEventArgs e)
        {
            ToDownPage();
        }
        public void ToDownPage()
        {
            _parentWin.seach.TbxInput.Focus();
            //定位到RadioButton
            int currentPageIndex = 0;
            int maxPageIndex = 0;
            int radioButtonCount = 0;
            foreach (var item in PageIndexPanel.Children)
            {
                // The loop breaks at the checked button, so this count ends as its 1-based
                // position, not the total.
                radioButtonCount++; //一共有多少radioButton                
                RadioButton rbtn = item as RadioButton;
                if (rbtn.IsChecked == true)
                {
                    currentPageIndex = Convert.ToInt32(rbtn.Content);
                    maxPageIndex = Convert.ToInt32(rbtn.DataContext);
                    break;
                }
            }
            //筛选到底，点击下一页
            if (radioButtonCount == 5 && currentPageIndex < maxPageIndex)
            {
                MoreLeft.Visibility = Visibility.Visible;
                foreach (var item in PageIndexPanel.Children)
                {
                    RadioButton rbtn = item as RadioButton;
                    rbtn.Content = Convert.ToInt32(rbtn.Content) + 1;
                }
            }

            // The label shift above only runs when current is below the last page, so returning
            // here leaves the labels untouched.
            if (currentPageIndex == maxPageIndex)
            {
                DialogUtil.Toast(_parentWin, "没有下一页了!", 500, false);
                return;
            }
            // Unless the checked button is the fifth, the next one sits right of it: its 1-based
            // position is the index of the next.
            if (radioButtonCount != 5)
            {
                (PageIndexPanel.Children[radioButtonCount] as RadioButton).IsChecked = true;
            }
            // Reaching the last page means nothing lies beyond the window, so the right marker is
            // hidden.
            if (currentPageIndex + 1 == maxPageIndex)
            {
                MoreRight.Visibility = Visibility.Collapsed;
            }
            // The current 1-based page number equals the 0-based index of the next page, e.g. page
            // 5 loads index 5, which is page 6.
            GetCanvasDish(ViewModel.TempInnerDishViewModels, currentPageIndex);
        }

        /// <summary>
        /// radiobutton点击事件: 切换页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNavigateToPage(object sender, RoutedEventArgs e)
        {
            _parentWin.seach.TbxInput.Focus();
            RadioButton rbtn = (RadioButton)sender;
            // Button labels are 1-based page numbers; subtracting one gives the index
            // GetCanvasDish expects.
            int pageIndex = Convert.ToInt32(rbtn.Content) - 1;
            GetCanvasDish(ViewModel.TempInnerDishViewModels, pageIndex);
        }
        #endregion


        #region 查找控件
        /// <summary>   
        /// 查找元素的下级元素   
        /// </summary>   
        /// <typeparam name="T">搜索的类型</typeparam>   
        /// <param name="obj">搜索开始的元素</param>   
        /// <returns></returns>   
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();
            int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
            // Walks the visual tree depth-first, adding each child before its descendants, so
            // results come in pre-order and the start element itself is never included.
            for (int i = 0; i <= childrenCount - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }

        /// <summary>   
        /// 查找元素的下级元素  
        /// </summary>   
        /// <typeparam name="T">搜索的类型</typeparam>   
        /// <param name="name">搜索的名称</param>   
        /// <param name="obj">搜索开始的元素</param>   
        /// <returns></returns>   
        public static T GetChildObjects<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            List<T> objs = GetChildObjects<T>(obj);
            if (objs != null)
            {
                foreach (T t in objs)
                {
                    // The list from the walk is never null, and the first match in pre-order wins
                    // when several elements share the name.
                    if (t != null && t != null && t.Name == name)
                    {
                        return t;
                    }
                }
            }
            // No match returns null, so callers must check before use.
            return (T)null;
        }

        /// <summary>   
        /// 查找元素的直系下级元素   
        /// </summary>   
        /// <typeparam name="T">搜索的类型</typeparam>   
        /// <param name="name">搜索的名称</param>   
        /// <param name="obj">搜索开始的元素</param>   
        /// <returns></returns>   
        public static T GetChildObject<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
            // Only direct visual children are checked, not deeper descendants; use the recursive
            // overload to search the whole subtree.
            for (int i = 0; i <= childrenCount - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T && (child as T).Name == name)
                {
                    return child as T;
                }
            }
            return default(T);
        }
        #endregion


        #region 加载员工权限
        private void LoadStaffPermissions()
        {
            // Only the foreground colour changes for granted permissions; without one the button
            // keeps its existing look and stays enabled.
            if (Session.ValidPermissions(StoreStaffPerValues.OrderQuery)) btnQuery.Foreground = new SolidColorBrush(Colors.White);
            if (Session.ValidPermissions(StoreStaffPerValues.QueryBusinessCollect)) btnBusinessSummary.Foreground = new SolidColorBrush(Colors.White);
            if (Session.ValidPermissions(StoreStaffPerValues.MemberManage)) btnMemberManage.Foreground = new SolidColorBrush(Colors.White);
        }
        #endregion
    }
}
