/*
 * Shows the store's business summary for the chosen BusinessModel and can send it to the printer.
 * On load, a single request built from Session and BusinessModel fills the business date and the
 * summary list. The print button asks for confirmation first, then sends a print request with the
 * same model plus the staff code. Results are shown as toasts over the parent window, and
 * exceptions from either path are only logged.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using Tools;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// BusinessSummaryWindow
    /// </summary>
    public partial class BusinessSummaryWindow : Window
    {
        private MainWindows _parentWins;

        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        /// <summary>
        /// Used only by LoadBusinessSummary; printing creates its own PrintingService per click.
        /// </summary>
        private StoreManagerService server = new StoreManagerService();
        /// <summary>
        /// Both the summary and the print request send this value as it stands when they are built,
        /// so the opener assigns it before the window loads.
        /// </summary>
        public BusinessModel? BusinessModel = null;

        /// <summary>
        /// Loads the summary once shown, after the opener has set ParentWindows and BusinessModel.
        /// </summary>
        public BusinessSummaryWindow()
        {
            InitializeComponent();
            Loaded += (s, e) => LoadBusinessSummary();
        }

        private void LoadBusinessSummary()
        {
            DialogUtil.Loading(_parentWins, () =>
            {
                // Invoke runs the body on this window's dispatcher thread, which the TextBlock and
                // ListBox assignments below require.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(() =>
                {
                    try
                    {
                        StoreBusinessSummaryRequestDto request = new StoreBusinessSummaryRequestDto
                        {
                            BusinessModel = BusinessModel,
                            StoreId = Session.StoreId,
                            Token = Session.Token
                        };
                        StoreBusinessSummaryResponseDto response = server.BusinessSummary(request);
                        // When Status is false nothing is bound, so the date and list keep
                        // whatever they showed before and only the server message is toasted.
                        if (response.Status)
                        {
                            BusinessDate.Text = response.BusinessDate;
                            ListBox_BusinessSummary.ItemsSource = response.Summary;
                        }
                        else
                        {
                            DialogUtil.Toast(_parentWins, response.Message, 500, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are only logged, so the user sees no message and the list
                        // stays unchanged.
                        LogHelper.Error("查询营业汇总", ex);
                    }
                }));
            }, "请稍后...", true);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The parent is activated first so that focus returns to it when this window closes.
            _parentWins.Activate();
            Close();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintingService printingService = new PrintingService();
            try
            {
                // Nothing is sent unless the user confirms, but the parent is reactivated either
                // way.
                if (DialogUtil.Confirm(this, "是否打印营业汇总数据", "确认", DialogIcon.Question))
                {
                    StorePrintBusinessSummaryRequestDto request = new StorePrintBusinessSummaryRequestDto
                    {
                        BusinessModel = BusinessModel,
                        StaffCode = Session.StaffCode,
                        StoreId = Session.StoreId,
                        Token = Session.Token
                    };
                    StorePrintBusinessSummaryResponseDto response = printingService.PrintBusinessSummary(request);
                    if (response.Status)
                    {
                        DialogUtil.Toast(_parentWins, "打印成功", 500, false);
                    }
                    else
                    {
                        // Failure passes 1200 rather than 500 as the third argument, alongside the
                        // server's message.
                        DialogUtil.Toast(_parentWins, response.Message, 1200, false);
                    }
                }
                _parentWins.Activate();
            }
            catch (Exception ex)
            {
                // An exception skips the parent reactivation above and is only logged.
                LogHelper.Error("打印营业汇总", ex);
            }
        }
    }
}
