/*
 * A dish tile control that forwards a general click and a sell-out click to public events, and
 * exposes the text of its dishNum element through MyText.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.DtoModel.ViewModel;
using SOLRITRA.Client.CY.Helper;
using SOLRITRA.Client.Service;
using System.Windows.Interop;
using SOLRITRA.Client.Model;
using SOLRITRA.Client.CY.Pages;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// DishImageListControls.xaml 的交互逻辑
    /// </summary>
    public partial class DishImageListControls : System.Windows.Controls.UserControl
    {
        private string myText;

        public DishImageListControls()
        {
            InitializeComponent();
        }
        public string MyText
        {
            // Reads the displayed text directly, so the value reflects whatever dishNum currently
            // shows.
            get { return this.dishNum.Text; }
            set { this.myText = value; }
        }
        public delegate void BtnClickHandle(Object sender, System.Windows.RoutedEventArgs e);
        public event BtnClickHandle UserControlBtnClicked;
        /// <summary>
        /// Unlike the sell-out handler, this one leaves the original click unhandled, so it keeps
        /// bubbling to ancestors after subscribers run.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
                if (this.UserControlBtnClicked != null)
                    this.UserControlBtnClicked(sender, new RoutedEventArgs());
        }

        #region 按钮Click逻辑
        public delegate void BtnSellOutClickHandle(Object sender, System.Windows.RoutedEventArgs e);
        public event BtnSellOutClickHandle BtnSellOutClicked;
        /// <summary>
        /// Marks the click handled after forwarding, so enclosing elements do not also receive it.
        /// </summary>
        private void btnSellOut_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BtnSellOutClicked != null)
                this.BtnSellOutClicked(sender, new RoutedEventArgs());
            e.Handled = true;
        }
        #endregion
    }
}
