/*
 * Edits an existing member. Window_Loaded binds the member grid to ViewModel.MemberInfo and
 * records the original phone number, which later decides whether a verification code is required.
 * Leaving the phone box sets IsEditPhone, and SetVerCodeVis then reveals the code row.
 * btnGetCode_Click requests a code and starts a one-second DispatcherTimer countdown held in
 * VerCodeSession's Key and Value, which blocks another request until the countdown reaches zero.
 * Confirm_Click validates the form, builds an EditMemberRequestDto with the session's staff and
 * store data, and calls MemberService.EditMember.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Request.SendVerCode;
using SOLRITRA.Client.DtoModel.VirtualKeyboard;
using SOLRITRA.Client.DtoModel.Response.SendVerCode;
using System.Windows.Threading;
using SOLRITRA.Client.CY.Pages;

namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// EditMemberWindow.xaml 的交互逻辑
    /// 编辑会员
    /// </summary>
    public partial class EditMemberWindow : Window
    {
        MemberManageWindow _parentWins = null;
        MemberService memberService = new MemberService();
        /// <summary>
        /// Last date picked in the birth-date popup, parsed from the picker's string; the request
        /// sends the text box value instead.
        /// </summary>
        private DateTime DateTime { get; set; }
        public MemberManageWindow ParentWindows
        {
            get { return _parentWins; }
            set { _parentWins = value; }
        }

        SendVerCodeService service = new SendVerCodeService();

        // DispatcherTimer 相比 timer有了一个线程控制的功能 
        DispatcherTimer timer = new DispatcherTimer();
        public string CountDownTime { get; set; }
        System.Threading.Timer ServerDateTimer = null;

        /// <summary>
        /// Two keyboards are built once: a numeric one for the phone and card boxes and a full one
        /// for text fields; btnKeyboard_Click only toggles which frame is visible.
        /// </summary>
        public EditMemberWindow()
        {
            InitializeComponent();
            Frame_fullKeyboard_Num.Content = new FullKeyboard(KeyboardStatus.Number);
            Frame_fullKeyboard.Content = new FullKeyboard();
        }

        /// <summary>
        /// MemberInfo must be filled before the window loads, because Window_Loaded and
        /// Confirm_Click dereference it.
        /// </summary>
        public EditMemberInfo ViewModel = new EditMemberInfo();
        /// <summary>
        /// Phone number as loaded, used as the baseline for deciding whether the phone was changed.
        /// </summary>
        public string PhoneNum = "";

        #region 确认编辑
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            var result = new SOLRITRA.Client.DtoModel.Response.Members.EditMemberResponseDto();

            string cardNo = txt_CardNo.Text;
            // A ticked CardCheckBox means the server generates the card number, which is why an
            // empty card box is accepted in that case.
            bool isCardAuto = CardCheckBox.IsChecked == true ? true : false;
            string name = txt_Name.Text;
            var sex = Utils.Enums.Sex.Unknown;
            // Only two outcomes are possible: an unchecked male radio maps to Female, so Unknown
            // never reaches the request.
            if (rb_sex.IsChecked == true)
                sex = Utils.Enums.Sex.Male;
            else
                sex = Utils.Enums.Sex.Female;
            string phone = txt_PhoneNum.Text;
            string code = txt_VerCode.Text;

            string BirthDate = txt_BirthDate.Text;
            Utils.Enums.CalendarType calendarType = Utils.Enums.CalendarType.SolarCalendar;
            if (CalendarType.IsChecked == true)
                calendarType = Utils.Enums.CalendarType.LunarCalendar;
            string remark = txt_Remark.Text;

            if (isCardAuto == false)
            {
                if (cardNo == "" || cardNo == null)
                {
                    DialogUtil.Toast(null, "请填写卡号");
                    return;
                }
            }

            if (name == null || name == "")
            {
                DialogUtil.Toast(null, "请填写姓名");
                return;
            }

            if (name.Length > 10)
            {
                DialogUtil.Toast(null, "姓名不能超过四位");
                return;
            }
            if (phone == null || phone == "")
            {
                DialogUtil.Toast(null, "请输入手机号");
                return;
            }
            // this.PhoneNum is the number captured in Window_Loaded, so a code is demanded only
            // when the typed phone differs from the loaded one.
            if (phone != this.PhoneNum)
            {
                SetVerCodeVis();
                if (code == null || code == "")
                {
                    DialogUtil.Toast(null, "请输入验证码");
                    return;
                }
            }

            // Creator and store fields come from the logged-in Session, and CreatorMerchantNo is
            // sent empty. VerCode is passed even when the phone is unchanged, in which case it may
            // be empty.
            var requestDto = new EditMemberRequestDto()
            {
                Id = ViewModel.MemberInfo.Id,
                AutoGenerateCardNo = isCardAuto,
                BirthDate = BirthDate,
                CalendarType = calendarType,
                CardNo = cardNo,
                CreatorCode = SOLRITRA.Utils.Session.StaffCode,
                CreatorMerchantNo = "",
                CreatorName = SOLRITRA.Utils.Session.StaffName,
                CreatorStoreId = SOLRITRA.Utils.Session.StoreId,
                StoreId = SOLRITRA.Utils.Session.StoreId,
                Name = name,
                Note = remark,
                PhoneNum = phone,
                Sex = sex,
                Token = Session.Token,
                VerCode = code
            };

            result = memberService.EditMember(requestDto);
            // Success needs both Status true and Message exactly "success"; any other message is
            // shown to the user as the error text.
            if (result.Status && result.Message == "success")
            {
                DialogUtil.Toast(null, "修改成功");
                // Setting DialogResult closes a window opened with ShowDialog and returns true to
                // the opener.
                this.DialogResult = true;
            }
            else
            {
                DialogUtil.Toast(null, result.Message);
            }
        }
        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region 发送验证码
        private void btnGetCode_Click(object sender, RoutedEventArgs e)
        {
            // A send is allowed only when no countdown is active, meaning Key is empty and Value
            // is 0. That is the state disTimer_Tick restores when a countdown ends.
            if ((VerCodeSession.Key == "" || VerCodeSession.Key == null) && VerCodeSession.Value == 0)
            {
                if (txt_PhoneNum.Text == "")
                {
                    txt_PhoneNum.Focus();
                    DialogUtil.Toast(null, "请输入手机号");
                }
                else
                {
                    var result = new VerCodeMemberResponseDto();
                    // The code goes to the number currently typed in the phone box, not the loaded
                    // one.
                    VerCodeMemberRequestDto requestDto = new VerCodeMemberRequestDto()
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        PhoneNum = this.txt_PhoneNum.Text,
                        SendType = 1,
                        Id = ""
                    };

                    result = this.service.SendVerCodeMember(requestDto);
                    if (result.Status && result.Message == "success")
                    {
                        DialogUtil.Toast(null, "验证码发送成功");
                        VerCodeSession.Key = "修改验证码";
                        // 120 ticks of one second each give a wait of about two minutes before
                        // another code can be requested.
                        VerCodeSession.Value = 120;
                        CountDown(VerCodeSession.Key);
                    }
                    else
                        DialogUtil.Toast(null, result.Message);
                }
            }
            else
            {
                Tools.LogHelper.Debug(VerCodeSession.Key + "-" + VerCodeSession.Value);
                DialogUtil.Toast(null, "验证码已发送,请稍后重试!");
                // This call only starts the timer if Value is still exactly 120; once the
                // countdown has started ticking it does nothing.
                CountDown(VerCodeSession.Key);
            }
        }

        /// <summary>
        /// Starts the timer only on the first call after a send, while Value is still 120. The Tick
        /// handler is removed before it is added, so repeated starts never attach it twice.
        /// </summary>
        private void CountDown(string keyName)
        {
            // 定时关闭
            if (keyName == VerCodeSession.Key)
            {
                if (VerCodeSession.Value == 120)
                {
                    // TimeSpan(long) counts 100-nanosecond ticks, so 1000*1000*10 = 10,000,000
                    // ticks = 1 second.
                    timer.Interval = new TimeSpan(1000 * 1000 * 10);
                    timer.Tick -= disTimer_Tick;
                    timer.Tick += disTimer_Tick;
                    timer.Start();
                }
            }
        }

        /// <summary>
        /// Each tick queues the label update, then decrements; at 0 the key is cleared and the
        /// button text restored, which lets btnGetCode_Click send again. The queued update runs
        /// after the decrement, so starting from 120 the label reads 119 down to 0 before reset.
        /// </summary>
        private void disTimer_Tick(object sender, EventArgs e)
        {
            if (VerCodeSession.Value == 0)
            {
                // Clearing Key while Value is 0 re-enables sending in btnGetCode_Click.
                VerCodeSession.Key = "";
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)(() =>
                {
                    btn_GetCode.Content = "发送验证码";
                }));
                timer.Stop();
            }
            else
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (ThreadStart)(() =>
                {
                    btn_GetCode.Content = VerCodeSession.Value + "后重发";
                }));

                VerCodeSession.Value--;
            }
        }

        #endregion
        private void CardCheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (CardCheckBox.IsChecked == true)
            { txt_CardNo.IsReadOnly = true; }
            else
                txt_CardNo.IsReadOnly = false;
        }

        #region 生日
        private void BirthDate_LostFocus(object sender, RoutedEventArgs e)
        {
            popChioce.IsOpen = false;
        }

        /// <summary>
        /// A new picker is built on each click. Choosing a date writes the text box, stores the
        /// parsed DateTime and closes the popup.
        /// </summary>
        private void btnBirthDate_Click(object sender, RoutedEventArgs e)
        {
            var d = new DateTime();
            var uc = new TDateTimeViewControl(d.ToString("yyyy-MM-dd"));
            uc.IsHms = false;
            uc.DateTimeOK += (dateTimeStr) =>
            {
                txt_BirthDate.Text = dateTimeStr;
                DateTime = Convert.ToDateTime(dateTimeStr);
                popChioce.IsOpen = false;
            };
            popChioce.PlacementTarget = this.txt_BirthDate;
            popChioce.Child = uc;
            // Acts as a toggle: a click while the popup is open closes it; otherwise the
            // false-then-true pair opens it against the birth-date box.
            if (popChioce.IsOpen == true)
                popChioce.IsOpen = false;
            else
            {
                popChioce.IsOpen = false;
                popChioce.IsOpen = true;
            }
        }
        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the edit flag so the code row starts hidden and the grid starts 300 high.
            ViewModel.IsEditPhone = false;
            this.gr_Member.DataContext = ViewModel.MemberInfo;
            PhoneNum = ViewModel.MemberInfo.PhoneNum;
            // The radio buttons start at 男/阳历; they show the member's own sex and calendar.
            rb_female.IsChecked = ViewModel.MemberInfo.Sex == Utils.Enums.Sex.Female;
            // A checked calendar box means lunar calendar; Confirm_Click reads it back the same
            // way.
            CalendarType.IsChecked = ViewModel.MemberInfo.CalendarType == Utils.Enums.CalendarType.LunarCalendar;
            SetVerCodeVis();
            txt_Name.Focus();
        }

        /// <summary>
        /// While the phone differs from the loaded one, the code row is shown and the grid grows
        /// from 300 to 350. Hidden rather than Collapsed keeps the row's layout slot.
        /// </summary>
        void SetVerCodeVis()
        {
            if (ViewModel.IsEditPhone)
            {
                gr_Iphone.Visibility = Visibility.Visible;
                gr_Member.Height = 350;
            }
            else
            {
                gr_Iphone.Visibility = Visibility.Hidden;
                gr_Member.Height = 300;
            }
        }

        #region 手机号码改变触发验证码
        /// <summary>
        /// 手机号码改变触发验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_PhoneNum_LostFocus(object sender, RoutedEventArgs e)
        {
            // Compared with the phone captured in Window_Loaded: the two-way binding has already
            // copied the text box into MemberInfo.PhoneNum when this handler runs.
            var tb = sender as TextBox;
            var phone = tb.Text;
            if (phone != PhoneNum)
            {
                ViewModel.IsEditPhone = true;
            }
            else
                ViewModel.IsEditPhone = false;
            SetVerCodeVis();
        }
        #endregion
        #region 虚拟键盘
        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // The phone and card boxes get the numeric keyboard; name and remark get the full one.
            // The popup's anchor is taken from whichever box has focus.
            if (txt_PhoneNum.IsFocused|| txt_CardNo.IsFocused)
            {
                if (txt_PhoneNum.IsFocused)
                    PopupVirtualKeyboard.PlacementTarget = txt_PhoneNum;
                if (txt_CardNo.IsFocused)
                    PopupVirtualKeyboard.PlacementTarget = txt_CardNo;
                PopupVirtualKeyboard.PlacementTarget = txt_PhoneNum;
                Frame_fullKeyboard_Num.Visibility = Visibility.Visible;
                Frame_fullKeyboard.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (txt_Name.IsFocused)
                    PopupVirtualKeyboard.PlacementTarget = txt_Name;
                if (txt_Remark.IsFocused)
                    PopupVirtualKeyboard.PlacementTarget = txt_Remark;
                Frame_fullKeyboard_Num.Visibility = Visibility.Collapsed;
                Frame_fullKeyboard.Visibility = Visibility.Visible;
            }

            // Closing and then reopening makes the popup reposition at the current target, even if
            // it was already open.
            PopupVirtualKeyboard.IsOpen = false;
            PopupVirtualKeyboard.IsOpen = true;
        }
        #endregion
    }
}
