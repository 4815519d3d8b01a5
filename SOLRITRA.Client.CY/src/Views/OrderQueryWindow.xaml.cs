using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Tools;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// 订单查询：账单列表（营业模式、关键字），选中账单的明细、日志、付款，重打结账单，快速退款
    /// </summary>
    public partial class OrderQueryWindow : Window
    {
        /// <summary>
        /// 正餐桌台页（正餐模式且桌台页显示时由主窗口传入）
        /// </summary>
        public TableShowDinner TableShowDinner { get; set; }

        private OrderHistoryService orderService = new OrderHistoryService();

        public OrderQueryWindow()
        {
            InitializeComponent();
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Query();
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            Query();
        }

        /// <summary>
        /// 查询账单概要
        /// </summary>
        private void Query()
        {
            OrderQueryViewModel vm = this.DataContext as OrderQueryViewModel;
            StoreBillSummaryRequestDto request = new StoreBillSummaryRequestDto
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                BusinessModel = vm.CurrentBusinessModel,
                SearchKeyword = vm.SearchText
            };
            // The request is built before Loading, so it holds the mode and keyword as they were
            // when the query started.
            DialogUtil.Loading(this, () =>
            {
                StoreBillSummaryResponseDto response = orderService.BillSummary(request);
                // On failure the previous dates and summary table stay on screen.
                if (!response.Status)
                {
                    DialogUtil.Toast(this, response.Message);
                    return;
                }
                vm.DateStart = response.DateStart;
                vm.DateEnd = response.DateEnd;
                vm.BillSummaryTable = response.BillSummaryTable;
                // These three do not notify by themselves.
                vm.OnPropertyChanged("DateStart");
                vm.OnPropertyChanged("DateEnd");
                vm.OnPropertyChanged("BillSummaryTable");
            }, "请稍后...");
        }

        private void grdBills_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = grdBills.SelectedItem as DataRowView;
            if (row != null)
            {
                // Each new selection reloads the detail panes. A cleared selection leaves the last
                // bill's details showing.
                LoadDetail(row["BillNo"].ToString());
            }
        }

        /// <summary>
        /// 账单明细、日志、付款
        /// </summary>
        private void LoadDetail(string billNo)
        {
            OrderQueryViewModel vm = this.DataContext as OrderQueryViewModel;
            DialogUtil.Loading(this, () =>
            {
                var result = orderService.BillDetail(new StoreBillDetailRequestDto() { StoreId = Session.StoreId, Token = Session.Token, BillNo = billNo });
                if (!result.Status)
                {
                    DialogUtil.ShowError(this, result.Message);
                }
                vm.BillInfoTable = result.BillInfoTable;
                vm.BillLogs = result.BillLogs;
                vm.AccountDetails = result.AccountDetails;
                vm.BillDetails = result.BillDetails;
            }, "请稍后...");
        }

        /// <summary>
        /// The bill chosen in the list, or null with a toast when none is.
        /// </summary>
        private string SelectedBillNo()
        {
            DataRowView row = grdBills.SelectedItem as DataRowView;
            if (row == null)
            {
                DialogUtil.Toast(this, "请先选择账单");
                return null;
            }
            return row["BillNo"].ToString();
        }

        /// <summary>
        /// 重打结账单
        /// </summary>
        private void btnReprint_Click(object sender, RoutedEventArgs e)
        {
            string billNo = SelectedBillNo();
            if (billNo == null) return;
            try
            {
                // The confirm sits inside the try, so an exception from the print request is only
                // logged and no message is shown.
                if (DialogUtil.Confirm(this, "是否重打结账单"))
                {
                    StoreReprintCheckoutTicketResponseDto response = new PrintingService().ReprintCheckoutTicket(new StoreReprintCheckoutTicketRequestDto
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        BillNo = billNo,
                        StaffCode = Session.StaffCode
                    });
                    DialogUtil.Toast(this, response.Status ? "重打成功" : response.Message, 1200);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("重打结账单", ex);
            }
        }

        /// <summary>
        /// 快速退款：默认退回全部可退的菜和全部实付，按原付款方式分摊
        /// </summary>
        private void btnRefund_Click(object sender, RoutedEventArgs e)
        {
            string billNo = SelectedBillNo();
            OrderQueryViewModel vm = this.DataContext as OrderQueryViewModel;
            // Refund needs a selected bill and its loaded details. Without them the click does
            // nothing beyond the toast from SelectedBillNo.
            if (billNo == null || vm.BillDetails == null || vm.AccountDetails == null) return;

            // Lines with nothing left to retreat are dropped before the window opens.
            var details = vm.BillDetails.Where(x => x.CanRetreatNumber > 0).ToList();
            details.ForEach(x => x.HasRetreatNumber = x.CanRetreatNumber);
            // Refund lines stand on the bill as negative payments under the same account.
            var methods = vm.AccountDetails.GroupBy(x => x.AccountId)
                .Select(g => new FastRefundMethod { PayTags = g.Key, PayName = g.First().PayName, TotalFee = g.Sum(x => x.TotalFee) })
                .Where(x => x.TotalFee > 0).ToList();
            // Each method defaults to refunding its whole net amount. For example, 100 paid and
            // -30 already refunded on one account gives 70. Accounts that net to zero or below
            // were left out above.
            methods.ForEach(x => x.RefundFee = x.TotalFee);
            // paid is the sum of those net amounts. It is used both as the actual paid amount and
            // as the full refund total.
            decimal paid = methods.Sum(x => x.TotalFee);

            FastRefundWindow win = new FastRefundWindow(new FastRefundViewModel
            {
                BillNo = billNo,
                ActualPayAmount = paid,
                RefundTotalFee = paid,
                BillDetails = details,
                AccountDetails = new ObservableCollection<FastRefundMethod>(methods)
            });
            // Only a true dialog result reloads the summary and this bill's details.
            if (win.ShowDialog(this).Value)
            {
                Query();
                LoadDetail(billNo);
            }
        }
    }
}
