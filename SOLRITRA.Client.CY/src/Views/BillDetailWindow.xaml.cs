/*
 * Shows the details of one bill. When the window loads, the bill number given at construction is
 * sent to the order history service with the session's store id and token. The four result
 * collections are then copied onto the BillDetailViewModel that was set as the data context in the
 * constructor. Grid rows are numbered from one. Expanders inside rows show or hide their row's
 * details by finding the enclosing DataGridRow in the visual tree.
 */
namespace SOLRITRA.Client.CY.Views
{
    using SOLRITRA.Client.CY.Modules;
    using SOLRITRA.Client.CY.ViewModel;
    using SOLRITRA.Client.DtoModel.Request;
    using SOLRITRA.Client.DtoModel.Response;
    using SOLRITRA.Client.Model;
    using SOLRITRA.Client.Service;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Tools;

    public partial class BillDetailWindow : Window
    {
        private string BillNo;
        private OrderHistoryService orderService = new OrderHistoryService();
        public BillDetailWindow(string billNo)
        {
            this.InitializeComponent();
            this.DataContext = new BillDetailViewModel();
            this.BillNo = billNo;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BillDetailViewModel viewmodel = this.DataContext as BillDetailViewModel;
            DialogUtil.Loading(this, () =>
            {
                // The request runs inside DialogUtil.Loading with the wait text. The view model
                // collections are assigned even when Status is false, right after the error dialog
                // is shown.
                var result = orderService.BillDetail(new StoreBillDetailRequestDto() { StoreId = Session.StoreId, Token = Session.Token, BillNo = this.BillNo });
                if (!result.Status)
                {
                    DialogUtil.ShowError(this, result.Message);
                }
                viewmodel.BillInfoTable = result.BillInfoTable;
                viewmodel.BillLogs = result.BillLogs;
                viewmodel.AccountDetails = result.AccountDetails;
                viewmodel.BillDetails = result.BillDetails;
            }, "请稍后...");
        }

        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows 1 and the tenth shows 10.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        /// <summary>
        /// Walks up the VisualTreeHelper parents one level per recursive call. Returns the nearest
        /// ancestor of type T, or null once the root is passed without a match.
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child)
        where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            //we've reached the end of the tree
            if (parentObject == null) return null;
            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindVisualParent<T>(parentObject);
        }

        private void Row_Expanded(object sender, RoutedEventArgs e)
        {
            // The row's details follow the expander's state, and the row is found by walking up
            // from the expander that raised the event.
            DataGridRow row = FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Visible;
        }
        private void Row_Collapsed(object sender, RoutedEventArgs e)
        {
            DataGridRow row = FindVisualParent<DataGridRow>(sender as Expander);
            row.DetailsVisibility = Visibility.Collapsed;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }
    }
}
