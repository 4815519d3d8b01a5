/*
 * Wraps an outer TextBox, TbxInput, whose template holds an inner TextBox named Uc_TbxContent
 * where the typing happens. Edits in the inner box pass through Uc_TbxContent_TextChanged. When
 * IsCheckTextContent is set, that handler rejects anything that is not a plain non-negative number
 * by sending a Backspace keystroke. Accepted text is copied into TextContent and back onto
 * TbxInput. Setting TextContent from outside writes through to TbxInput, TitleMessage is handed to
 * TbxInput as its DataContext, and both focus and the Backspace button are forwarded to the inner
 * box.
 */
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Views;
using SOLRITRA.Client.CY.Views.Member;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// RoundedTxtControl.xaml 的交互逻辑
    /// </summary>
    public partial class RoundedTxtControl : UserControl
    {
        #region 属性
        //标题信息
        public static readonly DependencyProperty TitleMessageProperty = DependencyProperty.Register("TitleMessage", typeof(string), typeof(RoundedTxtControl), new PropertyMetadata("-----", TitleMessageChange));
        //文本内容
        public static readonly DependencyProperty TextContentProperty = DependencyProperty.Register("TextContent", typeof(string), typeof(RoundedTxtControl), new PropertyMetadata(null, TextContentChange));
        //是否检查文本内容
        public static readonly DependencyProperty IsCheckTextContentProperty = DependencyProperty.Register("IsCheckTextContent", typeof(bool), typeof(RoundedTxtControl), new PropertyMetadata(false, IsCheckTextContentChange));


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
            // The title is stored as TbxInput's DataContext, not its Text, so it stays apart from
            // the typed text.
            var uc = (RoundedTxtControl)sender;
            TextBox tbx_txt = uc.FindName("TbxInput") as TextBox;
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
            var uc = (RoundedTxtControl)sender;
            TextBox tbx_txt = uc.FindName("TbxInput") as TextBox;
            // Runs whenever TextContent changes, including the assignment in
            // Uc_TbxContent_TextChanged, so outside bindings and typing both end up in TbxInput.
            tbx_txt.Text = (string)args.NewValue;
        }


        /// <summary>
        /// Read on every edit by Uc_TbxContent_TextChanged; its change callback does nothing, so
        /// switching it on does not re-check text already entered.
        /// </summary>
        public bool IsCheckTextContent
        {
            get { return (bool)GetValue(IsCheckTextContentProperty); }
            set { SetValue(IsCheckTextContentProperty, value); }
        }
        /// <summary>
        /// 改变属性的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void IsCheckTextContentChange(object sender, DependencyPropertyChangedEventArgs args)
        {
        }
        #endregion
        #region 方法
        /// <summary>
        /// 构造
        /// </summary>
        public RoundedTxtControl()
        {
            InitializeComponent();
        }
        ControlsHelper helper = new ControlsHelper();
        /// <summary>
        /// 文本框获取焦点时，将焦点转给内部文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TbxInput_GotFocus(object sender, RoutedEventArgs e)
        {
            // The caret is put after the last character so further typing, or the Backspace
            // button, works from the end.
            TextBox tbx_txt= helper.GetChildObjects<TextBox>("Uc_TbxContent", TbxInput);
            tbx_txt.Focus();
            tbx_txt.SelectionStart = tbx_txt.Text.Length;
        }

        /// <summary>
        /// 插入Backspace
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBackspace_Click(object sender, RoutedEventArgs e)
        {
            // The inner box must hold focus first, because SendWait delivers the keystroke to
            // whichever control is focused; the resulting edit then goes through
            // Uc_TbxContent_TextChanged like a typed key.
            TextBox tbx_txt = helper.GetChildObjects<TextBox>("Uc_TbxContent", TbxInput);
            tbx_txt.Focus();
            System.Windows.Forms.SendKeys.SendWait("{BACKSPACE}");
        }
        /// <summary>
        /// 判断的文本有效性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Uc_TbxContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbx_txt = sender as TextBox;
            if (IsCheckTextContent == true)
            {
                // First test: a decimal with one dot and no leading zero, e.g. "12.", "12.5",
                // "0.05"; "0." and "0.0" fail here because a 0 before the dot needs a nonzero
                // digit after it.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^(?:[1-9]\d*\.\d*|0\.\d*[1-9]\d*)$");
                if (regex.IsMatch(tbx_txt.Text.Trim()) == false)
                {
                    // Second test: a whole number without leading zeros, e.g. "0" or "120".
                    regex = new System.Text.RegularExpressions.Regex(@"^(?:[1-9]\d*|0)$");
                    if (regex.IsMatch(tbx_txt.Text.Trim()) == false)
                    {
                        // Partial input still passes if it has at most one dot and only digits
                        // otherwise, so "0.", "007" and empty text are kept. Example: typing a dot
                        // into "1.2" gives "1.2.", strTemp is "12", two characters were dots, so
                        // it is rejected.
                        string strTemp = tbx_txt.Text.Trim().Replace(".", "");
                        if (tbx_txt.Text.Trim().Length - strTemp.Length > 1 || !System.Text.RegularExpressions.Regex.IsMatch(strTemp, @"^\d*$")) //已经存在小数点,继续输入小数点运行报错
                        {
                            // Deletes the character before the caret, normally the one just typed,
                            // and returns without updating TextContent; the deletion raises
                            // TextChanged again and the shorter text is checked anew.
                            System.Windows.Forms.SendKeys.SendWait("{BACKSPACE}");
                            return;
                        }
                    }
                }
                else //已经存在小数点,继续输入小数点运行报错
                {
                    // Dots are counted as the length lost when they are stripped.
                    string strTemp = tbx_txt.Text.Trim().Replace(".", "");
                    if (tbx_txt.Text.Trim().Length - strTemp.Length > 1)
                    {
                        System.Windows.Forms.SendKeys.SendWait("{BACKSPACE}");
                        return;
                    }
                }
            }
            // Empty text is stored as null rather than an empty string.
            TextContent = (tbx_txt.Text == "") ? null : tbx_txt.Text;
            TbxInput.Text = TextContent;
            // Keeps the caret at the end after the writes above.
            tbx_txt.SelectionStart = tbx_txt.Text.Length;
        }
        #endregion
    }
}
