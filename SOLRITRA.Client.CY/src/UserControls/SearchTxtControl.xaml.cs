/*
 * A search box built like RoundedTxtControl: an outer TextBox, TbxInput, with an inner
 * Uc_TbxContent whose edits are copied to TbxInput and TextContent without validation. Pressing
 * Return routes the text to one of four page properties, chosen by which frame the parent
 * MainWindows shows and by BusinessModel. The owner must therefore assign ParentWindows and those
 * pages first. The soft keyboard button is re-raised as BtnKeyboardClicked for the owner to
 * handle. The static helpers walk the WPF visual tree to find child elements by type and name, and
 * the focus handler uses them to reach the inner box.
 */
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.CY.Views.Member;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using SOLRITRA.Client.CY.Helper;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// SearchTxtControl.xaml 的交互逻辑
    /// </summary>
    public partial class SearchTxtControl
    {
        /// <summary>
        /// search arg 
        /// </summary>
        public class SearchEventArgs : EventArgs
        {
            /// <summary>
            /// SearchText 
            /// </summary>
            public string SearchText { get; set; }
        }
        #region 属性

        //标题信息
        public static readonly DependencyProperty TitleMessageProperty = DependencyProperty.Register("TitleMessage", typeof(string), typeof(SearchTxtControl), new PropertyMetadata("-----", TitleMessageChange));
        //搜索文本
        public static readonly DependencyProperty TextContentProperty = DependencyProperty.Register("TextContent", typeof(string), typeof(SearchTxtControl), new PropertyMetadata("", TextContentChange));

        #region 绑定属性
        public MainWindows ParentWindows
        {
            get
            {
                return _parentWins;
            }
            set
            {
                _parentWins = value;
            }
        }
        private MainWindows _parentWins;

        public MemberManageWindow ParentmemberWindows
        {
            get
            {
                return _parentMemberWins;
            }
            set
            {
                _parentMemberWins = value;
            }
        }
        private MemberManageWindow _parentMemberWins;

        /// <summary>
        /// 当前显示的页面（由MainWindows和各页面设置）
        /// </summary>
        public Pages.TableShow TableShow { get; set; }
        public Pages.TableShowDinner TableShowDinner { get; set; }
        public Pages.MainCartDish MainCartDish { get; set; }
        public Pages.MainCartDishDinner MainCartDishDinner { get; set; }
        public SOLRITRA.Utils.Enums.BusinessModel BusinessModel { get; set; }
        #endregion

        public string TitleMessage
        {
            get { return (string)GetValue(TitleMessageProperty); }
            set { SetValue(TitleMessageProperty, value); }
        }
        /// <summary>
        /// 改变属性的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void TitleMessageChange(object sender, DependencyPropertyChangedEventArgs args)
        {
            var uc = (SearchTxtControl)sender;
            // The title goes to TbxInput's DataContext, leaving its Text for the search string.
            System.Windows.Controls.TextBox tbx_txt = uc.FindName("TbxInput") as System.Windows.Controls.TextBox;
            tbx_txt.DataContext = (string)args.NewValue;
        }

        public string TextContent
        {
            get { return (string)GetValue(TextContentProperty); }
            set { SetValue(TextContentProperty, value); }
        }
        /// <summary>
        /// 改变属性的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void TextContentChange(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Runs on every TextContent change, including the copy made in
            // Uc_TbxContent_TextChanged; the default here is an empty string, not null.
            var uc = (SearchTxtControl)sender;
            System.Windows.Controls.TextBox tbx_txt = uc.FindName("TbxInput") as System.Windows.Controls.TextBox;
            tbx_txt.Text = (string)args.NewValue;
        }
        #endregion

        #region 搜索事件
        /// <summary>
        /// 搜索事件
        /// </summary>
        public event EventHandler<SearchEventArgs> OnSearch;
        #endregion

        #region 方法
        /// <summary>
        /// 构造
        /// </summary>
        public SearchTxtControl()
        {
            InitializeComponent();
        }

        #region 搜索按钮点击事件 : BtnSearch_OnClick
        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSearch_OnClick(object sender, RoutedEventArgs e)
        {
            string tbxInput = TbxInput.Text;
            TbxInput.Text = "";
        }
        #endregion



        #region 文本框按键事件 :TbxInput_OnKeyDown
        /// <summary>
        /// 文本框按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbxInput_OnKeyDown(object sender, KeyEventArgs e)
        {
            string tbxInput = TbxInput.Text;

            // On Return the main window's box searches the page it shows: the floor (tables) or
            // the cart page (dishes). The other boxes have no ParentWindows and do nothing here.
            if (e.Key == Key.Return && _parentWins != null)
            {
                // A nonzero width on the table frame is taken to mean the floor page is on screen;
                // otherwise the cart page is searched.
                if (_parentWins.FrameTableShow.Width > 0)
                {
                    // The page property for the branch taken must already be set, since it is
                    // called without a null check; e.g. a Dinner model on the floor view calls
                    // TableShowDinner.Action.
                    if (BusinessModel == SOLRITRA.Utils.Enums.BusinessModel.Dinner)
                        TableShowDinner.Action(tbxInput);
                    else
                        TableShow.Action(tbxInput);
                }
                else if (BusinessModel == SOLRITRA.Utils.Enums.BusinessModel.Dinner)
                    MainCartDishDinner.SerachInput(tbxInput);
                else
                    MainCartDish.SerachInput(tbxInput);
            }
        }
        #endregion

        #region 软键盘点击 : btnKeyboard_Click

        public delegate void BtnKeyboardHandle(object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised with a new, empty RoutedEventArgs rather than the click's own arguments, so
        /// handlers learn only that the soft keyboard was asked for and which element sent it.
        /// </summary>
        public event BtnKeyboardHandle BtnKeyboardClicked;
        /// <summary>
        /// 软键盘点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            if (BtnKeyboardClicked != null)
                BtnKeyboardClicked(sender, new RoutedEventArgs());
            // Marks the click handled so it does not bubble on to ancestors of this control.
            e.Handled = true;
        }
        #endregion


        #region 获取所有子物件
        /// <summary>  
        /// 获取所有子物件
        /// </summary>  
        /// <typeparam name="T">Type of the child object</typeparam>  
        /// <param name="obj">DependencyObject</param>  
        /// <returns>T</returns>  
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;

            List<T> childList = new List<T>();

            // Depth-first walk: each child is added if it is a T, then its own subtree is
            // searched, so the list is in pre-order and includes matches nested inside matches.
            // obj itself is never included, and an element with no children gives an empty list.
            // Example: children A (a T with a T child B) and C (a T) yield [A, B, C].
            int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
            for (int i = 0; i < childrenCount; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                //是T类型 
                if (child is T)
                {
                    childList.Add((T)child);
                }

                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }

        /// <summary>  
        /// 获取指定名称的子物件  
        /// </summary>  
        /// <typeparam name="T"></typeparam>  
        /// <param name="name"></param>  
        /// <param name="obj"></param>  
        /// <returns></returns>  
        public static T GetChildObjects<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            // Returns the first element in that pre-order list whose Name equals name, or null if
            // none; the whole subtree is collected before the search, even when the match is near
            // the top.
            List<T> childList = GetChildObjects<T>(obj);

            foreach (T item in childList)
            {
                if (item != null && item is FrameworkElement)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>  
        /// 获取指定名称的子物件  
        /// </summary>  
        /// <typeparam name="T"></typeparam>  
        /// <param name="name"></param>  
        /// <param name="obj">Parent object</param>  
        /// <returns></returns>  
        public static T GetChildObject<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            // Unlike the overload above, only the direct children of obj are checked, so an
            // element nested deeper gives null.
            int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
            DependencyObject child = null;
            for (int i = 0; i < childrenCount; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                {
                    if ((child as T).Name == name)
                        return child as T;
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// 文本框获取焦点时，将焦点转给内部文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbxInput_GotFocus(object sender, RoutedEventArgs e)
        {
            // Uses the recursive lookup because Uc_TbxContent sits inside TbxInput's visual tree;
            // Focus is called without a null check, so the template must be applied and contain
            // that name.
            System.Windows.Controls.TextBox tbx_txt = GetChildObjects<System.Windows.Controls.TextBox>("Uc_TbxContent", TbxInput);
            tbx_txt.Focus();
        }

        /// <summary>
        /// 同步文本内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Uc_TbxContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            System.Windows.Controls.TextBox tbx_txt = sender as System.Windows.Controls.TextBox;
            
            // Both the outer box and TextContent take the inner text; setting TextContent then
            // writes the same text to TbxInput again through TextContentChange.
            TbxInput.Text = tbx_txt.Text;
            TextContent = tbx_txt.Text;
        }
        #endregion
    }
}
