/*
 * Dialog that collects a table card number. The store parameter AutoDinnerCardNo decides whether
 * the auto-number checkbox is offered; ticking it clears and disables the text box. The on-screen
 * keypad sends the key codes from each button's Tag to the focused text box. Confirm copies the
 * checkbox state into IsAutoDinnerCardNo and, for manual entry, accepts only a non-negative
 * integer.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Client.CY.Modules;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// InputDinnerCardNoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InputDinnerCardNoWindow : Window
    {
        /// <summary>
        /// 牌号，为空时的含义取决于IsAutoDinnerCardNo
        /// </summary>
        public string DinnerCardNo { get; private set; }

        /// <summary>
        /// 是否使用自动牌号
        /// 如果DinnerCardNo为空且IsAutoDinnerCardNo为真，表示使用自动牌号，自动牌号总为正
        /// 如果DinnerCardNo为空且IsAutoDinnerCardNo为假，表示使用负数牌号
        /// 如果DinnerCardNo不为空，直接使用DinnerCardNo做牌号
        /// 
        /// </summary>
        public bool IsAutoDinnerCardNo { get; private set; }

        public InputDinnerCardNoWindow(string cardNo = "")
        {
            InitializeComponent();

            txtDinnerCardNo.Focus();

            // The setting is read for the current store.
            bool autoDinnerCardNo = new SysParamService().GetValue<bool>(Session.StoreId, "AutoDinnerCardNo");

            if (autoDinnerCardNo)
            {
                chkAutoDinnerCardNo.Visibility = Visibility.Visible;
                // The box is ticked only when no preset number was passed. For example, cardNo
                // "12" leaves it unticked with "12" in the text box.
                chkAutoDinnerCardNo.IsChecked = string.IsNullOrEmpty(cardNo);
            }
            else
            {
                chkAutoDinnerCardNo.Visibility = Visibility.Collapsed;
                chkAutoDinnerCardNo.IsChecked = false;

                // This margin replaces the space the collapsed checkbox would have taken.
                txtDinnerCardNo.Margin = new Thickness(0, 0, 0, 10);
            }


            txtDinnerCardNo.Text = cardNo;
        }

        private void CommandBinding_Executed_Colse(object sender, ExecutedRoutedEventArgs e)
        {
            // 退出窗口
            this.DialogResult = false;
        }

        private void CommandBinding_Executed_Delete(object sender, ExecutedRoutedEventArgs e)
        {
            //删除按钮
            KeyboardUtil.PressKeyOne((int)System.Windows.Forms.Keys.Back);
        }

        private void Button_PressKey(object sender, RoutedEventArgs e)
        {
            // The keypad is refused while auto numbering is ticked.
            if (chkAutoDinnerCardNo.IsChecked.Value)
            {
                DialogUtil.Toast(this, "要手动牌号请先取消勾选框");
                return;
            }

            var btnKey = sender as Button;

            if (btnKey.Tag == null || string.IsNullOrEmpty(btnKey.Tag.ToString()))
                return;

            // The text box is focused first so the simulated key presses land in it.
            txtDinnerCardNo.Focus();

            // The Tag holds comma-separated key codes, which are pressed in order. An item that
            // does not parse leaves keyValue at 0, and that 0 is still sent.
            var keys = btnKey.Tag.ToString().Split(',');

            foreach (var item in keys)
            {
                 int keyValue ;
                    int.TryParse(item, out keyValue);
                     KeyboardUtil.PressKeyOne(keyValue);
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            if (chkAutoDinnerCardNo.IsChecked.Value)
                return;
            
            txtDinnerCardNo.Text = "";
        }



        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            int v = 0;

            IsAutoDinnerCardNo = chkAutoDinnerCardNo.IsChecked.Value;

            // For example, "007" gives v=7 and DinnerCardNo "7". "-3" or "abc" shows a toast and
            // leaves the window open.
            if (!IsAutoDinnerCardNo && (!int.TryParse(txtDinnerCardNo.Text, out v) ||  v < 0))
            { 
                DialogUtil.Toast(this, "牌号必须是不小于0的数字");

                return;
            }
            if (!IsAutoDinnerCardNo)
            {
                DinnerCardNo = v.ToString();
            }
            else
            {
                // A null value together with IsAutoDinnerCardNo true means an automatic number.
                DinnerCardNo = null;
            }



            this.DialogResult = true;
        }

        private void chkAutoDinnerCardNo_Checked(object sender, RoutedEventArgs e)
        {
            txtDinnerCardNo.Text = "";
            txtDinnerCardNo.IsEnabled = false;
        }

        private void chkAutoDinnerCardNo_Unchecked(object sender, RoutedEventArgs e)
        {
            txtDinnerCardNo.IsEnabled = true;
        }
    }
}
