/*
 * A cart row control with no logic of its own: each button's Click handler re-raises the click as
 * a public event, so the hosting page decides what add, subtract, delete, give, reprice and the
 * other actions do. Every handler follows the same steps, passing the clicked button as sender
 * with a fresh RoutedEventArgs and then marking the original click handled. Handler names must
 * match the Click attributes in the XAML that InitializeComponent wires up.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.Service;
using System.Windows.Interop;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// CartDishControls.xaml 的交互逻辑
    /// </summary>
    public partial class CartDishControls : System.Windows.Controls.UserControl
    {
        public CartDishControls()
        {
            InitializeComponent();
        }
        #region 按钮Click逻辑
        /// <summary>
        /// Same shape as RoutedEventHandler; subscribers get the button that was clicked as sender,
        /// not this control.
        /// </summary>
        public delegate void BtnAddClickHandle(Object sender, RoutedEventArgs e);
        public event BtnAddClickHandle BtnAddDishClicked;
        private void btnAddDish_Click(object sender, RoutedEventArgs e)
        {
            // The null check skips the call when nobody has subscribed, since invoking an event
            // with no handlers would throw.
            if (BtnAddDishClicked != null)
                this.BtnAddDishClicked(sender, new RoutedEventArgs());
            // Set even when there is no subscriber, so the click never bubbles on to ancestor
            // elements of this control.
            e.Handled = true;
        }
        #endregion

        #region 按钮Click逻辑
        /// <summary>
        /// The forwarded RoutedEventArgs has no RoutedEvent or Source set, so subscribers should
        /// read the sender rather than e.Source; marking it Handled has no effect on the real
        /// click.
        /// </summary>
        public delegate void BtnSubtractClickHandle(Object sender, RoutedEventArgs e);
        public event BtnSubtractClickHandle BtnSubtractDishClicked;
        private void btnSubtractDish_Click(object sender, RoutedEventArgs e)
        {
            if (BtnSubtractDishClicked != null)
                this.BtnSubtractDishClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        /// <summary>
        /// Same forwarding pattern as the add button; BtnAnClicked fires only for clicks on the
        /// element wired to btnAn_Click.
        /// </summary>
        public delegate void BtnAnClickHandle(Object sender, RoutedEventArgs e);
        public event BtnAnClickHandle BtnAnClicked;
        private void btnAn_Click(object sender, RoutedEventArgs e)
        {
            if (BtnAnClicked != null)
                this.BtnAnClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        public delegate void BtnRetractClickHandle(Object sender, RoutedEventArgs e);
        public event BtnRetractClickHandle BtnRetractClicked;
        private void btnRetract_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRetractClicked != null)
                this.BtnRetractClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        public delegate void BtnMakeClickHandle(Object sender, RoutedEventArgs e);
        public event BtnMakeClickHandle BtnMakeClicked;
        private void btnMake_Click(object sender, RoutedEventArgs e)
        {
            if (BtnMakeClicked != null)
                this.BtnMakeClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        public delegate void BtnTasteClickHandle(Object sender, RoutedEventArgs e);
        public event BtnTasteClickHandle BtnTasteClicked;
        private void btnTaste_Click(object sender, RoutedEventArgs e)
        {
            if (BtnTasteClicked != null)
                this.BtnTasteClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        /// <summary>
        /// Nothing is removed here; any deletion is left to the BtnDelDishClicked subscriber.
        /// </summary>
        public delegate void BtnDelDishClickHandle(Object sender, RoutedEventArgs e);
        public event BtnDelDishClickHandle BtnDelDishClicked;
        private void btnDelDish_Click(object sender, RoutedEventArgs e)
        {
            if (BtnDelDishClicked != null)
                this.BtnDelDishClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        /// <summary>
        /// This control neither reads nor changes any number; it only forwards the click.
        /// </summary>
        public delegate void BtnNumberClickHandle(Object sender, RoutedEventArgs e);
        public event BtnNumberClickHandle BtnNumberClicked;
        private void btnNumber_Click(object sender, RoutedEventArgs e)
        {
            if (BtnNumberClicked != null)
                this.BtnNumberClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮Click逻辑
        public delegate void BtnPackClickHandle(Object sender, RoutedEventArgs e);
        public event BtnPackClickHandle BtnPackClicked;
        private void btnPack_Click(object sender, RoutedEventArgs e)
        {
            if (BtnPackClicked != null)
                this.BtnPackClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion

        #region 按钮Click赠送逻辑
        /// <summary>
        /// Giving a dish is likewise left wholly to the subscriber; no item state is touched here.
        /// </summary>
        public delegate void BtnGiveClickHandle(Object sender, RoutedEventArgs e);
        public event BtnGiveClickHandle BtnGiveClicked;
        private void btnGiveDish_Click(object sender, RoutedEventArgs e)
        {
            if (BtnGiveClicked != null)
                this.BtnGiveClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion

        #region 按钮Click修改价格逻辑
        public delegate void BtnChangePriceClickHandle(Object sender, RoutedEventArgs e);
        public event BtnChangePriceClickHandle BtnChangePriceClicked;
        /// <summary>
        /// As with the others, Handled is set only after subscribers return, so a subscriber that
        /// throws leaves the original click unhandled.
        /// </summary>
        private void btnChangePrice_Click(object sender, RoutedEventArgs e)
        {
            if (BtnChangePriceClicked != null)
                this.BtnChangePriceClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
    }
}
