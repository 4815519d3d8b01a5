/*
 * Asks for a member card's numeric pay password and checks it with the member service before
 * closing. The constructor passes the card number into the view model already set as DataContext.
 * The confirm button runs the check on a background task, and on success copies the password to
 * PayPassword before setting DialogResult true, so the caller can read it once ShowDialog returns.
 */
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Utils;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Modules
{
    /// <summary>
    /// SelectMemberValidPayPasswordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMemberValidPayPasswordWindow : Window
    {
        /// <summary>
        /// 支付完成的支付密码
        /// </summary>
        public string PayPassword { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cardNo">卡号</param>
        public SelectMemberValidPayPasswordWindow(string cardNo)
        {
            InitializeComponent();

            // The DataContext must be a SelectMemberValidPayPasswordViewModel, since the as-cast
            // result is used without a null check.
            ViewModel.SelectMemberValidPayPasswordViewModel vm = this.DataContext as ViewModel.SelectMemberValidPayPasswordViewModel;
            vm.CardNo = cardNo;
        }

        #region Command
        /// <summary>
        /// 关闭 - CommandBinding Executed执行方法
        /// </summary>
        private void CommandBinding_Close_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 清除密码框 - CommandBinding Executed执行方法
        /// </summary>
        private void CommandBinding_Delete_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.SelectMemberValidPayPasswordViewModel vm = this.DataContext as ViewModel.SelectMemberValidPayPasswordViewModel;
            vm.PayPassword = "";
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        private void btnValid_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.SelectMemberValidPayPasswordViewModel context = this.DataContext as ViewModel.SelectMemberValidPayPasswordViewModel;
            // The service call runs off the UI thread. Toasts, exception boxes and DialogResult go
            // back through Dispatcher.Invoke, while the button text and enabled flag are written
            // to the view model directly.
            Task task = new Task(() =>
            {
                try
                {
                    // The button stays disabled while a request runs, so a second check cannot
                    // start. The finally block re-enables it whatever the outcome.
                    context.ValidButtonEnabled = false;
                    context.ValidButtonText = "验证中...";

                    MemberService service = new MemberService();
                    DtoModel.Response.Members.MemberCheckPayPasswordResponseDto response = service.MemberCheckPayPassword(new MemberCheckPayPasswordRequestDto()
                    {
                        CardNo = context.CardNo,
                        PayPassword = context.PayPassword,
                        StoreId = Session.StoreId,
                        Token = Session.Token
                    });

                    // A rejected password only shows a half-second toast, so the window stays open
                    // for another try.
                    if (!response.Status)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            DialogUtil.Toast(null, response.Message, 500, false);
                        }));
                    }
                    else
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            // PayPassword is set before DialogResult because setting DialogResult
                            // closes the window and hands control back to the caller.
                            this.PayPassword = context.PayPassword;
                            this.DialogResult = true;
                        }));
                    }
                }
                catch (Exception ex)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        DialogUtil.ExceptionBox(null, ex, true);
                    }));
                }
                finally
                {
                    context.ValidButtonText = "确定";
                    context.ValidButtonEnabled = true;
                }
            });
            task.Start();
        }
        #endregion

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Only top-row digits, keypad digits and Enter pass through. Any other key, Backspace
            // included, is marked handled and never reaches the box. Example: Key.A lies outside
            // both digit ranges and is not Enter, so it is suppressed.
            if ((e.Key < Key.NumPad0 || e.Key > Key.NumPad9) && (e.Key < Key.D0 || e.Key > Key.D9) && e.Key != Key.Enter)
            {
                e.Handled = true;
            }
        }

    }
}
