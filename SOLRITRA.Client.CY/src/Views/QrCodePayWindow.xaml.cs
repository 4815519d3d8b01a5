/*
 * Shows a QR code for a unified order and waits for payment using two DispatcherTimers on the UI
 * thread. One ticks every second, counts viewModel.ExpiresIn down and closes with false when it
 * would drop below zero. The other polls GetUnifyOrderPayResult every 1.5 seconds and closes with
 * true on success. Both use the same Request built in the constructor. Every close path stops both
 * timers so no tick runs afterwards. A manual button performs a single result query.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils.Enums;
using System;
using System.Windows;
using System.Windows.Threading;

using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Request;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// 二维码支付
    /// </summary>
    public partial class QrCodePayWindow : Window
    {
        #region 定时器

        /// <summary>
        /// 倒计时的定时器
        /// </summary>
        private DispatcherTimer CountDownTimer = null;

        /// <summary>
        /// 支付状态定时器
        /// </summary>
        private DispatcherTimer PayStatusTimer = null;

        #endregion

        /// <summary>
        /// 订单支付服务
        /// </summary>
        private OrderManagerService orderManagerService = new OrderManagerService();

        /// <summary>
        /// 混合支付请求结果
        /// </summary>
        private UnifyOrderPayResultRequestDto Request = null;


        public QrCodePayWindow(QrCodePayViewModel viewModel)
        {
            InitializeComponent();

            this.DataContext = viewModel;
            // Built once and reused for every poll and for the manual check.
            this.Request = new UnifyOrderPayResultRequestDto
            {
                StoreId = Utils.Session.StoreId,
                Token = Utils.Session.Token,
                UnifyOrderId = viewModel.UnifyOrderId
            };

            #region 订单支付状态定时器 - 倒计时

            this.CountDownTimer = new DispatcherTimer();

            this.PayStatusTimer = new DispatcherTimer();

            this.CountDownTimer.Interval = new TimeSpan(0, 0, 1);

            // Trace: ExpiresIn 2 becomes 1, then 0, and the third tick finds -1 < 0 and expires
            // the order, about three seconds later.
            this.CountDownTimer.Tick += (s, e) =>
            {
                // 还剩X秒
                if (viewModel.ExpiresIn - 1 >= 0)
                {
                    viewModel.ExpiresIn = viewModel.ExpiresIn - 1;
                }
                // 订单已过期    
                else
                {
                    this.CountDownTimer.Stop();
                    this.PayStatusTimer.Stop();
                    viewModel.Status = "订单未支付";
                    Modules.DialogUtil.Toast(null, "订单未支付");
                    // Setting DialogResult false closes the window.
                    this.DialogResult = false;
                }
            };
            this.CountDownTimer.Start();

            #endregion

            #region 订单支付状态定时器 - 订单支付结果查询

            // 1.5-second polling interval.
            this.PayStatusTimer.Interval = new TimeSpan(0, 0, 0, 1, 500);

            this.PayStatusTimer.Tick += (s, e) =>
            {
                try
                {
                    // Exceptions from the query are swallowed, so a failed poll is simply retried
                    // on the next tick.
                    UnifyOrderPayResultResponseDto responseData = this.orderManagerService.GetUnifyOrderPayResult(Request);

                    // A non-success result keeps the window open and polling.
                    if (responseData.Status == true)
                    {
                        viewModel.Status = "订单支付完成";
                        this.PayStatusTimer.Stop();
                        this.CountDownTimer.Stop();
                        this.DialogResult = true;
                    }
                }
                catch (Exception)
                {

                }
            };
            this.PayStatusTimer.Start();

            #endregion

        }

        /// <summary>
        /// 关闭按钮单击事件
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Both timers are stopped so neither ticks against the closed dialog.
            if (this.CountDownTimer != null && this.CountDownTimer.IsEnabled) this.CountDownTimer.Stop();
            if (this.PayStatusTimer != null && this.PayStatusTimer.IsEnabled) this.PayStatusTimer.Stop();
            this.DialogResult = false;
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 扫码支付成功
        /// </summary>
        private void btnPaySuccess_Click(object sender, RoutedEventArgs e)
        {
            // A single on-demand query. Unlike the polling timer, it has no try/catch, so an
            // exception reaches the event handler. A non-success result shows the server message.
            UnifyOrderPayResultResponseDto response = orderManagerService.GetUnifyOrderPayResult(Request);
            if (response.Status)
            {
                this.CountDownTimer.Stop();
                this.PayStatusTimer.Stop();
                this.DialogResult = true;
            }
            else
            {
                SOLRITRA.Client.CY.Modules.DialogUtil.ShowTips(null, response.Message);
            }
        }
    }
}
