/*
 * Declares an empty view model for the member screen's right-hand views and a consumption-detail
 * view model with notifying properties. MemberCunsumeDetailViewModel keeps MemberName,
 * SearchContent, StartTime and EndTime in static backing properties, so every instance reads and
 * writes the same values, while CardId belongs to each instance.
 */
using System.ComponentModel;

namespace SOLRITRA.Client.CY.ViewModel
{

    /// <summary>
    /// 会员界面右侧视图集合
    /// </summary>
    public class MemberManageViewModel
    {
    }


    public class MemberCunsumeDetailViewModel : INotifyPropertyChanged
    {

        /// <summary>
        /// Per instance and raises no event, unlike the static-backed properties below.
        /// </summary>
        public string CardId { get; set; }

       
        /// <summary>
        /// Static: a value set through one instance is seen by all instances, but only the instance
        /// that was set raises PropertyChanged, so views bound to other instances are not told.
        /// </summary>
        static string memberName { get; set; }
        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; OnPropertyChanged("MemberName"); }
        }

        static string searchContent { get; set; }
        public string SearchContent
        {
            get { return searchContent; }
            set { searchContent = value; OnPropertyChanged("SearchContent"); }
        }

        static string startTime { get; set; }
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; OnPropertyChanged("StartTime"); }
        }

        static string endTime { get; set; }
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; OnPropertyChanged("EndTime"); }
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
}
