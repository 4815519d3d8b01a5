/*
 * Adds an attached flag that, when true on a TextBox, checks every text change against a decimal
 * pattern and puts back the last accepted text if the new text does not match. The last accepted
 * text for each box is kept in one static dictionary shared by all boxes and seeded with an empty
 * string the first time the flag changes on that box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Helper
{
    internal class DecimalHelper
    {
        /// <summary>
        /// 保存上一个值
        /// </summary>
        private static Dictionary<TextBox, string> _lastValueDictionary = new Dictionary<TextBox, string>();
        /// <summary>
        /// 验证小数点后面最多两位
        /// </summary>
        private static string reg = @"^[1-9][0-9]{0,13}\.?[0-9]{0,2}$|^[0-9]?\.[0-9]{0,2}$|^$|^[0-9]$";
        #region 属性

        /// <summary>
        /// 文本框的小数验证
        /// </summary>
        public static readonly DependencyProperty IsDecimalProperty =
            DependencyProperty.RegisterAttached("IsDecimal",
            typeof(bool), typeof(TextBoxHelper),
            new PropertyMetadata(false, IsDecimalChanged));
        public static bool GetIsDecimal(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDecimalProperty);
        }

        public static void SetIsDecimal(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDecimalProperty, value);
        }

        private static void IsDecimalChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
        {
            TextBox TxtObj = d as TextBox;
            if (!_lastValueDictionary.Keys.Contains(TxtObj))
            {
                _lastValueDictionary.Add(TxtObj, string.Empty);
            }

            // Detaching before attaching means that setting true repeatedly still leaves a single
            // handler, and setting false leaves none.
            TxtObj.TextChanged -= DecimalCheck;
            if ((bool)e.NewValue)
            {
                TxtObj.TextChanged += DecimalCheck;
            }
        } 
        #endregion
        /// <summary>
        /// 只允许输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DecimalCheck(object sender, TextChangedEventArgs e)
        {
            TextBox txtContent = sender as TextBox;
            int iSelectionStart = txtContent.SelectionStart;
            // The pattern accepts empty text, a single digit, or a number with no leading zero, up
            // to fourteen integer digits and at most two decimals. For example, "12.34", "0.5" and
            // ".5" pass, while "12.345" and "012" fail.
            if (!(new Regex(reg)).IsMatch(txtContent.Text))
            {
                // Restoring the text raises TextChanged again. The restored value was accepted
                // earlier, or is empty, so that second pass takes the else branch.
                txtContent.Text = _lastValueDictionary[txtContent];
                // The caret goes one position left of where the rejected edit left it, so 4
                // becomes 3. It stays put when that would be negative.
                if (!(iSelectionStart - 1 < 0))
                    txtContent.SelectionStart = iSelectionStart - 1;
            }
            else
            {
                _lastValueDictionary[txtContent] = txtContent.Text;
            }
        }
        
    }
}
