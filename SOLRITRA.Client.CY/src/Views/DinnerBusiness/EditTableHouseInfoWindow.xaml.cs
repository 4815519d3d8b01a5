/*
 * Lets staff edit the start time and head count of an open table's bill. The constructor fills the
 * inputs from the given table info and also binds it as the data context. On confirm, the head
 * count is parsed and sent with the start time and the session's store, staff and token to the
 * table service. The window then closes with a true dialog result on success, or shows the server
 * message as a toast. Merged tables get a read-only head count, and the keyboard button does
 * nothing for them.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Views.DinnerBusiness
{
    /// <summary>
    /// EditTableHouseInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditTableHouseInfoWindow : Window
    {

        /// <summary>
        /// Owner window used only as the anchor for toast messages, so it must be set before any
        /// toast is shown.
        /// </summary>
        private MainWindows _parentWins;
        public MainWindows ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        public TableHouseInfo TableHouseInfo { get; set; }

        TableService service = new TableService();
        public EditTableHouseInfoWindow(TableHouseInfo tableInfo)
        {
            InitializeComponent();
            TableHouseInfo = tableInfo;
            this.DataContext = tableInfo;
            startTime_DateStart.textBlock1.Text = tableInfo.DateStart;
            search_ManNumber.TbxInput.Text = tableInfo.ManNumber.ToString();
            if (TableHouseInfo.BillInfo.IsMergeTable == DefaultBoolean.True)
            {
                //只读无法编辑
                search_ManNumber.TbxInput.IsReadOnly = true;
            }
            Frame_pnlKeyboard.Content = new FullKeyboard(KeyboardStatus.Number);

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            int manNumber;
            // Text such as "6" parses to 6, while "6a" or an empty box shows a toast and sends
            // nothing.
            if (!int.TryParse(search_ManNumber.TbxInput.Text, out manNumber))
            {
                DialogUtil.Toast(_parentWins, "人数格式不正确", 500, false);
                return;
            }
            // The start time text must be readable by Convert.ToDateTime, which throws on other
            // text.
            var response = service.ModifyBillInfo(new StoreModifyBillInfoRequestDto()
            {
                StoreId = Session.StoreId,
                TableCode = TableHouseInfo.TableCode,
                DateStart = Convert.ToDateTime(startTime_DateStart.textBlock1.Text.ToString()),
                ManNumber = manNumber,
                StaffCode=Session.StaffCode,
                Token = Session.Token
            });

            if (response.Status)
            {
                // Setting DialogResult closes the window and requires that it was opened with
                // ShowDialog.
                this.DialogResult = true;
            }
            else
            {
                DialogUtil.Toast(_parentWins, response.Message, 500, false);
            }
        }

        private void search_ManNumber_BtnKeyboardClicked(object sender, RoutedEventArgs e)
        {
            Helper.ControlsHelper helper = new Helper.ControlsHelper();
            // Merged tables skip this, so the read-only head count cannot be changed through the
            // popup.
            if (TableHouseInfo.BillInfo.IsMergeTable != DefaultBoolean.True)
            {
                string txt = search_ManNumber.TextContent;
                System.Windows.Controls.TextBox manNumberBox = helper.GetChildObjects<System.Windows.Controls.TextBox>("Uc_TbxContent", search_ManNumber.TbxInput);
                manNumberBox.Focus();
                // Selecting all the text lets the next key presses replace the current count
                // rather than append to it.
                manNumberBox.SelectAll();

                PopupVirtualKeyboard.PlacementTarget = search_ManNumber;
                // Closing before opening makes the popup show again at the new placement target
                // even when it is already open.
                PopupVirtualKeyboard.IsOpen = false;
                PopupVirtualKeyboard.IsOpen = true;
            }
        }


    }
}
