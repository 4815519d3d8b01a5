/*
 * Holds search and paging state for the member screens: filter fields, the member list, and
 * separate lists for consumption, recharge, points, recharge refunds and deductions. Each record
 * type has its own PageInfo, so paging for one list is kept apart from the others and from the
 * PageIndex, PageSize, PageCount and Count on the view model itself. List setters raise
 * PropertyChanged only when a new list is assigned. The PageInfo objects, the filter fields and
 * DeductionstotalFee raise nothing. EditMemberInfo wraps one member being edited, with a flag for
 * phone editing.
 */
using SOLRITRA.Client.DtoModel.Response;
using SOLRITRA.Client.DtoModel.Response.Members;
using System.Collections.Generic;
using System.ComponentModel;

namespace SOLRITRA.Client.CY.ViewModel
{

    /// <summary>
    /// 会员列表
    /// </summary>
    public class MemberListViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// These filter fields are plain properties and raise no change events, so a view bound to
        /// them does not see values set in code.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string KeyWord { get; set; }
        public int SearchType { get; set; }

        private int pageIndex { get; set; }
        /// <summary>
        /// These paging values notify the view. Nothing in this class keeps PageIndex within
        /// PageCount or derives PageCount from Count and PageSize, so callers set them
        /// consistently.
        /// </summary>
        public int PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = value; OnPropertyChanged("PageIndex"); }
        }
        private int pageSize { get; set; }
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; OnPropertyChanged("PageSize"); }
        }
        private int pageCount { get; set; }
        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; OnPropertyChanged("PageCount"); }
        }

        private int count { get; set; }
        public int Count
        {
            get { return count; }
            set { count = value; OnPropertyChanged("Count"); }
        }


        /// <summary>
        /// Replacing the list notifies; changing items inside the same List does not.
        /// </summary>
        private List<MemberSingleDtoExtend> memberArchivesList { get; set; }
        public List<MemberSingleDtoExtend> MemberArchivesList
        {
            get { return memberArchivesList; }
            set { memberArchivesList = value; OnPropertyChanged("MemberArchivesList"); }
        }
        /// <summary>
        /// 当前页脚统计
        /// </summary>
        public PageInfo PageArchives { get; set; }



        /// <summary>
        /// Consumption records for the current page; notifies only when a new list is assigned.
        /// </summary>
        private List<MemberExpRecordSingleDto> memberExpRecordList { get; set; }
        public List<MemberExpRecordSingleDto> MemberExpRecordList
        {
            get { return memberExpRecordList; }
            set { memberExpRecordList = value; OnPropertyChanged("MemberExpRecordList"); }
        }


        /// <summary>
        /// The single consumption record in focus, announced on each assignment.
        /// </summary>
        private MemberExpRecordSingleDto memberExpRecordSingle { get; set; }
        public MemberExpRecordSingleDto MemberExpRecordSingle
        {
            get { return memberExpRecordSingle; }
            set { memberExpRecordSingle = value; OnPropertyChanged("MemberExpRecordSingle"); }
        }

        /// <summary>
        /// 当前页脚统计
        /// </summary>
        public PageInfo PageConsume { get; set; }

        /// <summary>
        /// Recharge records, paged through PageRechange.
        /// </summary>
        private List<RechangeRecordSingleDto> memberRechangeRecordList { get; set; }
        public List<RechangeRecordSingleDto> MemberRechangeRecordList
        {
            get { return memberRechangeRecordList; }
            set { memberRechangeRecordList = value; OnPropertyChanged("MemberRechangeRecordList"); }
        }
        /// <summary>
        /// 充值记录
        /// </summary>
        public PageInfo PageRechange { get; set; }
        /// <summary>
        /// Points records, paged through PageIntegral.
        /// </summary>
        private List<IntegralRecordSingleDto> integralRecordList { get; set; }
        public List<IntegralRecordSingleDto> IntegralRecordList
        {
            get { return integralRecordList; }
            set { integralRecordList = value; OnPropertyChanged("IntegralRecordList"); }
        }
        /// <summary>
        /// 消费积分统计
        /// </summary>
        public PageInfo PageIntegral { get; set; }
        /// <summary>
        /// Recharge refund records, which reuse the recharge record type and are paged through
        /// PageRechangeRevoke.
        /// </summary>
        private List<RechangeRecordSingleDto> memberRechangeRevokeRecordList { get; set; }
        public List<RechangeRecordSingleDto> MemberRechangeRevokeRecordList
        {
            get { return memberRechangeRevokeRecordList; }
            set { memberRechangeRevokeRecordList = value; OnPropertyChanged("MemberRechangeRevokeRecordList"); }
        }
        /// <summary>
        /// 退款充值记录
        /// </summary>
        public PageInfo PageRechangeRevoke { get; set; }

        private List<MemberDeductionsSingleDto> memberDeductionsList { get; set; }
        public List<MemberDeductionsSingleDto> MemberDeductionsList
        {
            get { return memberDeductionsList; }
            set { memberDeductionsList = value; OnPropertyChanged("MemberDeductionsList"); }
        }
        /// <summary>
        /// Plain total with no change event, so a view shows a new value only when it rereads or
        /// rebinds.
        /// </summary>
        public decimal DeductionstotalFee { get; set; }
        /// <summary>
        /// Paging for the deductions list, kept apart from the other record types.
        /// </summary>
        public PageInfo PageDeductions { get; set; }
        #region 属性相关


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so other code can raise an event for any property name, for example after
        /// editing one of the lists in place.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    /// <summary>
    /// 会员详细
    /// </summary>
    /// 
    public class EditMemberInfo : INotifyPropertyChanged
    {

        /// <summary>
        /// Both properties notify on each set. Replacing MemberInfo notifies, but edits to fields
        /// inside the same MemberInfo object raise nothing here.
        /// </summary>
        private bool isEditPhone { get; set; }
        public bool IsEditPhone
        {
            get { return isEditPhone; }
            set { isEditPhone = value; OnPropertyChanged("IsEditPhone"); }
        }


        private MemberSingleDtoExtend memberInfo { get; set; }
        public MemberSingleDtoExtend MemberInfo
        {
            get { return memberInfo; }
            set { memberInfo = value; OnPropertyChanged("MemberInfo"); }
        }
        #region 属性相关


        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    /// <summary>
    /// A plain snapshot of filter and paging values without change events, so a view reading it
    /// must reread after updates. Count and PageCount are stored as given, not computed from each
    /// other.
    /// </summary>
    public class PageInfo
    {
        public string KeyWord { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int SearchType { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int PageCount { get; set; }
        public int Count { get; set; }
    }
}
