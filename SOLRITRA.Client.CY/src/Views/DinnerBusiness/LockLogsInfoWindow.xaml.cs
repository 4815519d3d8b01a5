/*
 * Shows the log entries of one table's bill. The constructor requests the logs for the table's
 * bill number with the session's store and token, and fills the list only when the call succeeds.
 * On failure the list stays empty and no message is shown. Closing is the window's only other
 * action.
 */
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// LockLogsInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LockLogsInfoWindow : Window
    {

        private MainWindows _parentWin;
        public MainWindows ParentWindow
        {
            get { return _parentWin; }
            set { _parentWin = value; }
        }

        private TableHouseInfo TableHouseInfo { get; set; }

        TableService service = new TableService();
        /// <summary>
        /// 警示日志构造函数
        /// </summary>
        /// <param name="tableInfo"></param>
        public LockLogsInfoWindow(TableHouseInfo tableInfo)
        {
            InitializeComponent();
            TableHouseInfo = tableInfo;
            // The request runs synchronously inside the constructor, so the window finishes
            // building only after the service returns.
            var response = service.BillLogs(new StoreTableBillLogsRequestDto()
            {
                StoreId = Session.StoreId,
                BillNo = TableHouseInfo.BillNo,
                Token = Session.Token
            });
            if (response.Status)
            {
                list_LogsInfo.ItemsSource = response.BillLogs;
            }

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
