/*
 * Shows a consumption table in a data grid and adds one right-aligned column for each enabled
 * payment method of the store, fetched from the store service. The caller sets ViewModel and Dt
 * before the window loads, because the Loaded handler binds the search area to ViewModel and uses
 * Dt's DefaultView as the grid's rows. When exactly one row is selected, the dish detail button
 * opens a DishDetailWindow for that row's bill number and passes on the parent window. Static and
 * instance helpers walk the visual tree to find ancestors or descendants of a given type.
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
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// ConsumeDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConsumeDetailWindow : Window
    {
        #region 成员变量
        /// <summary>
        /// Passed on to each DishDetailWindow opened from here.
        /// </summary>
        private MemberManageWindow _parentWins;
        #endregion

        #region 成员属性
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        public MemberCunsumeDetailViewModel ViewModel { get; set; }
        #endregion

        #region 构造函数
        public ConsumeDetailWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        /// <summary>
        /// Holds the payment methods from the last successful fetch and stays an empty list if the
        /// fetch fails.
        /// </summary>
        private List<StorePayMethodSingle> PayMethod = new List<StorePayMethodSingle>();

        public DataTable Dt = null;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SearchViewModel.DataContext = this.ViewModel;
            // Queued on the dispatcher at Normal priority, so the column setup and row binding run
            // after the Loaded handler has returned.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
            {
                SearchViewModel.DataContext = this.ViewModel;
                GetPayMethodList();
                dg_ConsumeDatel.ItemsSource = Dt.DefaultView;
            }));
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

       

        #endregion

        #region 方法
        private void btnDishDetail_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Exactly one selected row is required, because a single bill number is passed on.
            int count = dg_ConsumeDatel.SelectedItems.Count;
            if (count == 0)
            {
                DialogUtil.Toast(null, "请先选择要操作的行", 500, false);
                return;
            }
            else if (count > 1)
            {
                DialogUtil.Toast(null, "请选择一条数据", 500, false);
                return;
            }
            else
            {
                var index = dg_ConsumeDatel.SelectedIndex;
                // Column 1 of the selected row is taken as the bill number; the row is read from
                // the selected item itself, so sorting or filtering in the view does not change
                // which row is used.
                var billid = ((DataRowView)dg_ConsumeDatel.SelectedItem).Row[1].ToString();
                // BillNo is set before the dialog is shown because DishDetailWindow reads it in
                // its Loaded handler.
                var pxWindow = new DishDetailWindow();
                pxWindow.ParentWindows = _parentWins;
                pxWindow.BillNo = billid;
                pxWindow.ShowDialog(this);
            }
        }
        /// <summary>  
        ///     获取当前支付方式，给列表增加动态列
        /// </summary>  
        public void GetPayMethodList()
        {
            // The column work is queued on this window's dispatcher, where the grid's columns
            // belong, and runs while the waiting message is shown.
            WaitingBox.Loading(null, () =>
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(() =>
                {
                    StoreManagerService _Service = new StoreManagerService();
                    var request = new StorePayMethodListRequestDto
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        Disabled = DefaultBoolean.False
                    };
                    StorePayMethodListResponseDto response = _Service.GetPayMethodList(request);
                    // If the status is false, no columns are added and no message is shown.
                    if (response.Status)
                    {
                        PayMethod = response.Data;
                        foreach (var item in PayMethod)
                        {
                            DataGridTextColumn textColumn = new DataGridTextColumn();
                            textColumn.Header = item.PayName;
                            textColumn.Width = 85;
                            // The binding path is the payment name, so each cell shows the table
                            // column with that name. For example, a method named Cash gives a
                            // header Cash bound to the row's Cash column.
                            textColumn.Binding = new Binding(item.PayName);
                            // FindResource throws if the style key is not found in the window's or
                            // application's resources.
                            textColumn.CellStyle = this.FindResource("DefaultDataGridCellStyle_Right") as Style;
                            dg_ConsumeDatel.Columns.Add(textColumn);
                        }
                    }
                }));
            }, "请稍后...");
        }
        /// <summary>
        /// Collects every CheckBox under the grid in visual tree order and counts the checked ones.
        /// Index is the 1-based position of the last checked box. For example, with boxes
        /// unchecked, checked, unchecked, index is 2. Returns true only when exactly one box is
        /// checked; otherwise it shows a toast.
        /// </summary>
        private bool GetSingleCheckedBox(DataGrid grid, out CheckBox ckBox, out int index)
        {
            List<CheckBox> li = GetChildObjects<CheckBox>(grid);
            int checkedCount = 0;
            index = 0;
            int i = 0;
            ckBox = null;
            foreach (var item in li)
            {
                i++;
                CheckBox item2 = item;
                if (item2.IsChecked == true)
                {
                    checkedCount++;
                    ckBox = item2;
                    index = i;
                }
            }
            if (checkedCount > 1 || checkedCount == 0)
            {
                DialogUtil.Toast(this, "请选择一条数据", 2000, true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Climbs the visual tree from the parent of child and returns the nearest ancestor of type
        /// T, or null once the root is passed; child itself is never returned.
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
        /// <summary>
        /// Depth-first and pre-order: each match is added before its own descendants, and matches
        /// nested inside matches are also included. Only elements that are currently in the visual
        /// tree are found.
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            System.Windows.DependencyObject child = null;
            System.Collections.Generic.List<T> childList = new List<T>();
            int icount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj);
            for (int i = 0; i < icount; i++)
            {
                child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                if (child is T)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }
        #endregion
    }

    /// <summary>
    /// Holds only a bill number.
    /// </summary>
    public class BillDetail
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }
    }
}
