/*
 * Registers a new member from a touch-screen form, with an on-screen keyboard and a 120-second
 * wait between verification-code requests. The form fields go through validation in Confirm_Click
 * and are then sent in one EditMember request to MemberService. btnGetCode_Click asks
 * SendVerCodeService to send a code to the phone number. It then starts a DispatcherTimer whose
 * ticks count VerCodeSession.Value down and relabel the send button. The countdown state lives in
 * VerCodeSession rather than in this window, so each request and its wait are governed by that
 * shared Key/Value pair.
 */
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Pages;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.DtoModel.Response.SendVerCode;
using SOLRITRA.Client.Service;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Tools;

namespace SOLRITRA.Client.CY.Views.Member
{
    public partial class AddMemberWindow : Window
    {
        /// <summary>
        /// Calls made through this service are synchronous, so the UI thread waits until EditMember
        /// returns.
        /// </summary>
        MemberService memberService = new MemberService();
        private SendVerCodeService service = new SendVerCodeService();
        private Timer ServerDateTimer = null;
        /// <summary>
        /// Ticks once per second while a code countdown runs; it is started by CountDown and
        /// stopped by disTimer_Tick when the count reaches zero.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        public AddMemberWindow()
        {
            // Two keyboard instances are kept, a numeric one and a full one, and btnKeyboard_Click
            // shows exactly one of them depending on the focused field.
            InitializeComponent();
            FullKeyboard fullKeyboard = new FullKeyboard(DtoModel.VirtualKeyboard.KeyboardStatus.Number);
            Frame_fullKeyboard_Num.Content = fullKeyboard;
            fullKeyboard = new FullKeyboard();
            Frame_fullKeyboard.Content = fullKeyboard;
        }

        #region Public Properties
        /// <summary>
        /// 父窗口
        /// </summary>
        private MemberManageWindow _parentWins;
        public MemberManageWindow ParentWindows
        {
            get
            {
                return _parentWins;
            }
            set
            {
                _parentWins = value;
            }
        }

        private DateTime DateTime
        {
            get;
            set;
        }

        public string CountDownTime
        {
            get;
            set;
        }
        #endregion



        #region Public Methods
        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a toast and returns without
        /// calling the service. Birth date and remark are never checked, so they may be sent empty.
        /// </summary>
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            DtoModel.Response.Members.EditMemberResponseDto response = new DtoModel.Response.Members.EditMemberResponseDto();
            var cardNo = txt_CardNo.Text;
            // IsChecked is a bool?, and .Value throws if the checkbox is ever indeterminate.
            var autoGenerateCardNo = CardCheckBox.IsChecked.Value;
            var name = txt_Name.Text;
            // rb_sex is the 男 button, so every other state is sent as Female and Unknown is never
            // sent.
            Sex sex = Sex.Unknown;
            if (rb_sex.IsChecked == true)
                sex = Sex.Male;
            else
                sex = Sex.Female;
            var phone = txt_PhoneNum.Text;
            var verCode = txt_VerCode.Text;
            var birthDate = txt_BirthDate.Text;
            CalendarType calendarType = SOLRITRA.Utils.Enums.CalendarType.SolarCalendar;
            if (CalendarType.IsChecked == true)
                calendarType = SOLRITRA.Utils.Enums.CalendarType.LunarCalendar;
            var passWord = txt_PassWord.Password;
            var repeatPassWord = txt_RepeatPassWord.Password;
            var remark = txt_Remark.Text;

            // The card number is required only when auto-generation is off. When it is on,
            // whatever text the box holds is still sent as CardNo.
            if (!autoGenerateCardNo && (cardNo == "" || cardNo == null))
            {
                DialogUtil.Toast(null, "请填写卡号", 500);
                return;
            }

            if (name == null || name == "")
            {
                DialogUtil.Toast(null, "请填写姓名", 500);
                return;
            }

            if (name.Length > 10)
            {
                DialogUtil.Toast(null, "姓名不能超过四位", 500);
                return;
            }

            if (phone == null || phone == "")
            {
                DialogUtil.Toast(null, "请输入手机号", 500);
                return;
            }

            if (verCode == null || verCode == "")
            {
                DialogUtil.Toast(null, "请输入验证码", 500);
                return;
            }

            if (passWord == null || passWord == "")
            {
                DialogUtil.Toast(null, "请输入密码", 500);
                return;
            }
            if (repeatPassWord == null || repeatPassWord == "")
            {
                DialogUtil.Toast(null, "请确认密码", 500);
                return;
            }
            if (passWord != repeatPassWord)
            {
                DialogUtil.Toast(null, "两次输入的密码不一致", 500);
                return;
            }

            // The typed password goes out as PayPass; the repeat field is used only for the match
            // check above.
            response = memberService.EditMember(new DtoModel.Request.Members.EditMemberRequestDto
            {
                AutoGenerateCardNo = autoGenerateCardNo,
                BirthDate = birthDate,
                CalendarType = calendarType,
                CardNo = cardNo,
                CreatorCode = Session.StaffCode,
                CreatorMerchantNo = "",
                CreatorName = Session.StaffName,
                CreatorStoreId = Session.StoreId,
                StoreId = Session.StoreId,
                Name = name,
                Note = remark,
                PayPass = passWord,
                PhoneNum = phone,
                Sex = sex,
                Token = Session.Token,
                VerCode = verCode
            });
            // Success needs both Status true and the exact message "success"; any other
            // combination is logged and shown to the user as a toast.
            if (response.Status && response.Message == "success")
            {
                DialogUtil.Toast(null, "注册成功", 500);
                // Setting DialogResult closes the window and makes ShowDialog return true, which
                // is only valid when the window was opened modally.
                DialogResult = true;
            }
            else
            {
                LogHelper.Error("注册会员:" + response.Message);
                DialogUtil.Toast(null, response.Message, 500);
            }
        }



        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window without setting DialogResult, so a ShowDialog caller receives
            // false.
            Close();
        }
        #endregion

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetCode_Click(object sender, RoutedEventArgs e)
        {
            // A new code can be requested only when no countdown is pending, meaning Key is empty
            // and Value is 0; disTimer_Tick restores exactly that state when it finishes.
            if ((VerCodeSession.Key == "" || VerCodeSession.Key == null) && VerCodeSession.Value == 0)
            {
                // Only emptiness is checked here; the number's format is left to the server.
                if (txt_PhoneNum.Text == "")
                {
                    txt_PhoneNum.Focus();
                    DialogUtil.Toast(null, "请输入手机号", 500);
                }
                else
                {
                    VerCodeMemberResponseDto vertCodeReponseDto = new VerCodeMemberResponseDto();
                    vertCodeReponseDto = service.SendVerCodeMember(new DtoModel.Request.SendVerCode.VerCodeMemberRequestDto
                    {
                        StoreId = Session.StoreId,
                        Token = Session.Token,
                        PhoneNum = txt_PhoneNum.Text,
                        SendType = 1,//添加会员
                        Id = ""
                    });
                    if (vertCodeReponseDto.Status && vertCodeReponseDto.Message == "success")
                    {
                        DialogUtil.Toast(null, "验证码发送成功", 500);
                        // Setting Value to 120 is what lets CountDown start the timer, because
                        // CountDown acts only when it sees exactly 120.
                        VerCodeSession.Key = "新增验证码";
                        VerCodeSession.Value = 120;
                        CountDown(VerCodeSession.Key);
                    }
                    else
                        DialogUtil.Toast(null, vertCodeReponseDto.Message, 500);
                }
            }
            else
            {
                LogHelper.Debug(VerCodeSession.Key + "-" + VerCodeSession.Value);
                DialogUtil.Toast(null, "验证码已发送,请稍后重试!", 500);
                // CountDown does nothing here unless Value is still 120, which only happens before
                // the first tick. An already running countdown is therefore left alone.
                CountDown(VerCodeSession.Key);
            }
        }
        /// <summary>
        /// 自动生成卡号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Making the box read-only matches Confirm_Click, which skips the card-number
            // requirement while auto-generation is checked.
            if (CardCheckBox.IsChecked == true)
            {
                txt_CardNo.IsReadOnly = true;
            }
            else
                txt_CardNo.IsReadOnly = false;

        }
        /// <summary>
        /// 失去焦点时关闭日期选择弹窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BirthDate_LostFocus(object sender, RoutedEventArgs e)
        {
            popChioce.IsOpen = false;
        }

        private void btnBirthDate_Click(object sender, RoutedEventArgs e)
        {
            // new DateTime() is the default value, so the picker is given "0001-01-01" as its
            // starting text.
            TDateTimeViewControl control = new TDateTimeViewControl(new DateTime().ToString("yyyy-MM-dd"));
            control.IsHms = false;
            control.DateTimeOK += (dateTimeStr) =>
            {
                txt_BirthDate.Text = dateTimeStr;
                // Convert.ToDateTime throws a FormatException if the picker returns text it cannot
                // parse.
                DateTime = Convert.ToDateTime(dateTimeStr);
                popChioce.IsOpen = false;
            };
            popChioce.PlacementTarget = txt_BirthDate;
            popChioce.Child = control;
            // A second click on the button closes an open picker; otherwise the picker opens
            // anchored under the birth-date box.
            if (popChioce.IsOpen)
            {
                popChioce.IsOpen = false;
            }
            else
            {
                popChioce.IsOpen = false;
                popChioce.IsOpen = true;
            }
        }

        private void CountDown(string keyName)
        {
            // Callers in this class always pass VerCodeSession.Key, so the guard only matters for
            // other callers.
            if (keyName == VerCodeSession.Key)
            {
                if (VerCodeSession.Value == 120)
                {
                    timer.Interval = new TimeSpan(0, 0, 0, 1);
                    // Removing the handler before adding it keeps a single subscription, so
                    // repeated starts cannot make the count drop by two or more per second.
                    timer.Tick -= disTimer_Tick;
                    timer.Tick += new EventHandler(disTimer_Tick);//起个Timer 一直减到
                    timer.Start();
                }
            }
        }
        //重置验证码
        void disTimer_Tick(object sender, EventArgs e)
        {
            // Trace from 120: the first tick queues the label update and decrements Value to 119.
            // The queued update reads Value when it runs, so the button shows "119后重发". The labels
            // continue down to "0后重发", and on the next tick Value is 0, so the key is cleared, the
            // label is reset and the timer stops.
            if (VerCodeSession.Value == 0)
            {
                VerCodeSession.Key = "";
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                {
                    btn_GetCode.Content = "发送验证码";
                }));
                timer.Stop();//记数完毕时停止buttonTime 
            }
            else
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(() =>
                {
                    btn_GetCode.Content = VerCodeSession.Value + "后重发";
                }));
                VerCodeSession.Value--;
            }
        }


        /// <summary>
        /// 键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // If none of these fields has focus, PlacementTarget keeps its previous value and the
            // full keyboard is shown.
            if (txt_CardNo.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_CardNo;
            if (txt_Name.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_Name;
            if (txt_PhoneNum.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_PhoneNum;
            if (txt_VerCode.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_VerCode;
            if (txt_PassWord.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_PassWord;
            if (txt_RepeatPassWord.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_RepeatPassWord;
            if (txt_Remark.IsFocused)
                PopupVirtualKeyboard.PlacementTarget = txt_Remark;
            // Card number, phone and both password fields get the numeric keyboard; name,
            // verification code and remark get the full one.
            if (txt_CardNo.IsFocused || txt_PhoneNum.IsFocused || txt_PassWord.IsFocused || txt_RepeatPassWord.IsFocused)
            {
                Frame_fullKeyboard_Num.Visibility = Visibility.Visible;
                Frame_fullKeyboard.Visibility = Visibility.Collapsed;
            }
            else
            {
                Frame_fullKeyboard_Num.Visibility = Visibility.Collapsed;
                Frame_fullKeyboard.Visibility = Visibility.Visible;
            }
            // Closing and then reopening the popup makes it reposition under the newly chosen
            // PlacementTarget even when it is already open.
            PopupVirtualKeyboard.IsOpen = false;
            PopupVirtualKeyboard.IsOpen = true;

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing the name box on load gives the keyboard button a target before the user
            // touches any field.
            txt_Name.Focus();
        }


    }
}
