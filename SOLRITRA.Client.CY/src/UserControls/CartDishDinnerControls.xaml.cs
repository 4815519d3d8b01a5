/*
 * A cart row control that forwards its button clicks and radio-button double-clicks to public
 * events for the hosting page to handle. Clicks are passed on with a fresh RoutedEventArgs, while
 * double-clicks are rebuilt as new MouseButtonEventArgs. Every handler marks the original event
 * handled afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.Service;
using System.Windows.Interop;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// CartDishDinnerControls.xaml 的交互逻辑
    /// </summary>
    public partial class CartDishDinnerControls : System.Windows.Controls.UserControl
    {
        public CartDishDinnerControls()
        {
            InitializeComponent();
        }

        #region 按钮Click逻辑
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
        public delegate void BtnCheckClickHandle(Object sender, RoutedEventArgs e);
        public event BtnCheckClickHandle BtnCheckClicked;
        /// <summary>
        /// Forwarded like the other buttons: the sender is the clicked button, and the original
        /// click stops bubbling.
        /// </summary>
        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            if (BtnCheckClicked != null)
                this.BtnCheckClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
        #region 按钮双击
        public delegate void BtnDoubleClickHandle(Object sender, MouseButtonEventArgs e);
        public event BtnDoubleClickHandle BtnDoubleClicked;
        /// <summary>
        /// The forwarded args copy only the mouse device and timestamp and always report the left
        /// button, whatever button was pressed; the original source is not carried over, so
        /// subscribers should use the sender.
        /// </summary>
        private void RadioButton_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (BtnDoubleClicked != null)
                this.BtnDoubleClicked(sender, new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left));
            e.Handled = true;
        }
        #endregion
        #region 按钮双击（Preview）
        public delegate void PreviewBtnDoubleClickHandle(Object sender, MouseButtonEventArgs e);
        public event PreviewBtnDoubleClickHandle PreviewBtnDoubleClicked;
        /// <summary>
        /// Tunneling counterpart of the handler above, which WPF raises before MouseDoubleClick; it
        /// is forwarded to its own event with the same left-button args.
        /// </summary>
        private void RadioButton_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (PreviewBtnDoubleClicked != null)
                this.PreviewBtnDoubleClicked(sender, new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left));
            e.Handled = true;
        }
        #endregion

    }
}
