/*
 * Loads one bill's details by BillNo from the order history service and copies the bill info
 * table, logs, account details and detail lines onto the OrderQueryViewModel in DataContext. Both
 * BillNo and that DataContext must be in place before Loaded fires. Rows are numbered from 1, and
 * an expander in each row shows or hides that row's details.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// DishDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DishDetailWindow : Window
    {
        #region 成员变量
        private MemberManageWindow _parentWins;
        /// <summary>
        /// Each window creates its own service instance for the detail request.
        /// </summary>
        private OrderHistoryService orderService = new OrderHistoryService();
        #endregion

        #region 成员属性
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        public string BillNo { get; set; }
        #endregion

        #region 构造函数
        public DishDetailWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BindDetails();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region 方法
        private void BindDetails()
        {
            // The view model is read once before the request, and the four bill parts are written
            // to it.
            var order = this.DataContext as OrderQueryViewModel;
            DialogUtil.Loading(this, () =>
            {
                var response = orderService.BillDetail(new StoreBillDetailRequestDto { StoreId = Session.StoreId, Token = Session.Token, BillNo = this.BillNo });
                // A false status shows the message, but the response's fields are still copied
                // below.
                if (!response.Status)
                {
                    DialogUtil.ShowError(this, response.Message);
                }
                order.BillInfoTable = response.BillInfoTable;
                order.BillLogs = response.BillLogs;
                order.AccountDetails = response.AccountDetails;
                order.BillDetails = response.BillDetails;
            }, "请稍后...");

        }

        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row gets the header 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void Row_Expanded(object sender, RoutedEventArgs e)
        {
            // Finds the row that contains the expander and shows the details for that row only.
            DataGridRow row = this.FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Visible;
        }
        private void Row_Collapsed(object sender, RoutedEventArgs e)
        {
            // Hides the details for the row that contains the expander.
            DataGridRow row = this.FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Returns the nearest ancestor of type T above child, or null at the root.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject dependencyObject = System.Windows.Media.VisualTreeHelper.GetParent(child);
            if (dependencyObject == null)
            {
                return null;
            }
            T t = dependencyObject as T;
            if (t != null)
            {
                return t;
            }
            return FindVisualParent<T>(dependencyObject);
        }
        #endregion
    }
}
