/*
 * Implements a six-tab member management window: member list, consumption records, recharge
 * records, integral records, recharge revocations and deductions. Each tab's Get…List method reads
 * that tab's time, keyword and search-type controls, calls MemberService, and stores the results
 * in one shared MemberListViewModel that is also the DataContext. The shared PageIndex, PageCount
 * and Count fields describe whichever tab was queried last, while a separate PageInfo per tab
 * remembers that tab's own position. SetPage copies one PageInfo into the shared fields and
 * rebuilds up to five page buttons. Searches and tab switches query from page 1, while the
 * previous, next and page buttons re-query with isRefresh false so the buttons they arranged
 * survive. Row actions such as add, edit, delete, recharge, cut payment, revoke and detail open
 * dialogs or call the service, then reload the list.
 */
using SOLRITRA.Client.DtoModel.Request.Members;
using SOLRITRA.Client.DtoModel.Response.Members;
using SOLRITRA.Client.Service.Members;
using SOLRITRA.Client.CY.Modules;
using SOLRITRA.Client.CY.Modules.Util;
using SOLRITRA.Client.CY.UserControls;
using SOLRITRA.Client.CY.ViewModel;
using Tools;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Data;
using System.Diagnostics;
namespace SOLRITRA.Client.CY.Views.Member
{
    /// <summary>
    /// MemberManageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MemberManageWindow : Window
    {
        #region 属性

        /// <summary>
        /// 父窗口
        /// </summary>
        private MainWindows _parentWin;
        /// <summary>
        /// Holds the main window whose PopupVirtualKeyboard and HasVirtualKeyboard flag the
        /// keyboard handler toggles; it must be set before that handler runs, because the handler
        /// reads the backing field directly.
        /// </summary>
        public MainWindows ParentWindow
        {
            get
            {
                return _parentWin;
            }
            set
            {
                _parentWin = value;
            }
        }

        /// <summary>
        /// 会员操作相关服务
        /// </summary>
        MemberService service = new MemberService();
        /// <summary>
        /// 界面数据集
        /// </summary>
        MemberListViewModel ViewModel = new MemberListViewModel();

        #endregion

        #region 窗口初始化

        /// <summary>
        /// 构造
        /// </summary>
        public MemberManageWindow( )
        {
            InitializeComponent();
        }

       

        /// <summary>
        /// Runs once the window has loaded and must come before any query. It fixes PageSize at 10,
        /// sets the default time ranges, binds the view model and selects the first entry in the
        /// three search-type combo boxes.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            #region 注册键盘按钮事件
            // Each of the six search boxes, one per tab, gets a back-reference to this window and
            // the same placeholder prompt.
            search_Member.ParentmemberWindows = this;
            search_Member.TitleMessage = "请输入卡号、手机号、姓名";
            search_Consume.ParentmemberWindows = this;
            search_Consume.TitleMessage = "请输入卡号、手机号、姓名";
            search_Rechange.ParentmemberWindows = this;
            search_Rechange.TitleMessage = "请输入卡号、手机号、姓名";
            search_Integral.ParentmemberWindows = this;
            search_Integral.TitleMessage = "请输入卡号、手机号、姓名";
            search_RechangeRevoke.ParentmemberWindows = this;
            search_RechangeRevoke.TitleMessage = "请输入卡号、手机号、姓名";
            search_Deductions.ParentmemberWindows = this;
            search_Deductions.TitleMessage = "请输入卡号、手机号、姓名";
            #endregion
            //默认当前页码-当前页
            ViewModel.PageIndex = 1;
            //每页行数
            ViewModel.PageSize = 10;
            // The end time is the current moment to the second. The start time is midnight one
            // calendar month earlier, so at 15:30 the range runs from 00:00:00 a month back up to
            // 15:30 today.
            ViewModel.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ViewModel.StartTime = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd")+" 00:00:00";
            // From here on the XAML bindings of every tab read this single view model instance.
            this.DataContext = ViewModel;
            startTime_Member.textBlock1.Text =ViewModel.StartTime;
            endTime_Member.textBlock1.Text = ViewModel.EndTime;
            startTime_Consume.textBlock1.Text = ViewModel.StartTime;
            endTime_Consume.textBlock1.Text = ViewModel.EndTime;
            // The recharge and recharge-revoke tabs start at today's midnight instead of a month
            // back, so by default they cover only today; the other four tabs reuse the month-long
            // range.
            startTime_Rechange.textBlock1.Text = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            endTime_Rechange.textBlock1.Text =ViewModel.EndTime;
            startTime_Integral.textBlock1.Text =ViewModel.StartTime;
            endTime_Integral.textBlock1.Text = ViewModel.EndTime;
            startTime_RechangeRevoke.textBlock1.Text = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            endTime_RechangeRevoke.textBlock1.Text =ViewModel.EndTime;
            startTime_Deductions.textBlock1.Text = ViewModel.StartTime;
            endTime_Deductions.textBlock1.Text = ViewModel.EndTime;
            // Under both search-type mappings used when querying, the minus-one shift and
            // ConsumeSearchType, index 0 yields -1.
            SearchCombox_MemberList.SelectedIndex = 0;
            SearchCombox_Consume.SelectedIndex = 0;
            SearchCombox_Integral.SelectedIndex = 0;
        }
        #endregion
        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender,RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared SelectionChanged handler for search-type combo boxes. It shifts the sender's
        /// SelectedIndex down by one, so index 0 maps to -1, and shows searchTime_panel only when
        /// the result equals the 入会时间 or 最近消费 member of MemberSearchType.
        /// </summary>
        private void SearchCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            ComboBox comBox = sender as ComboBox;
            if (comBox.SelectedIndex - 1 == (int)MemberSearchType.入会时间 || comBox.SelectedIndex - 1 == (int)MemberSearchType.最近消费)
            {
                searchTime_panel.Visibility = Visibility.Visible;
            }
            else
            { 
                searchTime_panel.Visibility = Visibility.Collapsed; 
            }
        }
        /// <summary>
        /// 会员资料查询
        /// </summary>
        private void btnSearchMemberList_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // GetMemberList defaults isRefresh to true, so the search button always starts again
            // at page 1 and rebuilds the page buttons.
            GetMemberList();
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void btnAddMember_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            var window = new AddMemberWindow();
            window.ParentWindows = this;
            bool? dialogResult = window.ShowDialog(this);
            // The list reloads from page 1 only when the add dialog returns true; cancelling
            // leaves the grid as it was.
            if (dialogResult == true)
            {
                GetMemberList();
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        private void btnEditMember_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Edit, delete, recharge and cut payment share this guard: zero or several selected
            // rows give a toast, and only exactly one selected row goes on.
            int selectedCount = MemberListDataGrid.SelectedItems.Count;
            if (selectedCount == 0)
            {
                DialogUtil.Toast(null, "请先选择要操作的行");
            }
            else if (selectedCount > 1)
            {
                DialogUtil.Toast(null, "请选择一条数据");
            }
            else
            {
                // The selected grid row is cast to MemberSingleDtoExtend and placed in the edit
                // dialog's view model as MemberInfo.
                MemberSingleDtoExtend member = MemberListDataGrid.SelectedItem as MemberSingleDtoExtend;
                EditMemberWindow window = new EditMemberWindow();
                window.ViewModel.MemberInfo = member;
                window.ParentWindows = this;
                bool? dialogResult = window.ShowDialog(this);
                // Both outcomes reload the current page with isRefresh false, so whatever the
                // dialog returned, the grid is fetched again at the same page and the page buttons
                // stay untouched.
                if (dialogResult == true)
                {
                    GetMemberList(false);
                }
                else
                {
                    GetMemberList(false);
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btnDelMember_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            int selectedCount = MemberListDataGrid.SelectedItems.Count;
            if (selectedCount == 0)
            {
                
                DialogUtil.Toast(null, "请先选择要操作的行");
            }
            else if (selectedCount > 1)
            {  
                DialogUtil.Toast(null, "请选择一条数据");
            }
            else
            {
                MemberSingleDtoExtend member = MemberListDataGrid.SelectedItem as MemberSingleDtoExtend;
                // Nothing is sent to the service unless the user confirms the dialog.
                if (DialogUtil.Confirm(this, "确定要删除该会员信息？", "确认"))
                {
                    DelMemberRequestDto DelMemberRequest = new DelMemberRequestDto
                    {
                        Id = member.Id,
                        StoreId = Session.StoreId,
                        Token = Session.Token
                    };
                    // StaffCode is set after the initializer; like StoreId and Token, it comes
                    // from the session.
                    DelMemberRequest.StaffCode = Session.StaffCode;
                    DelMemberResponseDto resul = service.DelMember(DelMemberRequest);
                    // Success needs both Status true and a Message exactly equal to "success"; any
                    // other response shows the server's message as the toast.
                    if (resul.Status && resul.Message == "success")
                    {
                        DialogUtil.Toast(null, "删除成功");
                        // After a delete the list reloads from page 1 and SetPage rebuilds the
                        // buttons, so the page count the server now reports is applied.
                        GetMemberList();
                    }
                    else 
                        DialogUtil.Toast(null, resul.Message);                 
                }
             
            }
        }


        /// <summary>
        /// 会员档案单页合计查询
        /// </summary>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // The totals dialog is offered only after a query has filled the list; a failed query
            // sets the list back to null, which blocks the dialog again.
            if (ViewModel.MemberArchivesList == null)
            {
                DialogUtil.Toast(null, "请先查询出数据");
            }
            else
            {
                // The current filter controls are copied into the shared view model, and the
                // totals window receives that same instance, so the values it gets match the
                // controls on screen even if they were edited after the last search.
                ViewModel.StartTime = startTime_Member.textBlock1.Text;
                ViewModel.EndTime = endTime_Member.textBlock1.Text;
                ViewModel.KeyWord = search_Member.TbxInput.Text;
                // Uses the same minus-one shift as GetMemberList, so the totals filter matches the
                // list query.
                ViewModel.SearchType = SearchCombox_MemberList.SelectedIndex - 1;
                var window = new ArchivesTotalWindow();
                window.ParentWindows = this;
                window.ViewModel = ViewModel;
                window.ShowDialog(this);
            }

        }
        /// <summary>
        /// 充值
        /// </summary>
        private void btnRecharge_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            int selectedCount = MemberListDataGrid.SelectedItems.Count;
            if (selectedCount == 0)
            {
                DialogUtil.Toast(null, "请先选择要操作的行");
            }
            else if (selectedCount > 1)
            {
                DialogUtil.Toast(null, "请选择一条数据");
            }
            else
            {
                MemberSingleDtoExtend member = MemberListDataGrid.SelectedItem as MemberSingleDtoExtend;
                RechargeWindow window = new RechargeWindow();
                window.ParentWindows = this;
                window.ViewModel = member;
                bool? dialogResult = window.ShowDialog(this);
                // Only a confirmed recharge reloads the grid, and the reload keeps the current
                // page.
                if (dialogResult == true)
                {
                    GetMemberList(false);
                }
            }

        }
        /// <summary>
        /// 扣款
        /// </summary>
        private void btnCutPayment_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            int selectedCount = MemberListDataGrid.SelectedItems.Count;
            if (selectedCount == 0)
            {
                DialogUtil.Toast(null, "请先选择要操作的行");
            }
            else if (selectedCount > 1)
            {
                DialogUtil.Toast(null, "请选择一条数据");
            }
            else
            {
                MemberSingleDtoExtend member = MemberListDataGrid.SelectedItem as MemberSingleDtoExtend;
                CutPaymentWindow window = new CutPaymentWindow();
                window.ParentWindows = this;
                window.ViewModel = member;
                bool? dialogResult = window.ShowDialog(this);
                // Only a confirmed cut payment reloads the grid, and the reload keeps the current
                // page and page buttons.
                if (dialogResult == true)
                {
                    GetMemberList(false);
                }
            
            }
        }


        /// <summary>
        /// Runs when the consumption tab loads. It is deferred through the dispatcher and writes
        /// the length of the consumption time range, in days and hours, into txt_SearechConsume.
        /// </summary>
        private void TabItemComsume_Loaded(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string st1 = startTime_Consume.textBlock1.Text;
                string et2 = endTime_Consume.textBlock1.Text;
                string t3 = null;
                // Convert.ToDateTime parses the texts with the current culture; text it cannot
                // parse throws inside the dispatcher callback.
                DateTime dt1 = Convert.ToDateTime(st1);
                DateTime dt2 = Convert.ToDateTime(et2);
                TimeSpan ts1 = new TimeSpan(dt1.Ticks);
                TimeSpan ts2 = new TimeSpan(dt2.Ticks);
                // Duration makes the span non-negative, so a swapped start and end give the same
                // length.
                TimeSpan ts3 = ts1.Subtract(ts2).Duration();
                t3 = ts3.Days.ToString() + "天" + ts3.Hours.ToString() + "小时";
                // Each part is left out when it is zero, and minutes and seconds are dropped. For
                // example, 30 days 23 hours 59 minutes shows 共计30天23小时, while a span under one
                // hour leaves the text unchanged.
                string day = ts3.Days == 0 ? "" : ts3.Days.ToString() + "天";
                string hore = ts3.Hours == 0 ? "" : ts3.Hours.ToString() + "小时";
                if (day != "" || hore != "")
                    txt_SearechConsume.Text = "共计" + day + hore;
            }));
        }
        /// <summary>
        /// 消费记录合计查询
        /// </summary>
        private void btnQueryConsume_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            // Same guard as the archive totals: MemberExpRecordList is null before any query and
            // after a failed one.
            if (ViewModel.MemberExpRecordList == null)
            {
                DialogUtil.Toast(null, "请先查询出数据");
            }
            else
            {
                ViewModel.StartTime = startTime_Consume.textBlock1.Text;
                ViewModel.EndTime = endTime_Consume.textBlock1.Text;
                ViewModel.KeyWord = search_Consume.TbxInput.Text;
                // ConsumeSearchType keeps this value in step with GetMemberExpRecordList, which
                // maps the combo index the same way.
                ViewModel.SearchType = ConsumeSearchType(SearchCombox_Consume.SelectedIndex);
                var window = new ConsumeTotalWindow();
                window.ParentWindows = this;
                window.ViewModel = ViewModel;
                window.ShowDialog(this);
            }
        }
        /// <summary>
        /// 会员消费查询
        /// </summary>
        private void btnSearchConsume_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            GetMemberExpRecordList();
        }
        /// <summary>
        /// 消费明细
        /// </summary>
        private void btnCunsumeDetail_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            int selectedCount = MemberConsumeDataGrid.SelectedItems.Count;
            if (selectedCount == 0)
            {
                DialogUtil.Toast(null, "请先选择要操作的行");
            }
            else if (selectedCount > 1)
            {
                DialogUtil.Toast(null, "请选择一条数据");
            }
            else
            {
                MemberExpRecordSingleDto member = MemberConsumeDataGrid.SelectedItem as MemberExpRecordSingleDto;
                // Unlike the other query paths, KeyWord here takes the combo box's displayed text,
                // not the search box input. The same text is shown in the detail window as
                // SearchContent.
                string searTyp = SearchCombox_Consume.Text;
                string stime = startTime_Consume.textBlock1.Text;
                string etime = endTime_Consume.textBlock1.Text;
                ViewModel.StartTime = stime;
                ViewModel.EndTime = etime;
                ViewModel.KeyWord = searTyp;
                DataTable dt = null;
                // The detail request asks for page 1 with a page size of 100 for the selected
                // card, within the consumption tab's current time range.
                ExpRecordDetailListRequestDto detailReq = new ExpRecordDetailListRequestDto()
                {
                    StoreId = SOLRITRA.Utils.Session.StoreId,
                    Token = SOLRITRA.Utils.Session.Token,
                    EndTime = ViewModel.EndTime,
                    CardId = member.CardId,
                    OrderBy = "",
                    PageIndex = 1,
                    PageSize = 100,
                    StartTime = ViewModel.StartTime,
                    Store = ""
                };
                DtoModel.Response.Members.ExpRecordDetailListResponseDto result = service.GetExpRecordDetailList(detailReq);
                // On failure the message goes only to the debug log and dt stays null, so the user
                // sees the no-records toast instead of the server error.
                if (result.Status)
                {
                    dt = Tools.DataTableToJson.ToDataTable(result.Data);
                }
                else
                {
                    LogHelper.Debug(result.Message);
                }
                // The detail window opens only when there is a table; if the conversion returns
                // null, the same no-records toast appears.
                if (dt != null)
                {
                    var window = new ConsumeDetailWindow();
                    // Besides the table, the detail window receives the card id, the member name,
                    // the combo text and the time range read above.
                    window.ViewModel = new MemberCunsumeDetailViewModel() { CardId = member.CardId, MemberName = member.Name, SearchContent = searTyp, StartTime = stime, EndTime = etime };
                    window.Dt = dt;
                    window.ParentWindows = this;
                    window.ShowDialog(this);
                }
                else
                {
                    DialogUtil.Toast(null, "该会员暂无消费记录");
                }
            }
        }
        /// <summary>
        /// 会员充值查询
        /// </summary>
        private void btnSearchRechange_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            GetRechangeRecordList();
        }
        /// <summary>
        /// 充值记录合计查询
        /// </summary>
        private void btnQueryRechange_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            if (ViewModel.MemberRechangeRecordList == null)
            {
                DialogUtil.Toast(null, "请先查询出数据");
            }
            else
            {
                // No SearchType is written here, so the view model keeps whatever the last query
                // or totals action set; the recharge tab's own query sets -1.
                ViewModel.StartTime = startTime_Rechange.textBlock1.Text;
                ViewModel.EndTime = endTime_Rechange.textBlock1.Text;
                ViewModel.KeyWord = search_Rechange.TbxInput.Text;
                RechargeTotalWindow window = new RechargeTotalWindow();
                window.ParentWindows = this;
                window.ViewModel = ViewModel;
                window.ShowDialog(this);
            }
        }
        /// <summary>
        /// 充值撤销
        /// </summary>
        private void btnRevoke_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            int selectedCount = dg_Recharge.SelectedItems.Count;
            if (selectedCount == 0)
            {
                DialogUtil.Toast(null, "请先选择要操作的行");
            }
            else if (selectedCount > 1)
            {
                DialogUtil.Toast(null, "请选择一条数据");
            }
            else
            {
                RechangeRecordSingleDto detail = dg_Recharge.SelectedItem as RechangeRecordSingleDto;
                // Revocation is limited to records whose recharge date is today's calendar date.
                // Both sides are formatted as yyyy-MM-dd, so the time of day is ignored; a record
                // from 23:59 yesterday is refused a minute later.
                if (Convert.ToDateTime(detail.RechargeDate).ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
                {
                    DialogUtil.Toast(null, "只可撤销当天的充值记录");
                    return;
                }
                // The callback given to WaitingBox.Loading only posts the work to the dispatcher,
                // so the service call itself runs on this window's UI thread.
                WaitingBox.Loading(null, () =>
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
                    {
                        // The bill to revoke is identified by the record's OrderNo, and the
                        // request carries the staff code and name from the session.
                        RevokeRechargeRequestDto RDreq = new RevokeRechargeRequestDto()
                        {
                            StoreId = SOLRITRA.Utils.Session.StoreId,
                            Token = SOLRITRA.Utils.Session.Token,
                            BillNo = detail.OrderNo,
                            StaffCode = Session.StaffCode,
                            StaffName = Session.StaffName,
                        };

                        var RDres = service.RevokeRecharge(RDreq);

                        if (RDres.Status)
                        {
                            DialogUtil.Toast(null, "撤销成功");
                            // A successful revoke reloads the recharge list from page 1; the
                            // revoke-record tab refreshes only when it is next searched or
                            // selected.
                            GetRechangeRecordList();
                        }
                        else
                            DialogUtil.Toast(null, RDres.Message);
                    }
               ));
                });
            }
        }
        /// <summary>
        /// 会员积分查询
        /// </summary>
        private void btnSearchIntegral_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            GetIntegralRecordList();
        }
        /// <summary>
        ///积分合计查询
        /// </summary>
        private void btnTotalIntegral_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            if (ViewModel.IntegralRecordList == null)
            {
                DialogUtil.Toast(null, "请先查询出数据");
            }
            else
            {
                ViewModel.StartTime = startTime_Integral.textBlock1.Text;
                ViewModel.EndTime = endTime_Integral.textBlock1.Text;
                ViewModel.KeyWord = search_Integral.TbxInput.Text;
                // Uses the same minus-one mapping as GetIntegralRecordList, so the totals filter
                // matches the list query.
                ViewModel.SearchType = SearchCombox_Integral.SelectedIndex-1;
                IntegralTotalWindow integralTotal = new IntegralTotalWindow();
                integralTotal.ParentWindows = this;
                integralTotal.ViewModel = ViewModel;
                integralTotal.ShowDialog(this);
            }
        }

        /// <summary>
        /// 充值撤销记录查询
        /// </summary>
        private void btnSearchRechangeRevoke_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            GetRechangeRevokeRecordList();
        }
        /// <summary>
        /// 充值撤销记录合计查询
        /// </summary>
        private void btnQueryRechangeRevoke_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            // Same guard as the other totals buttons, applied to the revoke list.
            if (ViewModel.MemberRechangeRevokeRecordList == null)
            {
                DialogUtil.Toast(null, "请先查询出数据");
            }
            else
            {
                ViewModel.StartTime = startTime_RechangeRevoke.textBlock1.Text;
                ViewModel.EndTime = endTime_RechangeRevoke.textBlock1.Text;
                ViewModel.KeyWord = search_RechangeRevoke.TbxInput.Text;
                RechargeTotalWindow window = new RechargeTotalWindow();
                window.ParentWindows = this;
                // The revoke totals reuse RechargeTotalWindow; setting HasRevoke to true is what
                // distinguishes them from the plain recharge totals.
                window.HasRevoke = true;
                window.ViewModel = ViewModel;
                window.ShowDialog(this);
            }
        }

        /// <summary>
        /// 会员扣款查询
        /// </summary>
        private void btnSearchDeductions_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            GetDeductionsList();
        }

        /// <summary>
        /// Opens the deductions total dialog with DeductionstotalFee, which GetDeductionsList
        /// stores from the last successful response. Unlike the other totals actions, no filter
        /// values are copied.
        /// </summary>
        private void btnQueryDeductions_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (ViewModel.MemberDeductionsList == null)
            {
                DialogUtil.Toast(null, "请先查询出数据");
            }
            else
            {
                DeductionsTotalWindow window = new DeductionsTotalWindow();
                window.ParentWindows = this;
                window.TotalFee = ViewModel.DeductionstotalFee;
                window.ShowDialog(this);
            }
        }
        #region Tab切换
        /// <summary>
        /// Tab明切换
        /// </summary>
        private void TabMember_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event, so selection changes in child selectors inside
            // the tabs, such as combo boxes or data grids, also arrive here. Only events whose
            // source is a TabControl switch data; the rest are just marked handled.
            if (e.Source.GetType() != typeof(TabControl))
            {
                e.Handled = true;
            }
            else
            {
                TabControl tabCon = sender as TabControl;
                // Each tab index maps to its own query, always with isRefresh true. Switching tabs
                // therefore reloads from page 1 and rebuilds the page buttons, or clears them for
                // indexes 4 and 5.
                switch (tabCon.SelectedIndex)
                {
                    case 0:
                        GetMemberList();
                        break;
                    case 1:
                        GetMemberExpRecordList();
                        break;
                    case 2:
                        GetRechangeRecordList();
                        break;
                    case 3:
                        GetIntegralRecordList();
                        break;
                    case 4:
                        GetRechangeRevokeRecordList();
                        break;
                    case 5:
                        GetDeductionsList();
                        break;
                }
            }
        }
        #endregion

        #region 点击上一页下一页

        /// <summary>
        /// 上一页
        /// </summary>
        private void btnToUpPage_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            // The current page comes from the active tab's own PageInfo. Indexes 4 and 5 have no
            // case here, so PageIndex becomes 0 and the check below stops them.
            switch (Tab_Member.SelectedIndex)
            {
                case 0:
                    ViewModel.PageIndex = ViewModel.PageArchives.PageIndex;
                    break;
                case 1:
                    ViewModel.PageIndex = ViewModel.PageConsume.PageIndex;
                    break;
                case 2:
                    ViewModel.PageIndex = ViewModel.PageRechange.PageIndex;
                    break;
                case 3:
                    ViewModel.PageIndex = ViewModel.PageIntegral.PageIndex;
                    break;
                default:
                    ViewModel.PageIndex = 0;
                    break;
            }
            if (ViewModel.PageIndex <= 1)
            {
                DialogUtil.Toast(this,"没有上一页了!");
            }
            else
            {
                // SetPage adds at most five page buttons, so when the panel is full the labels may
                // need shifting to keep the new page on screen.
                ViewModel.PageIndex -= 1;
                int childrenCount = PageIndexPanel.Children.Count;
                if (childrenCount == 5)
                {
                    // From page 5 upward every label drops by one while the checked position
                    // stays, so the same button now reads the new page. For example, labels 3 to 7
                    // with 7 checked become 2 to 6 when moving to page 6, and the last button
                    // reads 6.
                    if (ViewModel.PageIndex >= 5)
                    {
                        //按照1个全局页码递减.
                        foreach (var item in PageIndexPanel.Children)
                        {
                            RadioButton rb = item as RadioButton;
                            rb.Content = Convert.ToInt32(rb.Content) - 1;
                        }
                    }
                    // At page 5 or below the panel is reset to labels 1 to 5, MoreLeft is hidden
                    // and the button at position PageIndex-1 is checked. Going from 6 to 5 runs
                    // both blocks: the labels shift to 1 to 5, then the fifth button is checked.
                    if (ViewModel.PageIndex <= 5)
                    {
                        int i = 0;
                        foreach (var item in PageIndexPanel.Children)
                        {
                            i++;
                            RadioButton rb = item as RadioButton;
                            rb.Content = i;
                        }
                        MoreLeft.Visibility = Visibility.Collapsed;
                        (PageIndexPanel.Children[ViewModel.PageIndex - 1] as RadioButton).IsChecked = true;
                    }
                }
                else
                //小于5页所有页码全部加入
                (PageIndexPanel.Children[ViewModel.PageIndex - 1] as RadioButton).IsChecked = true;
                // This runs after every branch above, because the preceding else governs only the
                // single statement after it. MoreRight shows while the new page is past 5 and
                // within PageCount.
                if (ViewModel.PageIndex > 5 && ViewModel.PageIndex <= ViewModel.PageCount)
                    MoreRight.Visibility = Visibility.Visible;
                // The new page is written back to the active tab's PageInfo and that tab reloads
                // with isRefresh false. SetPage is therefore not called, and the relabelled
                // buttons stay as they are.
                switch (Tab_Member.SelectedIndex)
                {
                    case 0:
                        ViewModel.PageArchives.PageIndex = ViewModel.PageIndex;
                        GetMemberList(false);
                        break;
                    case 1:
                        ViewModel.PageConsume.PageIndex = ViewModel.PageIndex;
                        GetMemberExpRecordList(false);
                        break;
                    case 2:
                        ViewModel.PageRechange.PageIndex = ViewModel.PageIndex;
                        GetRechangeRecordList(false);
                        break;
                    case 3:
                        ViewModel.PageIntegral.PageIndex = ViewModel.PageIndex;
                        GetIntegralRecordList(false);
                        break;
                }
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnToDownPage_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件
            switch (Tab_Member.SelectedIndex)
            {
                case 0:
                    ViewModel.PageIndex = ViewModel.PageArchives.PageIndex;
                    break;
                case 1:
                    ViewModel.PageIndex = ViewModel.PageConsume.PageIndex;
                    break;
                case 2:
                    ViewModel.PageIndex = ViewModel.PageRechange.PageIndex;
                    break;
                case 3:
                    ViewModel.PageIndex = ViewModel.PageIntegral.PageIndex;
                    break;
                default:
                    ViewModel.PageIndex = 0;
                    break;
            }
            // Stops at the last page. On a tab without its own page index here, PageIndex is 0 and
            // it stops as well.
            if (ViewModel.PageIndex < 1 || ViewModel.PageIndex >= ViewModel.PageCount)
            {
                DialogUtil.Toast(this,"没有下一页了!");
            }
            else
            {
                ViewModel.PageIndex += 1;
                // The first button's label is the lowest page on screen; the code below uses it to
                // turn a page number into a child position.
                int Starting_value = Convert.ToInt32((PageIndexPanel.Children[0] as RadioButton).Content);
                int childrenCount = PageIndexPanel.Children.Count;
                // With fewer than five buttons, or with exactly five pages, the labels stay 1 to
                // n, so the button for the page sits at position PageIndex-1.
                if (childrenCount < 5 || (childrenCount == 5 && childrenCount == ViewModel.PageCount))
                {
                    //如果小于5则直接命中
                    (PageIndexPanel.Children[ViewModel.PageIndex - 1] as RadioButton).IsChecked = true;
                }
                else if (childrenCount == 5 && childrenCount < ViewModel.PageCount)
                {
                    //1 2 3 4 5
                    if (ViewModel.PageIndex <= 5)
                    {
                        //如果是第5页下的命中开始值加上当前值-1的来找出子类对应看的命中什么.
                        (PageIndexPanel.Children[ViewModel.PageIndex - Starting_value] as RadioButton).IsChecked = true;
                    }
                    else
                    {
                        // Finds the 1-based position of the checked button; if none is checked,
                        // the loop ends with i at 5.
                        int i = 0;
                        foreach (var item in PageIndexPanel.Children)
                        {
                            i++;
                            RadioButton rb = item as RadioButton;
                            if (rb.IsChecked == true)
                            {
                                break;
                            }
                        }
                        // A checked position before the last means the next page is already on
                        // screen, so it is checked by its offset from the first label. For
                        // example, with labels 3 to 7 and page 6 at position 4, page 7 is child
                        // 7-3=4.
                        if (i < 5)
                        {
                            //如果用户选中了下拉的页数在5页之内则直接命中.
                            //1 2 3 4 5
                            (PageIndexPanel.Children[ViewModel.PageIndex - Starting_value] as RadioButton).IsChecked = true;
                        }
                        else
                        {
                            //如果用户选中的页数是大于5页的则从新显示新的5页.
                            foreach (var item in PageIndexPanel.Children) //更新
                            {
                                RadioButton rb = item as RadioButton;
                                // From the last position, every label rises by one and the
                                // still-checked last button now reads the new page; labels 1 to 5
                                // on page 5 become 2 to 6 for page 6.
                                rb.Content = Convert.ToInt32(rb.Content) + 1;
                            }
                            //2 3 4 5 6
                        }
                        // Past page 5, earlier pages are off screen, so MoreLeft is shown.
                        MoreLeft.Visibility = Visibility.Visible;
                    }
                }
                // Reaching the last page, PageCount, hides MoreRight.
                if (ViewModel.PageIndex == ViewModel.PageCount)
                    MoreRight.Visibility = Visibility.Collapsed;
                // Same write-back and non-refresh reload as in the previous-page handler.
                switch (Tab_Member.SelectedIndex)
                {
                    case 0:
                        ViewModel.PageArchives.PageIndex = ViewModel.PageIndex;
                        GetMemberList(false);
                        break;
                    case 1:
                        ViewModel.PageConsume.PageIndex = ViewModel.PageIndex;
                        GetMemberExpRecordList(false);
                        break;
                    case 2:
                        ViewModel.PageRechange.PageIndex = ViewModel.PageIndex;
                        GetRechangeRecordList(false);
                        break;
                    case 3:
                        ViewModel.PageIntegral.PageIndex = ViewModel.PageIndex;
                        GetIntegralRecordList(false);
                        break;
                }
            }
        }

        /// <summary>
        /// 频道界面跳转
        /// </summary>
        private void btnNavigateToPage(object sender, RoutedEventArgs e)
        {
            e.Handled = true;//冒泡事件          
            RadioButton rb = (RadioButton)sender;
            // The button's label is used as the page number; SetPage and the shifting code in the
            // paging handlers keep each label equal to its page.
            ViewModel.PageIndex = Convert.ToInt32(rb.Content);
            // Indexes 4 and 5 have no case, so clicking a page button on those tabs only changes
            // the shared PageIndex and reloads nothing.
            switch (Tab_Member.SelectedIndex)
            {
                case 0:
                    ViewModel.PageArchives.PageIndex = ViewModel.PageIndex;
                    GetMemberList(false);
                    break;
                case 1:
                    ViewModel.PageConsume.PageIndex = ViewModel.PageIndex;
                    GetMemberExpRecordList(false);
                    break;
                case 2:
                    ViewModel.PageRechange.PageIndex = ViewModel.PageIndex;
                    GetRechangeRecordList(false);
                    break;
                case 3:
                    ViewModel.PageIntegral.PageIndex = ViewModel.PageIndex;
                    GetIntegralRecordList(false);
                    break;
            }
        }
        #endregion

        #region 获取RMS4S对应的会员档案数据
        /// <summary>
        /// 获取RMS4S对应的会员档案数据
        /// </summary>
        private void GetMemberArchives(string cardId, string accountNo)
        {
            // Fetches one member by card id and account number inside WaitingBox.Loading. A false
            // Status throws an exception, and on success the response data is read into a local
            // variable.
            WaitingBox.Loading(null, () =>
            {
                MemberRequestDto MemberReq = new MemberRequestDto() { StoreId = SOLRITRA.Utils.Session.StoreId, Token = SOLRITRA.Utils.Session.Token, AccountNo = accountNo, CardId = cardId };
                var MemberRes = service.MemberInfo(MemberReq);
                // The exception message carries the JSON of the whole response object.
                if (!MemberRes.Status) throw new Exception("单个会员档案信息失败! Request:" + JsonHelper.ToJson(MemberRes));
                var MemberDat = MemberRes.Data;
            });
        }
        #endregion

        #region 获取RMS4S对应的会员等级列表
        /// <summary>
        /// 获取RMS4S对应的会员等级列表
        /// </summary>
        private void GetMemberrGradeList(string accountNo)
        {
            // Same pattern for the member grade list by account number, except the call is posted
            // through the dispatcher from inside WaitingBox.Loading, so the service call and any
            // exception happen on the UI thread.
            WaitingBox.Loading(null, () =>
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    MemberGradeListRequestDto MemberGradeReq = new MemberGradeListRequestDto() { StoreId = SOLRITRA.Utils.Session.StoreId, Token = SOLRITRA.Utils.Session.Token, AccountNo = accountNo };
                    var MemberGradeRes = service.MemberGradeList(MemberGradeReq);
                    if (!MemberGradeRes.Status) throw new Exception("查询会员卡等级列表! Request:" + JsonHelper.ToJson(MemberGradeRes));
                    var MemberGradeDat = MemberGradeRes.Data;
                }));
            });
        }

        #endregion

        #region 会员档案信息查询
        /// <summary>
        /// 会员档案信息查询
        /// </summary>
        private void GetMemberList(bool isRefresh = true)
        {
            // Everything runs as a dispatcher callback, so the filter controls are read on the UI
            // thread when the dispatcher reaches this work, not at call time.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string startTime = startTime_Member.textBlock1.Text;
                string endtine = endTime_Member.textBlock1.Text;
                string keyWord = search_Member.TbxInput.Text;
                // The combo index is shifted by one, so the first entry sends SearchType -1 and
                // entry n sends n-1.
                int searchType = SearchCombox_MemberList.SelectedIndex - 1;
                ViewModel.StartTime = startTime;
                ViewModel.EndTime = endtine;
                ViewModel.KeyWord = keyWord;
                ViewModel.SearchType = searchType;
                // A refresh starts again at page 1 and clears the shared totals; paging calls keep
                // the PageIndex the paging handler has just set.
                if (isRefresh)
                {
                    ViewModel.PageIndex = 1;
                    ViewModel.PageCount = 0;
                    ViewModel.Count = 0;
                }
                // A new PageInfo is created on every call, so after a failure this tab's page info
                // holds only defaults plus the zeroed counts.
                ViewModel.PageArchives = new PageInfo();
                // The request and result handling run inside DialogUtil.Loading. The request is
                // built from the locals captured above plus the shared PageIndex and PageSize.
                DialogUtil.Loading(this, () =>
                    {
                        MemberListRequestDto memberListReq = new MemberListRequestDto()
                        {
                            StoreId = SOLRITRA.Utils.Session.StoreId,
                            Token = SOLRITRA.Utils.Session.Token,
                            EndTime = endtine,
                            StartTime = startTime,
                            KeyWord = keyWord,
                            PageIndex = ViewModel.PageIndex,
                            PageSize = ViewModel.PageSize,
                            SearchType = searchType,
                            SortName = "",
                            SortOrder = "",
                            Store = ""
                        };
                        var res = service.GetMemberList(memberListReq);
                        // On failure the list is set to null, which also blocks the totals button,
                        // and the server message is shown.
                        if (!res.Status)
                        {
                            ViewModel.MemberArchivesList = null;
                            ViewModel.PageArchives.PageCount = 0;
                            ViewModel.PageArchives.Count = 0;
                            DialogUtil.Toast(null, res.Message);
                        }
                        else
                        {
                            ViewModel.MemberArchivesList = res.Data;
                            // The member list response reports its totals as TotalNumber and
                            // TotalPage, while the other list responses use Count and PageCount.
                            ViewModel.Count = res.TotalNumber;
                            // The shared PageCount set here is what the next-page handler compares
                            // against, so it has to belong to the tab whose buttons are on screen.
                            ViewModel.PageCount = res.TotalPage;
                            ViewModel.PageArchives.PageIndex = ViewModel.PageIndex;
                            ViewModel.PageArchives.PageSize = ViewModel.PageSize;
                            ViewModel.PageArchives.PageCount = res.TotalPage;
                            ViewModel.PageArchives.Count = res.TotalNumber;
                            // Only a refresh rebuilds the page buttons; paging keeps the panel the
                            // paging handler has just arranged.
                            if (isRefresh)
                                SetPage(0);
                        }
                    });
            }));
        }
        #endregion

        #region 会员消费记录查询
        /// <summary>
        /// Maps the consumption combo index to the SearchType sent to the server. Index 0 gives -1,
        /// 1 gives 2 and 2 gives 3; any other index, such as 3, or -1 when nothing is selected,
        /// passes through unchanged.
        /// </summary>
        private static int ConsumeSearchType(int comboIndex)
        {
            switch (comboIndex)
            {
                case 0:
                    return -1;
                case 1:
                    return 2;
                case 2:
                    return 3;
                default:
                    return comboIndex;
            }
        }

        /// <summary>
        /// 会员消费记录查询
        /// </summary>
        private void GetMemberExpRecordList(bool isRefresh = true)
        {
            // Same flow as GetMemberList for the consumption tab, using ConsumeSearchType for the
            // search type, PageConsume for its page state and SetPage(1) on refresh.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string startTime = startTime_Consume.textBlock1.Text;
                string endtine = endTime_Consume.textBlock1.Text;
                string keyWord = search_Consume.TbxInput.Text;
                int searchType = ConsumeSearchType(SearchCombox_Consume.SelectedIndex);
                ViewModel.StartTime = startTime;
                ViewModel.EndTime = endtine;
                ViewModel.KeyWord = keyWord;
                ViewModel.SearchType = searchType; 
                if (isRefresh)
                {
                    ViewModel.PageIndex = 1;
                    ViewModel.PageCount = 0;
                    ViewModel.Count = 0;
                }
                ViewModel.PageConsume = new PageInfo();
                DialogUtil.Loading(this, () =>
                {
                    MemberExpRecordListRequestDto expRecordReq = new MemberExpRecordListRequestDto()
                    {
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token,
                        EndTime = endtine,
                        StartTime = startTime,
                        KeyWord = keyWord,
                        PageIndex = ViewModel.PageIndex,
                        PageSize = ViewModel.PageSize,
                        SearchType = searchType,
                        OrderBy = "",
                        Store = ""
                    };
                    var res = service.GetMemberExpRecordList(expRecordReq);
                    if (!res.Status)
                    {
                        ViewModel.MemberExpRecordList = null;
                        ViewModel.PageConsume.PageCount = 0;
                        ViewModel.PageConsume.Count = 0;
                        DialogUtil.Toast(null, res.Message);
                    }
                    else
                    {
                        ViewModel.MemberExpRecordList = res.Data;
                        ViewModel.PageCount = res.PageCount;
                        ViewModel.Count = res.Count;
                        ViewModel.PageConsume.PageIndex = ViewModel.PageIndex;
                        ViewModel.PageConsume.PageSize = ViewModel.PageSize;
                        ViewModel.PageConsume.PageCount = res.PageCount;
                        ViewModel.PageConsume.Count = res.Count;
                        if (isRefresh)
                            SetPage(1);
                    }
                });
            }));
        }
        #endregion

        #region 会员充值记录查询
        /// <summary>
        /// 会员充值记录查询
        /// </summary>
        public void GetRechangeRecordList(bool isRefresh = true)
        {
            // Recharge-tab version of the same flow. There is no search-type combo, so SearchType
            // is fixed at -1 and the request filters by recharge method and status instead.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string startTime = startTime_Rechange.textBlock1.Text;
                string endtine = endTime_Rechange.textBlock1.Text;
                string keyWord = search_Rechange.TbxInput.Text;
                ViewModel.StartTime = startTime;
                ViewModel.EndTime = endtine;
                ViewModel.KeyWord = keyWord;
                ViewModel.SearchType = -1;
                if (isRefresh)
                {
                    ViewModel.PageIndex = 1;
                    ViewModel.PageCount = 0;
                    ViewModel.Count = 0;
                }
                ViewModel.PageRechange = new PageInfo();
                DialogUtil.Loading(this, () =>
                {
                    MemberRechangeRecordListRequestDto rechangeReq = new MemberRechangeRecordListRequestDto()
                    {
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token,
                        EndTime = endtine,
                        StartTime = startTime,
                        KeyWord = keyWord,
                        PageIndex = ViewModel.PageIndex,
                        PageSize = ViewModel.PageSize,
                        RechargeMethod = -1,  //充值方式  -1 不限  0 现金 1 刷卡 2 微信 3 积分 4 活动 
                        RechargeStatus = 2,  //0待支付 1 失败 2 成功
                        SortName = "",
                        SortOrder = ""
                    };
                    var res = service.GetRechangeRecordList(rechangeReq);
                    if (!res.Status)
                    {
                        ViewModel.MemberRechangeRecordList = null;
                        ViewModel.PageRechange.PageCount = 0;
                        ViewModel.PageRechange.Count = 0;
                        DialogUtil.Toast(null, res.Message);
                    }
                    else
                    {
                        ViewModel.MemberRechangeRecordList = res.Data;
                        // The shared PageCount and Count are overwritten here as well, so
                        // next-page checks then use this tab's page count.
                        ViewModel.PageCount = res.PageCount;
                        ViewModel.Count = res.Count;
                        ViewModel.PageRechange.PageIndex = ViewModel.PageIndex;
                        ViewModel.PageRechange.PageSize = ViewModel.PageSize;
                        ViewModel.PageRechange.PageCount = res.PageCount;
                        ViewModel.PageRechange.Count = res.Count;
                        if (isRefresh)
                            SetPage(2);
                    }
                });
            }));
        }
        #endregion

        #region 会员充值撤销记录查询
        /// <summary>
        ///充值撤销记录查询
        /// </summary>
        public void GetRechangeRevokeRecordList(bool isRefresh = true)
        {
            // Reuses the recharge list service call with HasRevoke true to fetch revoked
            // recharges. Results go into the revoke list and PageRechangeRevoke.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string startTime = startTime_RechangeRevoke.textBlock1.Text;
                string endtine = endTime_RechangeRevoke.textBlock1.Text;
                string keyWord = search_RechangeRevoke.TbxInput.Text;
                ViewModel.StartTime = startTime;
                ViewModel.EndTime = endtine;
                ViewModel.KeyWord = keyWord;
                ViewModel.SearchType = -1;
                if (isRefresh)
                {
                    ViewModel.PageIndex = 1;
                    ViewModel.PageCount = 0;
                    ViewModel.Count = 0;
                }
                ViewModel.PageRechangeRevoke = new PageInfo();           
                DialogUtil.Loading(this, () =>
                {
                    MemberRechangeRecordListRequestDto revokeReq = new MemberRechangeRecordListRequestDto()
                    {
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token,
                        EndTime = endtine,
                        StartTime = startTime,
                        KeyWord = keyWord,
                        PageIndex = ViewModel.PageIndex,
                        PageSize = ViewModel.PageSize,
                        RechargeMethod = -1,  //充值方式  -1 不限  0 现金 1 刷卡 2 微信 3 积分 4 活动 
                        RechargeStatus = 2,  //0待支付 1 失败 2 成功
                        SortName = "",
                        SortOrder = "",
                        store = "",
                        HasRevoke = true
                    };
                    var res = service.GetRechangeRecordList(revokeReq);
                    if (!res.Status)
                    {
                        ViewModel.MemberRechangeRevokeRecordList = null;
                        ViewModel.PageRechangeRevoke.PageCount = 0;
                        ViewModel.PageRechangeRevoke.Count = 0;
                        DialogUtil.Toast(null, res.Message);
                    }
                    else
                    {
                        ViewModel.MemberRechangeRevokeRecordList = res.Data;
                        ViewModel.PageCount = res.PageCount;
                        ViewModel.Count = res.Count;
                        ViewModel.PageRechangeRevoke.PageIndex = ViewModel.PageIndex;
                        ViewModel.PageRechangeRevoke.PageSize = ViewModel.PageSize;
                        ViewModel.PageRechangeRevoke.PageCount = res.PageCount;
                        ViewModel.PageRechangeRevoke.Count = res.Count;
                        // SetPage(4) copies the revoke totals into the shared fields but adds no
                        // page buttons, because SetPage computes a page count only for query types
                        // 0 to 3.
                        if (isRefresh)
                            SetPage(4);
                    }
                });
            }));
        }
        #endregion

        #region 积分记录查询
        /// <summary>
        /// 积分记录查询
        /// </summary>
        public void GetIntegralRecordList(bool isRefresh = true)
        {
            // Integral-tab version of the same flow, with the same minus-one search-type shift as
            // the member list.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string startTime = startTime_Integral.textBlock1.Text;
                string endtine = endTime_Integral.textBlock1.Text;
                string keyWord = search_Integral.TbxInput.Text;
                int searchType = SearchCombox_Integral.SelectedIndex - 1;
                ViewModel.StartTime = startTime;
                ViewModel.EndTime = endtine;
                ViewModel.KeyWord = keyWord;
                ViewModel.SearchType = searchType;
                if (isRefresh)
                {
                    ViewModel.PageIndex = 1;
                    ViewModel.PageCount = 0;
                    ViewModel.Count = 0;
                }
                ViewModel.PageIntegral = new PageInfo();
                DialogUtil.Loading(this, () =>
                    {
                        IntegralRecordListRequestDto integralReq = new IntegralRecordListRequestDto()
                        {
                            StoreId = SOLRITRA.Utils.Session.StoreId,
                            Token = SOLRITRA.Utils.Session.Token,
                            EndTime = endtine,
                            StartTime = startTime,
                            KeyWord = keyWord,
                            PageIndex = ViewModel.PageIndex,
                            PageSize = ViewModel.PageSize,
                            OrderBy = "",
                            SearchType = searchType
                        };
                        var res = service.GetIntegralRecordList(integralReq);
                        if (!res.Status)
                        {
                            ViewModel.IntegralRecordList = null;
                            ViewModel.PageIntegral.PageCount = 0;
                            ViewModel.PageIntegral.Count = 0;
                            DialogUtil.Toast(null, res.Message);
                        }
                        ViewModel.IntegralRecordList = res.Data; ;
                        ViewModel.PageCount = res.PageCount;
                        ViewModel.Count = res.Count;
                        ViewModel.PageIntegral.PageIndex = ViewModel.PageIndex;
                        ViewModel.PageIntegral.PageSize = ViewModel.PageSize;
                        ViewModel.PageIntegral.PageCount = res.PageCount;
                        ViewModel.PageIntegral.Count = res.Count;
                        if (isRefresh)
                            SetPage(3);
                    });
            }));
        }
        #endregion

        #region 会员扣款查询
        /// <summary>
        /// 会员扣款查询
        /// </summary>
        public void GetDeductionsList(bool isRefresh = true)
        {
            // Deductions-tab version with SearchType fixed at -1. On success DeductionstotalFee is
            // also stored for the deductions totals dialog, and SetPage(5) copies the totals
            // without adding page buttons.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                string startTime = startTime_Deductions.textBlock1.Text;
                string endtine = endTime_Deductions.textBlock1.Text;
                string keyWord = search_Deductions.TbxInput.Text;
                ViewModel.StartTime = startTime;
                ViewModel.EndTime = endtine;
                ViewModel.KeyWord = keyWord;
                ViewModel.SearchType = -1;
                if (isRefresh)
                {
                    ViewModel.PageIndex = 1;
                    ViewModel.PageCount = 0;
                    ViewModel.Count = 0;
                }
                ViewModel.PageDeductions = new PageInfo();
                DialogUtil.Loading(this, () =>
                {
                    MemberDeductionsListRequestDto deductionsReq = new MemberDeductionsListRequestDto()
                    {
                        StoreId = SOLRITRA.Utils.Session.StoreId,
                        Token = SOLRITRA.Utils.Session.Token,
                        EndTime = endtine,
                        StartTime = startTime,
                        KeyWord = keyWord,
                        PageIndex = ViewModel.PageIndex,
                        PageSize = ViewModel.PageSize,
                        OrderBy = "",
                        Store = ""
                    };
                    var res = service.GetMemberDeductionsList(deductionsReq);
                    if (ViewModel.PageRechangeRevoke == null)
                        ViewModel.PageRechangeRevoke = new PageInfo();
                    if (!res.Status)
                    {
                        ViewModel.MemberDeductionsList = null;
                        ViewModel.PageDeductions.PageCount = 0;
                        ViewModel.PageDeductions.Count = 0;
                        DialogUtil.Toast(null, res.Message);
                    }
                    else
                    {
                        ViewModel.MemberDeductionsList = res.Data;
                        ViewModel.PageCount = res.PageCount;
                        ViewModel.Count = res.Count;
                        ViewModel.DeductionstotalFee = res.TotalFee;
                        ViewModel.PageDeductions.PageIndex = ViewModel.PageIndex;
                        ViewModel.PageDeductions.PageSize = ViewModel.PageSize;
                        ViewModel.PageDeductions.PageCount = res.PageCount;
                        ViewModel.PageDeductions.Count = res.Count;
                        if (isRefresh)
                            SetPage(5);
                    }
                });
            }));
        }
        #endregion

        #region 页数-分页
        /// <summary>
        /// 设置页数
        /// </summary>
        private void SetPage(int queryType)
        {

            // First copies the chosen tab's PageInfo into the shared PageIndex, PageCount and
            // Count that the bindings and paging handlers read. An unknown query type only zeroes
            // PageIndex.
            switch (queryType)
            {
                case 0:
                    ViewModel.PageIndex = ViewModel.PageArchives.PageIndex;
                    ViewModel.PageCount = ViewModel.PageArchives.PageCount;
                    ViewModel.Count = ViewModel.PageArchives.Count;
                    break;
                case 1:
                    ViewModel.PageIndex = ViewModel.PageConsume.PageIndex;
                    ViewModel.PageCount = ViewModel.PageConsume.PageCount;
                    ViewModel.Count = ViewModel.PageConsume.Count;
                    break;
                case 2:
                    ViewModel.PageIndex = ViewModel.PageRechange.PageIndex;
                    ViewModel.PageCount = ViewModel.PageRechange.PageCount;
                    ViewModel.Count = ViewModel.PageRechange.Count;
                    break;
                case 3:
                    ViewModel.PageIndex = ViewModel.PageIntegral.PageIndex;
                    ViewModel.PageCount = ViewModel.PageIntegral.PageCount;
                    ViewModel.Count = ViewModel.PageIntegral.Count;
                    break;
                case 4:
                    ViewModel.PageIndex = ViewModel.PageRechangeRevoke.PageIndex;
                    ViewModel.PageCount = ViewModel.PageRechangeRevoke.PageCount;
                    ViewModel.Count = ViewModel.PageRechangeRevoke.Count;
                    break;
                case 5:
                    ViewModel.PageIndex = ViewModel.PageDeductions.PageIndex;
                    ViewModel.PageCount = ViewModel.PageDeductions.PageCount;
                    ViewModel.Count = ViewModel.PageDeductions.Count;
                    break;
                default:
                    ViewModel.PageIndex = 0;
                    break;
            }
            // The button rebuild is deferred to the dispatcher, so it runs after the current
            // callback has finished.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
            {
                PageIndexPanel.Children.Clear();
                int pageCount = 0;
                // Only query types 0 to 3 get a page count here; for 4, 5 and any other value the
                // panel stays empty after the clear.
                switch (queryType)
                {
                    case 0:
                        pageCount = ViewModel.PageArchives.PageCount;
                        break;
                    case 1:
                        pageCount = ViewModel.PageConsume.PageCount;
                        break;
                    case 2:
                        pageCount = ViewModel.PageRechange.PageCount;
                        break;
                    case 3:
                        pageCount = ViewModel.PageIntegral.PageCount;
                        break;
                    default:
                        pageCount = 0;
                        break;
                }
                // Adds one button per page, up to five. With 3 pages it adds 1, 2 and 3; with 12
                // it adds 1 to 5, shows MoreRight and stops. This method only ever makes MoreRight
                // visible and never hides it.
                for (int i = 0; i < pageCount; i++)
                {
                    RadioButton rb = new RadioButton();
                    rb.Content = i + 1;
                    // The shared GroupName makes the buttons mutually exclusive, which the
                    // next-page handler relies on when it looks for the single checked button.
                    rb.GroupName = "PageList";
                    rb.Click += new RoutedEventHandler(btnNavigateToPage);
                    // FindResource throws if no resource named PageIndex is in scope.
                    rb.Style = this.FindResource("PageIndex") as Style;
                    // The first button starts checked, matching the PageIndex of 1 that a refresh
                    // sets.
                    if (i == 0)
                        rb.IsChecked = true;
                    PageIndexPanel.Children.Add(rb);
                    if (i == 4) //启动一转换
                    {
                        MoreRight.Visibility = Visibility.Visible;
                        break;
                    }
                }
            }));
        }
        #endregion
        #region 判断是否有按钮选中，并返回选中的那一CheckBox
        /// <summary>
        /// 判断是否有按钮选中，并返回选中的那一CheckBox
        /// </summary>
        /// <param name="grid">要查找CheckBox的DataGrid</param>
        /// <param name="ckBox">返回的CheckBox对象</param>
        /// <returns>bool 是否选中</returns>
        private bool GetSingleCheckedBox(DataGrid grid, out CheckBox ckBox)
        {
            // Collects every CheckBox anywhere in the grid's visual tree, counts the checked ones
            // and keeps the last one found. Exactly one checked returns true with that box in
            // ckBox; zero or several show a toast and return false, though with several ckBox
            // still holds the last checked box.
            var checkBoxes = GetChildObjects<CheckBox>(grid);
            int checkedCount = 0;
            ckBox = null;
            foreach (var item in checkBoxes)
            {
                CheckBox ckbx = item;
                if (ckbx.IsChecked == true)
                {
                    checkedCount++;
                    ckBox = ckbx;
                }
            }
            if (checkedCount > 1 || checkedCount == 0)
            {
                DialogUtil.Toast(this, "请选择一条数据", 2000, true);
                return false;
            }
            else return true;
        }
        #endregion

        #region 依赖对象

        /// <summary>
        /// Walks up the visual tree from child's parent and returns the nearest ancestor of type T.
        /// The child itself is not tested, and reaching the root returns default(T).
        /// </summary>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(child);
            if (parent == null) return default(T);
            var parentT = parent as T;
            if (parentT != null)
            {
                return parentT;
            }
            else
            {
                return FindVisualParent<T>(parent);
            }
        }
        //获取所有子类
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            System.Windows.DependencyObject child = null;
            List<T> childList = new List<T>();


            // Depth-first, pre-order walk over all visual descendants of obj, excluding obj
            // itself. Each matching child is added before its own descendants, so results follow
            // tree order.
            for (int i = 0; i <= System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                {
                    childList.Add((T)child);
                }

                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }

        //获取指定的子类
        public static T GetChildObject<T>(string name, System.Windows.DependencyObject obj) where T : FrameworkElement
        {
            System.Windows.DependencyObject child = null;

            // Unlike GetChildObjects, this looks only at obj's direct visual children and returns
            // the first one of type T whose Name matches, or null.
            for (int i = 0; i <= System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T && (child as T).Name == name)
                {
                    return child as T;
                }
            }
            return null;
        }

        #endregion

        #region 点击软键盘按钮事件

        private void search_BtnKeyboardClicked(object sender, RoutedEventArgs e)
        {
            // The new SearchTxtControl is replaced by the active tab's search box in the else
            // branch; HasVirtualKeyboard on the main window acts as an open/closed toggle.
            SearchTxtControl serachTxt = new SearchTxtControl();
            // If the keyboard is already up, this click closes it; otherwise the active tab's
            // search box is focused, cleared and made the popup's placement target.
            if (_parentWin.HasVirtualKeyboard)
            {
                _parentWin.PopupVirtualKeyboard.IsOpen = false;             
            }
            else
            {
                // Tab indexes 0 to 5 map to the same six search boxes that Page_Loaded set up.
                if (Tab_Member.SelectedIndex == 0)
                    serachTxt = search_Member;
                else if (Tab_Member.SelectedIndex == 1)
                    serachTxt = search_Consume;
                else if(Tab_Member.SelectedIndex == 2)
                    serachTxt = search_Rechange;
                else if (Tab_Member.SelectedIndex == 3)
                    serachTxt = search_Integral;
                else if (Tab_Member.SelectedIndex == 4)
                    serachTxt = search_RechangeRevoke;
                else if (Tab_Member.SelectedIndex == 5)
                    serachTxt = search_Deductions;

                string prewTxt = serachTxt.TbxInput.Text;

                serachTxt.TbxInput.Focus();
                serachTxt.TbxInput.Text = "";
                _parentWin.PopupVirtualKeyboard.PlacementTarget = serachTxt;
                // Closing before opening means the popup is opened afresh at the new placement
                // target even if it was still shown.
                _parentWin.PopupVirtualKeyboard.IsOpen = false;
                _parentWin.PopupVirtualKeyboard.IsOpen = true;
            }
            // The flag flips on every click in either branch, so it records whether the last click
            // opened or closed the keyboard.
            _parentWin.HasVirtualKeyboard = !_parentWin.HasVirtualKeyboard;
        }

        #endregion
    }
}
