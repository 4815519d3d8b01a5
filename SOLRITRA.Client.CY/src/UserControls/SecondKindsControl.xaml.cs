/*
 * Shows a category button with a count badge: KindName becomes the button caption, DishNum drives
 * a badge that collapses at zero, and KindCode is only stored for whoever reads it. Clicks on the
 * button are re-raised as UserControlBtnClicked with the button as sender.
 */
using System;
using System.Windows;

namespace SOLRITRA.Client.CY.UserControls
{
    /// <summary>
    /// SecondKindsControl.xaml 的交互逻辑
    /// </summary>
    public partial class SecondKindsControl
    {
        #region 属性
        //类型名称
        public static readonly DependencyProperty KindNameProperty = DependencyProperty.Register("KindName", typeof(string), typeof(SecondKindsControl), new PropertyMetadata("-----", KindNameChange));
        //类型编码
        public static readonly DependencyProperty KindCodeProperty = DependencyProperty.Register("KindCode", typeof(string), typeof(SecondKindsControl));

        /// <summary>
        /// The default of 1000000 means DishNumChange does not run until a different value is set,
        /// so the badge keeps its XAML state until then; setting exactly 1000000 first also leaves
        /// it untouched.
        /// </summary>
        public static DependencyProperty DishNumProperty = DependencyProperty.Register("DishNum", typeof(int), typeof(SecondKindsControl), new PropertyMetadata(1000000, DishNumChange));

        public string KindName
        {
            get { return (string)GetValue(KindNameProperty); }
            set { SetValue(KindNameProperty, value); }
        }
        /// <summary>
        /// 改变属性的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void KindNameChange(object sender, DependencyPropertyChangedEventArgs args)
        {
            var uc = (SecondKindsControl)sender;
            var kindName = uc.FindName("kindName") as System.Windows.Controls.Button;
            kindName.Content = (string)args.NewValue;
        }

        public string KindCode
        {
            get { return (string)GetValue(KindCodeProperty); }
            set { SetValue(KindCodeProperty, value); }
        }

        public int DishNum
        {
            get { return (int)GetValue(DishNumProperty); }
            set { SetValue(DishNumProperty, value); }
        }

        /// <summary>
        /// 改变属性的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void DishNumChange(object sender, DependencyPropertyChangedEventArgs args)
        {
            var uc = (SecondKindsControl)sender;
            var dishNum = uc.FindName("dishNum") as System.Windows.Controls.TextBlock;
            dishNum.Text = args.NewValue.ToString();

            // Example: DishNum 0 hides the text and shrinks the parent Border to height 0; DishNum
            // 3 shows "3" with the Border at height 20.
            if ((int)args.NewValue == 0)
            {
                dishNum.Visibility = Visibility.Hidden;
                // dishNum's Parent is cast to Border without a check, so the XAML must keep that
                // TextBlock directly inside a Border.
                System.Windows.Controls.Border badgeBorder = (System.Windows.Controls.Border)dishNum.Parent;
                badgeBorder.Height = 0;
            }
            else
            {
                dishNum.Visibility = Visibility.Visible;
                System.Windows.Controls.Border badgeBorder = (System.Windows.Controls.Border)dishNum.Parent;
                badgeBorder.Height = 20;
            }
           
        }
        #endregion

        #region 方法
        public SecondKindsControl()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        //定义委托
        public delegate void BtnClickHandle(object sender, EventArgs e);
        //按钮事件
        public event BtnClickHandle UserControlBtnClicked;
        #endregion

        #region 控件事件
        /// <summary>
        /// Forwards the original button as sender with fresh EventArgs; nothing happens if no
        /// handler is attached.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            //调用委托
            if (UserControlBtnClicked != null)
                UserControlBtnClicked(sender, new EventArgs());
        }
        #endregion
    }
}
