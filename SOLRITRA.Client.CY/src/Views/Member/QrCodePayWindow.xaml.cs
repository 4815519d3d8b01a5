/*
 * Shows the QR code for a member recharge order and waits until the payment is finished or runs
 * out of time. The constructor starts two DispatcherTimers. One counts viewModel.ExpiresIn down
 * once a second and ends the dialog with false when time runs out. The other asks
 * GetMemberRechargeResult every 1.5 seconds and ends the dialog with true on success. Each of
 * these outcomes, and closing the window, stops both timers. Every exit sets DialogResult, so the
 * window must be opened with ShowDialog.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using System;
using System.Windows;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// QrCodePayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class QrCodePayWindow : Window
    {
        public string OrderNo { get; set; }

        System.Windows.Threading.DispatcherTimer CountDownTimer = null;
        System.Windows.Threading.DispatcherTimer PayStatusTimer = null;

        MemberService memberManagerService = new MemberService();

        /// <summary>
        /// Built once in the constructor and reused for every poll and for the manual check.
        /// </summary>
        MemberRechargeResultRequestDto Request = null;

        public QrCodePayWindow(QrCodePayViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            Request = new MemberRechargeResultRequestDto()
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                OrderNo = viewModel.UnifyOrderId
            };

            CountDownTimer = new System.Windows.Threading.DispatcherTimer();
            PayStatusTimer = new System.Windows.Threading.DispatcherTimer();

            //倒计时
            CountDownTimer.Interval = new TimeSpan(0, 0, 1);
            CountDownTimer.Tick += (s, e) =>
            {
                // With ExpiresIn at 2, the ticks take it to 1 and then to 0. The third tick finds
                // 0 - 1 < 0 and ends the order as unpaid, so the timeout comes about ExpiresIn + 1
                // seconds after the start.
                if (viewModel.ExpiresIn - 1 >= 0)
                {
                    viewModel.ExpiresIn--;
                }
                else
                {
                    CountDownTimer.Stop();
                    PayStatusTimer.Stop();

                    viewModel.Status = "订单未支付";
                    DialogUtil.Toast(null, "订单未支付");
                    this.DialogResult = false;
                }
            };
            CountDownTimer.Start();

            //支付状态轮询
            PayStatusTimer.Interval = new TimeSpan(0, 0, 0, 1, 500);
            PayStatusTimer.Tick += (s, e) =>
            {
                // A failed poll is ignored, and the timer simply tries again on its next tick.
                try
                {
                    var result = memberManagerService.GetMemberRechargeResult(Request);
                    if (result.Status)
                    {
                        viewModel.Status = "订单支付完成";
                        PayStatusTimer.Stop();
                        CountDownTimer.Stop();
                        this.DialogResult = true;
                    }
                }
                catch (Exception)
                {
                }
            };
            PayStatusTimer.Start();

            // Stop polling and the countdown however the window is closed.
            this.Closed += (s, e) =>
            {
                CountDownTimer.Stop();
                PayStatusTimer.Stop();
            };
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (CountDownTimer != null && CountDownTimer.IsEnabled) CountDownTimer.Stop();

            if (PayStatusTimer != null && PayStatusTimer.IsEnabled) PayStatusTimer.Stop();

            this.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// If paid, DialogResult closes the window, which stops the timers; a false result shows the
        /// server's message.
        /// </summary>
        private void btnPaySuccess_Click(object sender, RoutedEventArgs e)
        {
            // This check runs at once on the UI thread. Unlike the timed poll, it has no try/catch
            // around the service call.
            var result = memberManagerService.GetMemberRechargeResult(Request);
            if (result.Status)
            {
                this.DialogResult = true;
            }
            else
            {
                DialogUtil.ShowTips(null, result.Message);
            }
        }
    }
}
