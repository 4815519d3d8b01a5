/*
 * Takes a scanned auth code and submits a barcode payment, either for fast order settlement or for
 * member recharge, depending on the view model's Scene. Pressing Return in the code box disables
 * it and calls Pay. Pay runs the service request on a Task and reports progress through the view
 * model's Status. On success it sets DialogResult true through the Dispatcher. The finally block
 * re-enables Receive and Close, and Receive clears the box for another scan. Close is refused
 * while the task is still running.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.Service;
using System;
using System.Windows;
using System.Windows.Input;
using System.Threading.Tasks;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// MicroPayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MicroPayWindow : Window
    {
        /// <summary>
        /// Holds the running payment so Close can tell whether a request is in flight. It is null
        /// before the first attempt.
        /// </summary>
        Task taskPay = null;

        public MicroPayWindow()
        {
            InitializeComponent();
        }

        public MicroPayWindow(MicroPayViewModel viewModel)
        {
            InitializeComponent();

            this.DataContext = viewModel;
            // The title combines the pay name with the scene. Any scene other than the two known
            // ones shows the error wording.
            this.Title = string.Format("刷卡支付 - {0} - {1}", viewModel.PayName, viewModel.Scene == "FAST_SETTLEMENT" ? "订单结算" : viewModel.Scene == "MEMBER_RECHARGE" ? "会员充值" : "场景错误");
            txtAuthCode.IsEnabled = true;
            // Receive stays disabled until a payment attempt finishes.
            btnReceive.IsEnabled = false;
            txtAuthCode.Focus();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing is refused while a payment request has not completed.
            if (taskPay != null && !taskPay.IsCompleted)
            {
                DialogUtil.Toast(null, "正在支付中...");
                return;
            }

            this.DialogResult = false;
        }

        private void btnReceive_Click(object sender, RoutedEventArgs e)
        {
            // Acts only after an attempt has disabled the box, resetting it for a fresh scan.
            if (!txtAuthCode.IsEnabled)
            {
                txtAuthCode.IsEnabled = true;
                txtAuthCode.Text = "";
                txtAuthCode.Focus();

                btnReceive.IsEnabled = false;
                var context = this.DataContext as MicroPayViewModel;
                context.Status = "请使用扫码枪扫描用户条形码/二维码";
            }
        }

        private void txtAuthCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                // Blank input is ignored, and the box stays enabled.
                if (txtAuthCode.Text == null ||
                    txtAuthCode.Text.Trim() == "")
                {
                    return;
                }

                // The box is disabled so further scanner input is not taken while paying.
                txtAuthCode.IsEnabled = false;

                Pay();
            }
        }

        private void Pay()
        {
            var context = this.DataContext as MicroPayViewModel;
            context.Status = "正在支付，请稍后...";

            // 读卡号
            string authCode = txtAuthCode.Text;

            // Close stays disabled until the task's finally block re-enables it.
            btnClose.IsEnabled = false;

            // The body runs off the UI thread, so closing the dialog and changing buttons go
            // through Dispatcher.Invoke. The task starts only at taskPay.Start.
            taskPay = new Task(() =>
            {
                try
                {
                    if (context.Scene == "FAST_SETTLEMENT")
                    {
                        // 闪结支付
                        OrderManagerService orderManagerService = new OrderManagerService();

                        FastUnifyOrderMicroPayRequestDto requestDto = new FastUnifyOrderMicroPayRequestDto
                        {
                            StoreId = Session.StoreId,
                            Token = Session.Token,
                            UnifyOrderId = context.UnifyOrderId,
                            AuthCode = authCode
                        };

                        var resposeData = orderManagerService.FastUnifyOrderMicroPay(requestDto);
                        // A null response is reported as a network problem. The early return still
                        // runs the finally block.
                        if (resposeData == null)
                        { 
                            context.Status = "网络异常，请检查后重试";
                            return;
                        }


                        // Only Status true closes the dialog. Otherwise the server's Message is
                        // shown and the cashier can retry through Receive.
                        if (resposeData.Status == true)
                        {
                            context.Status = "支付成功";

                            this.Dispatcher.Invoke(() =>
                            {
                                this.DialogResult = true;
                            });
                        }
                        else
                        {
                            context.Status = "支付失败";
                            DialogUtil.ShowTips(null, resposeData.Message);
                        }
                    }
                    else if (context.Scene == "MEMBER_RECHARGE")
                    {
                        // 会员充值支付
                        MemberService memberService = new MemberService();

                        MemberRechargeMicroPayRequestDto requestDto = new MemberRechargeMicroPayRequestDto
                        {
                            StoreId = Session.StoreId,
                            Token = Session.Token,
                            UnifyOrderId = context.UnifyOrderId,
                            AuthCode = authCode
                        };

                        var resposeData = memberService.MemberRechargeMicroPay(requestDto);
                        if (resposeData == null)
                        {
                            context.Status = "网络异常，请检查后重试";
                            return;
                        }


                        if (resposeData.Status == true)
                        {
                            context.Status = "支付成功";

                            this.Dispatcher.Invoke(() =>
                            {
                                this.DialogResult = true;
                            });
                        }
                        else
                        {
                            context.Status = "支付失败";
                            DialogUtil.ShowTips(null, resposeData.Message);
                        }
                    }
                    else
                    {
                        // An unknown scene sends no request and only reports the error.
                        context.Status = "支付场景错误";
                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown by the request ends the attempt as failed and is shown
                    // in an exception box.
                    context.Status = "支付失败";
                    DialogUtil.ExceptionBox(null, ex, true);
                }
                finally
                {
                    // The buttons are restored after every outcome, including failure and
                    // exceptions.
                    this.Dispatcher.Invoke(() =>
                    {
                        btnReceive.IsEnabled = true;
                        btnClose.IsEnabled = true;
                    });
                }
            });

            taskPay.Start();
        }
    }
}
