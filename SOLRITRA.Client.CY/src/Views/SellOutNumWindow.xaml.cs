/*
 * Shows a dialog for entering a limited sale quantity for one dish or dish spec and sends it to
 * the store's sell-out service. The constructor copies the dish identity and its previous quantity
 * from a SellOutExtend and picks the title text. The plus and minus buttons change the number
 * shown in txt_SpecNum. Confirm sends that number as the new quantity and reports the change
 * through Surplus. ParentWindow must be assigned before Confirm is clicked, because toasts and
 * reactivation go through it.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.DtoModel;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.Service;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// SellOutNumWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SellOutNumWindow : Window
    {
        //初始化沽清信息
        public string DishCode { get; set; }

        public string DishName { get; set; }
        public string SpecCode { get; set; }
        public DefaultBoolean IsSpec { get; set; }
        public bool isSellOutNum { get; set; }
        public bool isSellOutquery { get; set; }
        /// <summary>
        /// Previous limited quantity from the caller, kept only to work out Surplus after a
        /// successful update.
        /// </summary>
        private decimal SellOutNum { get; set; }
        /// <summary>
        /// Difference between the new and previous quantity, set only after a successful update.
        /// For example, a previous 5 and an entered 8 give 3.
        /// </summary>
        public decimal Surplus { get; set; }
        private MainWindows _parentWin;

        public SellOutNumWindow(SellOutExtend dish)
        {
            InitializeComponent();
            this.DishCode = dish.DishCode;
            this.SpecCode = dish.SpecCode;
            this.IsSpec = dish.IsSpec;
            this.SellOutNum = dish.SellOutNum;
            this.isSellOutNum = dish.isSellOutNum;
            // The title and message differ between turning a dish into a limited-sale dish
            // (message shown) and editing an existing limit (no message).
            if (dish.isSellOutNum)
            {
                this.txt_Title.Content = "修改为限量销售菜品";
                this.txt_Message.Text = dish.Message;
            }
            else
            {
                this.txt_Title.Content = "修改限量数量";
            }
            this.isSellOutquery = dish.isSellOutquery;
            this.txt_DishName.Text = dish.DishName;
        }

        public MainWindows ParentWindow
        {
            get
            {
                return this._parentWin;
            }
            set
            {
                this._parentWin = value;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnComfirm_Click(object sender, RoutedEventArgs e)
        {
            // The quantity is read from the label the plus/minus buttons edit, not from free text,
            // so it is the counter's current value.
            string num = this.txt_SpecNum.Content.ToString();
            SellOutService sellOutService = new SellOutService();
            StoreSellOutUpdateResponseDto resultDto = new StoreSellOutUpdateResponseDto();
            resultDto = sellOutService.SellOutUpdate(new StoreSellOutUpdateRequestDto()
            {
                SpecCode = this.SpecCode,
                DishCode = this.DishCode,
                IsSpec = this.IsSpec,
                PreSellNumber = Convert.ToDecimal(num),
                StoreId = Session.StoreId,
                Token = Session.Token
            });
            if (resultDto.Status)
            {
                DialogUtil.Toast(_parentWin, "修改限量成功", 500);
                Surplus = Convert.ToDecimal(num) - this.SellOutNum;
                // Setting DialogResult on a window opened with ShowDialog closes it and makes
                // ShowDialog return true, which the opener checks.
                DialogResult = true;
                _parentWin.Activate();
            }
            else
            {
                // On failure the window stays open with the entered number, so the user can retry
                // or close.
                DialogUtil.Toast(_parentWin, resultDto.Message, 500);
            }
        }

        private void btnDelNumber_Click(object sender, RoutedEventArgs e)
        {
            Button btndel = (Button)sender;
            decimal num = Convert.ToDecimal(this.txt_SpecNum.Content);
            // The count never goes below 0, because the minus button only decrements a nonzero
            // value.
            if (num != 0)
            {
                this.txt_SpecNum.Content = num - 1;
            }
            // This tests the value read before the decrement, so the style switches only on a
            // click made when the counter already shows 0.
            if (num == 0)
            {
                btndel.Style = this.FindResource("DelFang") as Style;
            }
        }

        private void btnAddNumber_Click(object sender, RoutedEventArgs e)
        {
            Button btnadd = (Button)sender;
            decimal num = Convert.ToDecimal(this.txt_SpecNum.Content);
            this.txt_SpecNum.Content = num + 1;
        }
    }
}
