/*
 * Polls the QR-code payment result for one bill every 1.5 seconds, using the bill number, table
 * code and pay id from the view model. Each successful reply updates the view model's Status with
 * the state description. The dialog closes with true once the state is "Complete". The close
 * button stops polling and returns false.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// QrCodePayCheckWindow
    /// </summary>
    public partial class QrCodePayCheckWindow : Window
    {
        private DispatcherTimer PayStatusTimer = null;
        private OrderManagerService orderManagerService = new OrderManagerService();
        /// <summary>
        /// Built once in the constructor and sent unchanged on every tick.
        /// </summary>
        private QrCodePayResultRequestDto Request = null;

        public QrCodePayCheckWindow(QrCodePayCheckViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            Request = new QrCodePayResultRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                BillNo = viewModel.BillNo,
                TableCode = viewModel.TableCode,
                PayId = viewModel.PayId
            };
            PayStatusTimer = new DispatcherTimer();
            // TimeSpan(days, hours, minutes, seconds, milliseconds), so 0,0,0,1,500 means 1.5
            // seconds.
            PayStatusTimer.Interval = new TimeSpan(0, 0, 0, 1, 500);
            PayStatusTimer.Tick += (s, e) =>
            {
                // Failed replies and exceptions are both ignored, and polling continues on the
                // next tick.
                try
                {
                    QrCodePayResultResponseDto result = orderManagerService.GetQrCodePayResult(Request);
                    if (result.Status)
                    {
                        viewModel.Status = result.PayStateDesc;
                        // Any state other than the exact string "Complete" keeps the timer
                        // running.
                        if (result.PayState == "Complete")
                        {
                            // The timer is stopped before DialogResult is set so that no later
                            // tick sets it again.
                            PayStatusTimer.Stop();
                            DialogResult = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            };
            PayStatusTimer.Start();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Stopping here means no tick can set DialogResult after the user has cancelled.
            if (PayStatusTimer != null && PayStatusTimer.IsEnabled)
                PayStatusTimer.Stop();
            DialogResult = false;
        }
    }
}
