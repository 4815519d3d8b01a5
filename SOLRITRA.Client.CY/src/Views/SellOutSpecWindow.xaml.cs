/*
 * Lists every spec of a multi-spec dish, one row each with a "sell out now" button and a "limited
 * sell-out" button. The caller must set MultSpec and ParentWindow before the window loads, since
 * the Loaded handler builds the rows from MultSpec and both click handlers use the parent window.
 * Each button carries its spec in DataContext, so one shared handler knows which spec was clicked.
 * "Sell out now" calls the sell-out setting service directly with a quantity of 0. "Limited
 * sell-out" opens a SellOutNumWindow for that spec. Either path closes this window with a true
 * DialogResult after a success.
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
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace SOLRITRA.Client.CY.Views
{
    /// <summary>
    /// SellOutSpecWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SellOutSpecWindow : Window
    {
        //初始化沽清信息
        public string DishCode { get; set; }

        public string DishName { get; set; }
        public string SpecCode { get; set; }
        public DefaultBoolean IsSpec { get; set; }
        public bool isSellOutNum { get; set; }
        public bool isSellOutquery { get; set; }
        private decimal SellOutNum { get; set; }
        /// <summary>
        /// Specs to list, with one row per entry. It is read once, when the window loads.
        /// </summary>
        public List<DishSpecSingleDto> MultSpec { get; set; }
        public decimal Surplus { get; set; }
        private MainWindows _parentWin;

        public SellOutSpecWindow(SellOutExtend dish)
        {
            InitializeComponent();
            this.DishCode = dish.DishCode;
            this.SpecCode = dish.SpecCode;
            this.IsSpec = dish.IsSpec;
            this.SellOutNum = dish.SellOutNum;
            this.isSellOutNum = dish.isSellOutNum;
            this.DishName = dish.DishName;
            this.txt_Title.Content = dish.DishName;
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded == true)
            {
                GetPanel(this.MultSpec);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// One service instance is shared by every row's "sell out now" button.
        /// </summary>
        private SellOutService sellOutService = new SellOutService();

        /// <summary>
        /// Rows are built inside a Dispatcher.BeginInvoke callback, so they are added after the
        /// Loaded handler returns rather than during it.
        /// </summary>
        private void GetPanel(List<DishSpecSingleDto> multSpec)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                for (int i = 0; i < multSpec.Count; i++)
                {
                    DockPanel dock = new DockPanel();
                    dock.Margin = new Thickness(0, 5, 0, 0);
                    var txt = new TextBlock()
                    {
                        Text = multSpec[i].SpecName,
                        Width = 200,
                        VerticalAlignment = VerticalAlignment.Center,
                        TextAlignment = TextAlignment.Center,
                        FontSize = 16,
                        Padding = new Thickness(5, 0, 0, 0)
                    };
                    Button sellOutNowButton = new Button();
                    sellOutNowButton.Style = this.FindResource("ButtonDishUncheck") as Style;
                    sellOutNowButton.Width = 80;
                    sellOutNowButton.Foreground = new SolidColorBrush(Colors.White);
                    sellOutNowButton.Background = new SolidColorBrush(Color.FromRgb(96, 201, 119));
                    // The spec DTO stored here is how btnSellOutNow_Click and btnSellOutNum_Click
                    // find the DishCode and SpecCode for the clicked row.
                    sellOutNowButton.DataContext = multSpec[i];
                    sellOutNowButton.Content = "直接沽清";
                    sellOutNowButton.Click += new RoutedEventHandler(btnSellOutNow_Click);

                    Button sellOutNumButton = new Button();
                    sellOutNumButton.Style = this.FindResource("ButtonDishUncheck") as Style;
                    sellOutNumButton.Width = 80;
                    sellOutNumButton.Foreground = new SolidColorBrush(Colors.White);
                    sellOutNumButton.Background = new SolidColorBrush(Color.FromRgb(0, 183, 237));
                    sellOutNumButton.DataContext = multSpec[i];
                    sellOutNumButton.Content = "限量沽清";
                    sellOutNumButton.Click += new RoutedEventHandler(btnSellOutNum_Click);

                    dock.Children.Add(txt);
                    dock.Children.Add(sellOutNowButton);
                    dock.Children.Add(sellOutNumButton);
                    // Dock children are added in order, name then the two buttons, so they appear
                    // left to right in that order.
                    SpecList_Panel.Children.Add(dock);
                }
            }));
        }

        private void btnSellOutNow_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // Keyboard focus goes to the parent window's search box before the request, whatever
            // its outcome.
            _parentWin.seach.TbxInput.Focus();
            var dish = button.DataContext as DishSpecSingleDto;
            StoreSellOutSettingResponseDto resultDto = new StoreSellOutSettingResponseDto();
            // A PreSellNumber of 0 with IsSpec True is what this window sends to mark the spec as
            // sold out at once. Dish and spec codes come from the clicked row's DTO.
            resultDto = sellOutService.SellOutSetting(new StoreSellOutSettingRequestDto()
            {
                SpecCode = dish.SpecCode,
                DishCode = dish.DishCode,
                IsSpec = DefaultBoolean.True,
                PreSellNumber = 0,
                StoreId = Session.StoreId,
                Token = Session.Token
            });
            if (resultDto.Status)
            {
                DialogUtil.Toast(_parentWin, "沽清成功", 500);
                // Setting DialogResult already closes a dialog opened with ShowDialog, and the
                // opener receives true.
                DialogResult = true;
                _parentWin.Activate();
                this.Close();
            }
            else
            {
                // Errors appear in a dialog owned by this window rather than as a toast on the
                // parent, and the row list stays open for another choice.
                DialogUtil.ShowError(this, resultDto.Message);
            }
        }

        private void btnSellOutNum_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            _parentWin.seach.TbxInput.Focus();
            var dish = button.DataContext as DishSpecSingleDto;
            // The dish name and previous limited quantity come from this window. Spec identity
            // comes from the clicked row, so every spec is opened with the same starting
            // SellOutNum.
            SellOutExtend ex = new SellOutExtend()
            {
                DishCode = dish.DishCode,
                DishName = this.DishName,
                IsSpec = DefaultBoolean.True,
                SpecCode = dish.SpecCode,
                SellOutNum = this.SellOutNum
            };
            SellOutNumWindow numWin = new SellOutNumWindow(ex);
            // The child dialog needs the same parent, because its Confirm handler toasts on it and
            // reactivates it.
            numWin.ParentWindow = _parentWin;
            // ShowDialog returns true only when the child's update succeeded. Closing the child
            // any other way returns false, and this window then stays open.
            if (numWin.ShowDialog().Value)
            {
                DialogUtil.Toast(_parentWin, "沽清成功", 500);
                DialogResult = true;
                _parentWin.Activate();
                this.Close();
            }

        }
    }
}
