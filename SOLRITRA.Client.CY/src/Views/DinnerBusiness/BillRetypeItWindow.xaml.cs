/*
 * A dialog for reprinting one bill's tickets. The constructor fetches the bill's print departments
 * and delivery departments from the order service and shows the first page of departments. The
 * selected tab decides the reprint type, which list is paged and checked, and which permission
 * enables Confirm. Both lists share the PageIndex and Count labels and a page size of nine.
 * Confirm gathers the checked department keys into one reprint request, and a successful response
 * sets DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// BillRetypeItWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BillRetypeItWindow : Window
    {
        /// <summary>
        /// Owner window passed to every toast this dialog shows.
        /// </summary>
        private MainWindows _parentWins;
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        ControlsHelper controlsHelper = new ControlsHelper();
        TableService service = new TableService();
        OrderManagerService orderService = new OrderManagerService();
        ControlsHelper helper = new ControlsHelper();

        /// <summary>
        /// Items per page for both department lists; it is also the divisor for the page count, so
        /// 20 departments give 3 pages.
        /// </summary>
        int PageSize = 9;

        /// <summary>
        /// Replaced by the service's list in GetRePrintDepartment; its keys fill the request's
        /// Departments when the first tab is used.
        /// </summary>
        public List<KeyValueOptionDto<string, string>> Departments = new List<KeyValueOptionDto<string, string>>();

        /// <summary>
        /// Delivery-department options, loaded with Departments but bound to their list box only
        /// when the second tab is selected.
        /// </summary>
        public List<KeyValueOptionDtoExt<string, string, string>> DevDepartments = new List<KeyValueOptionDtoExt<string, string, string>>();

        private TableHouseInfo TableHouseInfo { get; set; }

        /// <summary>
        /// tableInfo must be non-null because BillNo is read at once; departments load
        /// synchronously before the window is shown.
        /// </summary>
        public BillRetypeItWindow(TableHouseInfo tableInfo)
        {
            InitializeComponent();
            TableHouseInfo = tableInfo;

            txtTitleMessage.Text = "订单号:" + TableHouseInfo.BillNo;
            GetRePrintDepartment();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            List<string> printDepartments = new List<string>();
            List<string> devPrintDepartments = new List<string>();
            RePrintTypeDto RePrintType;

            // Tab 0 reprints department tickets, tab 1 delivery tickets, and any other tab a small
            // ticket with no department list.
            if (tabSelectTab.SelectedIndex == 0)
            {
                RePrintType = RePrintTypeDto.PosTicket;
                // With "all" checked, every loaded department key is sent, including those on
                // pages not currently shown.
                if (allCheck.IsChecked.Value)
                {
                    foreach (KeyValueOptionDto<string, string> department in Departments)
                    {
                        printDepartments.Add(department.Key);
                    }
                }
                else
                {
                    // Otherwise only the checkboxes generated for the page now shown are read, and
                    // each checkbox's DataContext supplies the key.
                    List<CheckBox> CheckBoxs = helper.GetChildObjects<CheckBox>(lBox_Departments);
                    foreach (CheckBox ck in CheckBoxs)
                    {
                        KeyValueOptionDto<string, string> KeyDto = ck.DataContext as KeyValueOptionDto<string, string>;
                        if (ck.IsChecked.Value)
                            printDepartments.Add(KeyDto.Key);
                    }
                }

                // An empty selection stops here with a toast, and no request is sent.
                if (printDepartments.Count == 0)
                {
                    DialogUtil.Toast(_parentWins, "请至少选择一个打印部门", 500);
                    return;
                }
            }
            else if (tabSelectTab.SelectedIndex == 1)
            {
                RePrintType = RePrintTypeDto.DeliverTicket;
                if (allCheck.IsChecked.Value)
                {
                    foreach (var department in DevDepartments)
                    {
                        devPrintDepartments.Add(department.Key);
                    }
                }
                else
                {
                    List<CheckBox> CheckBoxs = helper.GetChildObjects<CheckBox>(lBox_DevDepartments);
                    foreach (CheckBox ck in CheckBoxs)
                    {
                        KeyValueOptionDtoExt<string, string, string> KeyDto = ck.DataContext as KeyValueOptionDtoExt<string, string, string>;
                        if (ck.IsChecked.Value)
                            devPrintDepartments.Add(KeyDto.Key);
                    }
                }

                if (devPrintDepartments.Count == 0)
                {
                    DialogUtil.Toast(_parentWins, "请至少选择一个打印部门", 500);
                    return;
                }
            }
            else
            {
                // Small tickets need no departments, so both lists stay empty.
                RePrintType = RePrintTypeDto.SmallTicket;
            }

            // Both lists are always sent, and the one not used by the chosen type is empty.
            StorePosRePrintRequestDto rePrintRequest = new StorePosRePrintRequestDto
            {
                BillNo = TableHouseInfo.BillNo,
                Departments = printDepartments,
                DevDepartments = devPrintDepartments,
                RePrintType = RePrintType,
                StoreId = Session.StoreId,
                Token = Session.Token,
                StaffCode = Session.StaffCode
            };

            var response = orderService.PosRePrint(rePrintRequest);
            if (response.Status)
            {
                // Setting DialogResult closes a window opened with ShowDialog and reports success
                // to the caller.
                this.DialogResult = true;
            }
            else
            {
                DialogUtil.Toast(_parentWins, response.Message, 500);
            }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from the list boxes inside the tabs, so only events
            // raised by the TabControl itself reset the pager.
            if (e.Source is TabControl)
            {
                switch (tabSelectTab.SelectedIndex)
                {
                    case 0:
                        // Switching tabs restarts paging at page 1 over this tab's own list.
                        PageIndex.Content = 1;
                        lBox_Departments.ItemsSource = Departments.Skip(0).Take(PageSize);
                        // Count is the rounded-up page count: 9 items give 1 page, 10 give 2, and
                        // 0 give 0.
                        if (Departments.Count() % PageSize > 0)
                            Count.Content = Departments.Count() / PageSize + 1;
                        else
                            Count.Content = (Departments.Count() / PageSize);
                        // Cleared so a "select all" made on one tab does not carry over to the
                        // other.
                        allCheck.IsChecked = false;
                        dockPanel_Page.Visibility = Visibility.Visible;
                        this.Height = 635;
                        // Confirm is enabled only if the session holds this tab's permission.
                        if (Session.ValidPermissions(StoreStaffPerValues.P00000015))
                            btnComfirm.IsEnabled = true;
                        else
                            btnComfirm.IsEnabled = false;
                        break;
                    case 1:
                        PageIndex.Content = 1;
                        lBox_DevDepartments.ItemsSource = DevDepartments.Skip(0).Take(PageSize);
                        if (DevDepartments.Count() % PageSize > 0)
                            Count.Content = DevDepartments.Count() / PageSize + 1;
                        else
                            Count.Content = (DevDepartments.Count() / PageSize);
                        allCheck.IsChecked = false;
                        dockPanel_Page.Visibility = Visibility.Visible;
                        this.Height = 635;
                        if (Session.ValidPermissions(StoreStaffPerValues.P00000025))
                            btnComfirm.IsEnabled = true;
                        else
                            btnComfirm.IsEnabled = false;
                        break;
                    default:
                        // The small-ticket tab has no department list, so the pager is hidden and
                        // the window shrinks.
                        dockPanel_Page.Visibility = Visibility.Hidden;
                        this.Height = 290;
                        if (Session.ValidPermissions(StoreStaffPerValues.P00000016))
                            btnComfirm.IsEnabled = true;
                        else
                            btnComfirm.IsEnabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// 加载打印部门
        /// </summary>
        private void GetRePrintDepartment()
        {
            StoreQueryPrintDepartmentRequestDto rePrintDepartmentsRequest = new StoreQueryPrintDepartmentRequestDto()
            {
                BillNo = TableHouseInfo.BillNo,
                StoreId = Session.StoreId,
                Token = Session.Token
            };
            // A failed response leaves both lists empty, and PageIndex and Count are not set.
            var response = orderService.GetPrintDepartments(rePrintDepartmentsRequest);
            if (response.Status)
            {
                PageIndex.Content = 1;
                Departments = response.Departments;
                DevDepartments = response.DevDepartments;
                // Only the department list is bound here; the delivery list is bound when its tab
                // is selected.
                lBox_Departments.ItemsSource = Departments.Skip(0).Take(PageSize);
                if (Departments.Count() % PageSize > 0)
                    Count.Content = Departments.Count() / PageSize + 1;
                else
                    Count.Content = (Departments.Count() / PageSize);
            }
        }

        private void btnToUpMove_Click(object sender, RoutedEventArgs e)
        {
            // The current page lives in the PageIndex label's Content and is read back as a number
            // each time.
            if (Convert.ToInt32(PageIndex.Content) != 1)
            {
                PageIndex.Content = (Convert.ToInt32(PageIndex.Content) - 1);
                if (tabSelectTab.SelectedIndex == 0)
                {
                    // The page slice skips (page − 1) × PageSize items, so page 2 shows items 10
                    // to 18.
                    lBox_Departments.ItemsSource = Departments.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize).Take(PageSize);
                }
                else
                    lBox_DevDepartments.ItemsSource = DevDepartments.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize).Take(PageSize);
            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有上一页了!", 500);
            }
        }

        private void btnToDownMove_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the last page, and a Count of 0 (no departments) also blocks moving
            // forward.
            if (Convert.ToInt32(PageIndex.Content) != Convert.ToInt32(Count.Content) && Convert.ToInt32(Count.Content) != 0)
            {
                PageIndex.Content = (Convert.ToInt32(PageIndex.Content) + 1);
                if (tabSelectTab.SelectedIndex == 0)
                {
                    lBox_Departments.ItemsSource = Departments.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize).Take(PageSize);
                }
                else
                    lBox_DevDepartments.ItemsSource = DevDepartments.Skip((Convert.ToInt32(PageIndex.Content) - 1) * PageSize).Take(PageSize);
            }
            else
            {
                DialogUtil.Toast(_parentWins, "没有下一页了!", 500);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each tab item is switched on only when the session holds its permission; this method
            // never disables any item.
            if (Session.ValidPermissions(StoreStaffPerValues.P00000015))
            {
                ItemSingle.IsEnabled = true;
            }
            if (Session.ValidPermissions(StoreStaffPerValues.P00000016))
            {
                ItemWaterSingle.IsEnabled = true;
            }
            if (Session.ValidPermissions(StoreStaffPerValues.P00000025))
            {
                ItemTheMenu.IsEnabled = true;
            }
        }
    }
}
