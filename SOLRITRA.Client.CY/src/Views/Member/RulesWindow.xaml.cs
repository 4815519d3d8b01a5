/*
 * Shows the recharge gift rules that RechargeWindow passes in, in a grid ordered from the lowest
 * to the highest recharge amount. The list is read only when the window loads, so it must be set
 * before the window is shown.
 */
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service.Members;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// RulesWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RulesWindow : Window
    {

        #region  Props
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }
        /// <summary>
        /// Filled by RechargeWindow before showing; null if the rules never loaded, in which case
        /// the grid is shown empty.
        /// </summary>
        public List<MemberGiftRuleSingleDto> LstmemberSingleDto { get; set; }

        #endregion Props

        #region  Fields
        private MemberManageWindow _parentWins;

        #endregion Fields


        #region  Construtors

        public RulesWindow()
        {
            this.InitializeComponent();
        }

        #endregion Construtors

        private MemberService service = new MemberService();

        #region  Methods

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Nothing is fetched here. The method only binds LstmemberSingleDto, queued on the
        /// window's Dispatcher under a waiting dialog.
        /// </summary>
        public void GetGiftRuleList()
        {
            SOLRITRA.Client.CY.Modules.WaitingBox.Loading(null, () =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Rules are sorted ascending, so amounts 500 and 100 are listed as 100 then
                    // 500.
                    MemberListDataGrid.ItemsSource = (LstmemberSingleDto ?? new List<MemberGiftRuleSingleDto>()).OrderBy(x => x.RechargeAmounts);
                }));

            }, text: "请稍后...");
        }

        #endregion Methods

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Binding happens once per load, so a list assigned after loading is not shown.
            GetGiftRuleList();
        }
    }
}
