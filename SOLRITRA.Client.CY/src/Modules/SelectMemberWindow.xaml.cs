/*
 * Lets the user search members by keyword, pick one from a grid and, when required, confirm that
 * member's pay password before returning. The find command queries the member service inside a
 * loading overlay and replaces the whole DataContext with a fresh view model holding the results.
 * Confirm reads the grid selection and may ask the service whether a pay password is set, then
 * open SelectMemberValidPayPasswordWindow. Only after that does it publish SelectedItem and
 * PayPassword and close with DialogResult true.
 */
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SOLRITRA.Utils.Enums;
using SOLRITRA.Client.DtoModel.Response.Members;

namespace SOLRITRA.Client.CY.Modules
{
    /// <summary>
    /// SelectMemberWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMemberWindow : Window
    {
        /// <summary>
        /// 选中的会员
        /// </summary>
        public DtoModel.Response.Members.MemberSingleDtoExtend SelectedItem { get; private set; }
        /// <summary>
        /// 支付密码
        /// </summary>
        public string PayPassword { get; private set; }

        /// <summary>
        /// Decides whether confirm runs the pay password step. The parameterless constructor turns
        /// it on, and the other constructor takes it from the caller.
        /// </summary>
        bool IsValidPayPassword = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectMemberWindow()
        {
            InitializeComponent();
            IsValidPayPassword = true;
            Title = "查找会员";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isValidPayPassword">是否验证支付密码</param>
        /// <param name="title">标题</param>
        public SelectMemberWindow(bool isValidPayPassword, string title = "查找会员")
        {
            InitializeComponent();
            IsValidPayPassword = isValidPayPassword;
            Title = title;
        }


        #region Command Event

        /// <summary>
        /// 关闭窗口 - CommandBinding Executed执行方法
        /// </summary>
        private void CommandBinding_Close_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 查询 - CommandBinding Executed执行方法
        /// </summary>
        private void CommandBinding_Find_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewModel.SelectMemberViewModel context = this.DataContext as ViewModel.SelectMemberViewModel;
            // A null or empty search key stops here with a toast, and no request is sent.
            if (string.IsNullOrEmpty(context.SearchKey))
            {
                DialogUtil.Toast(null, "请输入搜索内容", 500, false);
                return;
            }
            MemberService memberService = new MemberService();
            DialogUtil.Loading(this, new Action(() =>
            {
                try
                {
                    // Page 1 with a page size of 10000 asks for the matches in a single page, and
                    // SearchType -1 is passed unchanged.
                    DtoModel.Response.Members.MemberListResponseDto response = memberService.GetMemberList(
                        new DtoModel.Request.Members.MemberListRequestDto()
                        {
                            KeyWord = context.SearchKey,
                            PageIndex = 1,
                            PageSize = 10000,
                            SearchType = -1,
                            StoreId = SOLRITRA.Utils.Session.StoreId,
                            Token = SOLRITRA.Utils.Session.Token
                        });
                    
                    // This stays null when the request fails, so after the error is shown the grid
                    // is reset to an empty view model. On success an empty result still replaces
                    // the list, and a toast is added.
                    ViewModel.SelectMemberViewModel newDataContext = null;
                    if (!response.Status)
                    {
                        DialogUtil.ShowError(this, response.Message, DialogIcon.None);
                    }
                    else
                    {
                        newDataContext = new ViewModel.SelectMemberViewModel();
                        newDataContext.TotalNumber = response.TotalNumber;
                        newDataContext.MemberList = response.Data;
                        if (response.Data == null || response.Data.Count == 0)
                        {
                            DialogUtil.Toast(null, "未找到会员信息", 1500, false);
                        }
                    }

                    if (newDataContext == null) newDataContext = new ViewModel.SelectMemberViewModel();
                    // Copying the search key into the new view model keeps the typed query visible
                    // after DataContext is replaced.
                    newDataContext.SearchKey = context.SearchKey;
                    // DataContext and the selection change through the Dispatcher. Index 0
                    // highlights the first result, so confirm can be pressed at once.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        this.DataContext = newDataContext;
                        this.grdMembers.SelectedIndex = 0;
                    }));
                }
                catch (Exception ex)
                {
                    DialogUtil.ExceptionBox(null, ex, true);
                }
            }), "请稍后...", true);
        }

        #endregion

        #region Button Event

        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            MemberSingleDtoExtend selectedMember = this.grdMembers.SelectedItem as MemberSingleDtoExtend;

            if (selectedMember == null)
            {
                DialogUtil.Toast(null, "请选择会员", 500, false);
            }
            else
            {
                // The pay password step calls the service synchronously on the UI thread. A failed
                // HasSetPayPass shows a toast and returns, and the window stays open.
                if (IsValidPayPassword)
                {
                    MemberService service = new MemberService();
                    DtoModel.Response.Members.MemberHasSetPayPassResponseDto hasSetPayPassResponse = service.HasSetPayPass(new MemberHasSetPayPassRequestDto()
                    {
                        Token = Session.Token,
                        StoreId = Session.StoreId,
                        CardNo = selectedMember.CardNo
                    });
                    if (!hasSetPayPassResponse.Status)
                    {
                        DialogUtil.Toast(null, hasSetPayPassResponse.Message, 500, false);
                        return;
                    }
                    // Code "01" opens the password window owned by this one. Any other successful
                    // code skips it, and PayPassword stays null. Cancelling the password window
                    // returns without selecting anything.
                    if (hasSetPayPassResponse.Code == "01")
                    {
                        SelectMemberValidPayPasswordWindow dialog = new SelectMemberValidPayPasswordWindow(selectedMember.CardNo);
                        if (!SOLRITRA.Client.CY.Modules.Util.WindowExtension.ShowDialog(dialog, this).Value)
                        {
                            return;
                        }
                        else
                        {
                            this.PayPassword = dialog.PayPassword;
                        }
                    }
                }

                // SelectedItem is set before DialogResult, so the caller sees it once ShowDialog
                // returns.
                this.SelectedItem = selectedMember;
                this.DialogResult = true;
            }
        }

        private void btnKeyboard_Click(object sender, RoutedEventArgs e)
        {
            // Closing and then reopening the popup makes every click show the virtual keyboard,
            // even if it was already open, 10 units above its normal offset.
            this.PopupVirtualKeyboard.VerticalOffset = -10;
            this.PopupVirtualKeyboard.IsOpen = false;
            this.PopupVirtualKeyboard.IsOpen = true;
        }
        #endregion

    }
}
