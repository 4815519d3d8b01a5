/*
 * Shows the signed-in staff member's business figures in two tabs: a summary list and a paged bill
 * list. The user can page through bills, print the summary and open a bill's details. Every reload
 * goes through DataBind, which reads the tab, page and business model from the view model in
 * DataContext and the session, sends one query and writes the dates, lists and total back onto
 * that view model. Tab changes, business-model changes and the paging buttons each end in
 * DataBind. Printing sends a separate request and reports through the window assigned to
 * ParentWindows.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Windows;
using Tools;
using System.Data;
using System.Windows.Controls;
using System.Linq;
using SOLRITRA.Client.CY.Helper;

namespace SOLRITRA.Client.CY.Views
{
	/// <summary>
	/// StaffBusinessSummaryWindow.xaml 的交互逻辑
	/// </summary>
	public partial class StaffBusinessSummaryWindow : Window
    {
        /// <summary>
        /// Owner window for the print result toasts; it is reactivated after every print attempt.
        /// It is set through ParentWindows.
        /// </summary>
        private MainWindows _parentWins;
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        /// <summary>
        /// Not read here; the queries and the print request both send the view model's
        /// CurrentBusinessModel.
        /// </summary>
        public BusinessModel? BusinessModel=null;
        public StaffBusinessSummaryWindow()
        {
            InitializeComponent();
            // The view model comes from the XAML DataContext. The staff code is copied onto it
            // once here, while the queries and print request read Session.StaffCode directly.
            StaffBusinessSummaryViewModel vm = this.DataContext as StaffBusinessSummaryViewModel;
            vm.StaffCode = Session.StaffCode;
        }

        private void CommandBinding_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors, so only events raised by a
            // TabControl itself reload data.
            if (e.Source is TabControl)
            {
                // Entering the bill tab (index 1) restarts paging at page 1; returning to the
                // summary tab keeps the current page index.
                if ((e.Source as TabControl).SelectedIndex == 1)
                {
                    StaffBusinessSummaryViewModel vm = this.DataContext as StaffBusinessSummaryViewModel;
                    vm.PageIndex = 1;
                }
                // Every tab switch reloads, and DataBind asks only for the list that belongs to
                // the newly selected tab.
                DataBind();
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void DataBind()
        {
            // Builds the query from the current tab and page; the summary tab asks for Summary,
            // the bill tab for Bills.
            OrderHistoryService service = new OrderHistoryService();
            StaffBusinessSummaryViewModel vm = this.DataContext as StaffBusinessSummaryViewModel;
            StoreBillSummaryByStaffRequestDto request = new StoreBillSummaryByStaffRequestDto()
            {
                StoreId = Session.StoreId,
                Token = Session.Token,
                BusinessModel=vm.CurrentBusinessModel,
                PageSize = vm.PageSize,
                PageIndex = vm.PageIndex,
                StaffCode=Session.StaffCode,
               StaffQueryType=StaffQueryType.Summary
            };
            // The ComboBox can raise SelectionChanged during InitializeComponent, before
            // tabSummary is assigned; it stays at the Summary default then.
            if (this.tabSummary != null)
            {
                request.StaffQueryType = this.tabSummary.SelectedIndex == 0 ? StaffQueryType.Summary : StaffQueryType.Bills;
            }
            // The query and the view-model updates run inside TaskHelper.Execute. A failed status
            // only shows the message, so the previous lists and dates stay on screen.
            TaskHelper.Execute(() =>
            {
                StoreBillSummaryByStaffResponseDto response = service.BillSummaryByStaff(request);
                if(!response.Status)
                {
                    DialogUtil.Toast(null, response.Message);
                    return;
                }
                vm.BusinessDate = response.BusinessDate;
                vm.DateStart = response.DateStart;
                vm.DateEnd = response.DateEnd;
                // A null query type fills both lists; Summary refreshes only Summarys and Bills
                // only Bills.
                if (!request.StaffQueryType.HasValue || request.StaffQueryType.Value == StaffQueryType.Summary)
                {
                    vm.Summarys = response.Summary;
                }
                if (!request.StaffQueryType.HasValue || request.StaffQueryType.Value == StaffQueryType.Bills)
                {
                    vm.Bills = response.Bills;
                }
                // TotalNumber is replaced on every successful query, whichever list was requested.
                vm.TotalNumber = response.TotalNumber;
            });
        }

        private void CmbBusinessModel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops it from bubbling further, so an enclosing
            // SelectionChanged handler does not react to the same change.
            e.Handled = true;
            // The page index is kept, so the new business model is queried at the current page.
            DataBind();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            StaffBusinessSummaryViewModel vm = this.DataContext as StaffBusinessSummaryViewModel;
            // TotalPager is the last page number. With 3 pages, being on page 3 stops here, while
            // page 2 moves on to 3.
            if (vm.PageIndex >= vm.TotalPager)
            {
                DialogUtil.Toast(this, "当前已经是最后一页了");
                return;
            }
            vm.PageIndex++;
            DataBind();
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            StaffBusinessSummaryViewModel vm = this.DataContext as StaffBusinessSummaryViewModel;
            // Page numbers start at 1, so page 1 cannot go back.
            if (vm.PageIndex <= 1)
            {
                DialogUtil.Toast(this, "当前已经是第一页了");
                return;
            }
            vm.PageIndex--;
            DataBind();
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            PrintingService service = new PrintingService();
            try
            {
                // Nothing is sent unless the user confirms, but the parent window is activated
                // either way.
                if (DialogUtil.Confirm(this, "是否打印营业汇总数据"))
                {
                    // The request carries the view model's current business model, with the
                    // session staff code as both printing staff and subject staff.
                    StorePrintBusinessSummaryResponseDto response = service.PrintBusinessSummary(new StorePrintBusinessSummaryRequestDto()
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        BusinessModel = (this.DataContext as StaffBusinessSummaryViewModel).CurrentBusinessModel,
                        PrintByStaffCode = Session.StaffCode,
                        StaffCode =Session.StaffCode
                    });
                    if (response.Status)
                    {
                        DialogUtil.Toast(this._parentWins, "打印成功");
                    }
                    else
                    {
                        DialogUtil.Toast(this._parentWins, response.Message, 1200);
                    }
                }
                _parentWins.Activate();//激活父窗口，否则无法显示提示消息
            }
            catch (Exception ex)
            {
                // Exceptions from the request, the toasts or activating the parent are only
                // logged; the user sees no message.
                LogHelper.Error("打印营业汇总", ex);
            }
        }

        private void btnDetail_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Only a DataRowView selection counts, so with no selected row nothing opens. The
            // row's BillNo column is passed to the detail window, which is shown modally over this
            // one.
            DataRowView rowView=(this.grdBills.SelectedItem as DataRowView);
            if (rowView != null)
            {
                BillDetailWindow win = new BillDetailWindow(rowView["BillNo"].ToString());
                win.ShowDialog(this);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }

}
