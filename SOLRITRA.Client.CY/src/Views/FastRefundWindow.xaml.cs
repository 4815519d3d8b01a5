/*
 * Shows a dialog that refunds a fast-food bill through FastRefundViewModel. Button_Click checks
 * the amounts in a fixed order: the total is nonzero, at least one payment line exists, the lines
 * add up to the total, and no line exceeds its paid amount. It then builds a request with every
 * bill detail's returned quantity and every payment line's refund fee. It sends the request
 * through OrderManagerService.FastRetire and sets DialogResult true only when the response reports
 * success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Request;
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.CY;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// FastRefundWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FastRefundWindow : Window
    {
        private FastRefundViewModel Context;
        /// <summary>
        /// This constructor sets no DataContext; the constructor below binds the view model that
        /// Button_Click reads.
        /// </summary>
        public FastRefundWindow()
        {
            InitializeComponent();
        }

        public FastRefundWindow(FastRefundViewModel context)
        {
            InitializeComponent();

            Context = context;

            this.DataContext = Context;
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Setting DialogResult false reports a cancelled refund to the caller of ShowDialog.
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Selects the whole text on focus so a typed amount replaces the old one.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as FastRefundViewModel;

            if(viewModel.RefundTotalFee==0)
            {
                DialogUtil.Toast(this, "退款金额为0元");
                return;
            }

            if(viewModel.AccountDetails == null || viewModel.AccountDetails.Count==0)
            {
                DialogUtil.Toast(this, "退款方式不正确");
                return;
            }

            // The check uses exact decimal equality. For example, a total of 50.00 passes with 30
            // + 20 but fails with 30 + 10, showing "退款金额必须为 50.00元".
            if(viewModel.AccountDetails.Sum(x=>x.RefundFee)!=viewModel.RefundTotalFee)
            {
                DialogUtil.Toast(this, "退款金额必须为 " + viewModel.RefundTotalFee.ToString("F2") + "元");
                return;
            }

            foreach(var item in viewModel.AccountDetails)
            {
                // Each payment method may refund at most what was paid with it.
                if(item.RefundFee >item.TotalFee)
                {
                    DialogUtil.Toast(this, item.PayName + "退款金额不能大于" + item.TotalFee.ToString("F2"));
                    return;
                }
            }

            var service = new OrderManagerService();

            StoreFastRetireRequestDto request = new StoreFastRetireRequestDto()
            {
                StaffCode = Session.StaffCode,
                StoreId = Session.StoreId,
                Token = Session.Token,
                BillNo = viewModel.BillNo,
                DishList = new List<KeyValueOptionDto<string, decimal>>(),
                RefundList = new List<KeyValueOptionDto<string, decimal>>(),
            };            

            // Every bill detail is sent, whatever its quantity, keyed by DetailCode with
            // HasRetreatNumber as the amount returned.
            viewModel.BillDetails.ForEach(x => {
                request.DishList.Add(new KeyValueOptionDto<string, decimal>()
                {
                    Key = x.DetailCode,
                    Value = x.HasRetreatNumber

                });
            });

            foreach (var item in viewModel.AccountDetails)
            {
                request.RefundList.Add(new KeyValueOptionDto<string, decimal>()
                {
                    Key = item.PayTags,
                    Value = item.RefundFee,
                });
            }



            try
            {
                StoreFastRetireResponseDto response = null;

                // The response is assigned inside the action given to DialogUtil.Loading and read
                // after it returns; a null response is reported as an error.
                DialogUtil.Loading(this, () =>
                {
                    response = service.FastRetire(request);

                }, "请稍后...");

                if (response == null)
                {
                    DialogUtil.ShowTips(this, "退菜并退款异常");
                    return;
                }

                if (!response.Status)
                {
                    DialogUtil.ShowTips(this, response.Message);
                    return;
                }

                DialogUtil.ShowTips(this, "退菜并退款成功");

                // Only success sets DialogResult true and closes the dialog. Failures show a tip
                // and leave the window open so the amounts can be changed.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                // A thrown exception is shown as a tip and the dialog stays open.
                DialogUtil.ShowTips(this, ex.Message);
            }
        }
    }
}
