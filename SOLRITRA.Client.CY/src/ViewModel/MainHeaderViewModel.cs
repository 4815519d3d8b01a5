/*
 * Holds header bar state: clock, internet connection flag, business date, day-settle time, store,
 * cashier and dish search keyword. Each setter stores its value and raises PropertyChanged with
 * its own name every time, even for an unchanged value, so a bound header refreshes on every
 * assignment. No property depends on another, so they can be set in any order. Business date and
 * settle time are kept as strings, so whoever assigns them does any formatting.
 */
using System;
using System.ComponentModel;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class MainHeaderViewModel : INotifyPropertyChanged
    {
        private DateTime currentDateTime;
        /// <summary>
        /// 系统当前时间
        /// </summary>
        public DateTime CurrentDateTime
        {
            get { return currentDateTime; }
            // Fires on every set, so frequent clock updates each raise one event.
            set { currentDateTime = value; OnPropertyChanged("CurrentDateTime"); }
        }

        private bool isConnectedInternet;
        /// <summary>
        /// 是否连上互联网
        /// </summary>
        public bool IsConnectedInternet
        {
            get { return isConnectedInternet; }
            set { isConnectedInternet = value; OnPropertyChanged("IsConnectedInternet"); }
        }

        private string businessDate;
        /// <summary>
        /// 营业日期
        /// </summary>
        public string BusinessDate
        {
            get { return businessDate; }
            set { businessDate = value; OnPropertyChanged("BusinessDate"); }
        }

        private string daySettleTime;
        /// <summary>
        /// 日结时间
        /// </summary>
        public string DaySettleTime
        {
            get { return daySettleTime; }
            set { daySettleTime = value; OnPropertyChanged("DaySettleTime"); }
        }

        private string storeName;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName
        {
            get { return storeName; }
            set { storeName = value; OnPropertyChanged("StoreName"); }
        }

        private string staffCode;
        /// <summary>
        /// 收款员工号
        /// </summary>
        public string StaffCode
        {
            get { return staffCode; }
            set { staffCode = value; OnPropertyChanged("StaffCode"); }
        }

        private string staffName;
        /// <summary>
        /// 收款员
        /// </summary>
        public string StaffName
        {
            get { return staffName; }
            set { staffName = value; OnPropertyChanged("StaffName"); }
        }

        private string searchKeyword;
        /// <summary>
        /// 搜索的菜品关键字
        /// </summary>
        public string SearchKeyword
        {
            get { return searchKeyword; }
            set { searchKeyword = value; OnPropertyChanged("SearchKeyword"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Private, so only the setters here raise events. The name passed must match the property
        /// name for bindings to refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
