/*
 * A date and optional time picker whose only output is the DateTimeOK callback, which receives a
 * string. OK builds that string from the calendar selection and three hour, minute and second text
 * blocks, while closing hands back formerDateTimeStr, the text given to the constructor, so the
 * caller can restore the earlier value. Clicking a time field opens the shared popChioce popup
 * with a picker seeded from that field, and the picker's callback writes the choice back and
 * closes the popup. IsHms must be set before the control loads, because Loaded decides whether the
 * time panel is shown.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// TDateTimeViewControl.xaml 的交互逻辑
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class TDateTimeViewControl : UserControl
    {
        #region 属性
        //是否显示时分秒
        public bool IsHms { get; set; }

        #endregion

        #region 变量
        //时间内容
        public Action<string> DateTimeOK;

        /// <summary>
        /// Empty unless the string constructor is used, so closing a control built with the default
        /// constructor reports an empty string.
        /// </summary>
        private string formerDateTimeStr = string.Empty;
        #endregion

        #region 构造函数
        public TDateTimeViewControl()
        {
            InitializeComponent();
        }
        public TDateTimeViewControl(string txt)
            : this()
        {
            formerDateTimeStr = txt;
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 是否含有时分秒或只含有时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each load starts the time at 00:00:00; HmsPanel is made Hidden rather than
            // Collapsed, so it still takes its layout space.
            textBlockhh.Text = "00";
            textBlockmm.Text = "00";
            textBlockss.Text = "00";

            if (this.IsHms) HmsPanel.Visibility = Visibility.Visible;
            else HmsPanel.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iBtnCloseView_Click(object sender, RoutedEventArgs e)
        {
            OnDateTimeContent(formerDateTimeStr);
        }
        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DateTime? dateTimeDate = null;
            if (!calDate.SelectedDate.HasValue)
            {
                // With no date picked, today's date is used.
                dateTimeDate = DateTime.Now.Date;
            }
            else
            {
                dateTimeDate = calDate.SelectedDate;
            }
            DateTime dateTimeValue = Convert.ToDateTime(dateTimeDate);
            string strTime = "00:00:00";
            strTime = textBlockhh.Text + ":" + textBlockmm.Text + ":" + textBlockss.Text;
            // In a custom .NET format string '/' is replaced by the current culture's date
            // separator, so the output is not always slash-separated.
            string strDate = dateTimeValue.ToString("yyyy/MM/dd");
            string dateTimeStr;
            // Example: with IsHms on and the fields at 09, 05 and 00, the result is the date, a
            // space and "09:05:00"; with IsHms off the time fields are ignored.
            if (IsHms) dateTimeStr = strDate + " " + strTime;
            else dateTimeStr = strDate;

            OnDateTimeContent(dateTimeStr);
        }
        /// <summary>
        /// 现在点击按钮时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNow_Click(object sender, RoutedEventArgs e)
        {
            popChioce.IsOpen = false;
            DateTime now = DateTime.Now;
            // PadLeft keeps two digits, e.g. minute 7 becomes "07".
            textBlockhh.Text = now.Hour.ToString().PadLeft(2, '0');
            textBlockmm.Text = now.Minute.ToString().PadLeft(2, '0');
            textBlockss.Text = now.Second.ToString().PadLeft(2, '0');
        }
        /// <summary>
        /// 零点点击按钮时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZero_Click(object sender, RoutedEventArgs e)
        {
            popChioce.IsOpen = false;
            textBlockhh.Text = "00";
            textBlockmm.Text = "00";
            textBlockss.Text = "00";
        }
        /// <summary>
        /// 今天结束时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, RoutedEventArgs e)
        {
            popChioce.IsOpen = false;
            textBlockhh.Text = "23";
            textBlockmm.Text = "59";
            textBlockss.Text = "59";
        }

        #region 小时

        //小时
        private void textBlockhh_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (popChioce.IsOpen)
            {
                popChioce.IsOpen = false;
            }
            //打开并设置当前小时的位置
            THourViewControl hcontrol = new THourViewControl(textBlockhh.Text);
            // The new picker starts at the current hour text; choosing an hour writes it back and
            // closes the popup.
            hcontrol.HourClick += (hourstr) =>
            {
                textBlockhh.Text = hourstr;
                popChioce.IsOpen = false;

            };
            popChioce.PlacementTarget = HmsPanel;
            popChioce.Child = hcontrol;
            popChioce.IsOpen = true;
        }
        #endregion

        #region 分钟
        //分钟
        private void textBlockmm_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Replaces the popup's child with a new minute picker and opens it.
            TMinSexViewControl scontrol = new TMinSexViewControl(textBlockmm.Text);
            scontrol.MinClick += (minStr) =>
            {
                textBlockmm.Text = minStr;
                popChioce.IsOpen = false;
            };
            popChioce.PlacementTarget = HmsPanel;
            popChioce.Child = scontrol;
            popChioce.IsOpen = true;
        }
        #endregion

        #region 秒钟
        //秒钟
        private void textBlockss_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (popChioce.IsOpen)
            {
                popChioce.IsOpen = false;
            }
            TMinSexViewControl scontrol = new TMinSexViewControl(textBlockss.Text);
            // The minute picker is reused for seconds by retitling it; its MinClick then reports
            // the chosen second.
            scontrol.textBlockTitle.Text = "秒    钟";
            scontrol.MinClick += (secondStr) =>
            {
                textBlockss.Text = secondStr;
                popChioce.IsOpen = false;
            };
            popChioce.PlacementTarget = HmsPanel;
            popChioce.Child = scontrol;
            popChioce.IsOpen = true;
        }
        #endregion
        /// <summary>
        /// 日历点击后释放鼠标捕捉
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calDate_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            //监视当前是否点击到calendaritem
            //如果其点击到了，清除窗体上的鼠标捕捉
            if (Mouse.Captured is CalendarItem)
            {
                // The calendar can keep mouse capture after a date click, which would swallow the
                // next click elsewhere, such as on OK; releasing it lets that click through.
                Mouse.Capture(null);
            }
        }

        #endregion
        #region  自定义方法
        protected void OnDateTimeContent(string dateTimeStr)
        {

            // Does nothing if DateTimeOK has no subscriber.
            if (DateTimeOK != null)
                DateTimeOK(dateTimeStr);
        }
        #endregion
    }
}
