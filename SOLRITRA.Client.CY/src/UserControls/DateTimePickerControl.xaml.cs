/*
 * A date-time field that opens a popup picker seeded with the text it currently shows. When the
 * picker confirms, the chosen string is written back to that text and parsed into the DateTime
 * property.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// DateTimePickerControl.xaml 的交互逻辑
    /// </summary>
    public partial class DateTimePickerControl : UserControl
    {
        public DateTimePickerControl()
        {
            InitializeComponent();
        }
        public DateTimePickerControl(string txt) : this() { }
        /// <summary>
        /// Stays DateTime.MinValue until a value is confirmed in the popup; as a plain property it
        /// cannot be a binding target.
        /// </summary>
        public DateTime DateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 点击时间确定.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void iconButton1_Click(object sender, RoutedEventArgs e)
        {
            var dateTimeOpt = new TDateTimeViewControl(textBlock1.Text);
            dateTimeOpt.IsHms = true;
            dateTimeOpt.DateTimeOK += (string dateTimeStr) =>
            {
                textBlock1.Text = dateTimeStr;
                // Parsed with the current culture; a string it cannot read throws FormatException
                // before the popup is closed.
                this.DateTime = Convert.ToDateTime(dateTimeStr);
                popChioce.IsOpen = false;
            };
            popChioce.PlacementTarget = border1;
            popChioce.Child = dateTimeOpt;
            // Closing first means a click while the popup is already open reopens it with the new
            // picker and placement.
            popChioce.IsOpen = false;
            popChioce.IsOpen = true;
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
