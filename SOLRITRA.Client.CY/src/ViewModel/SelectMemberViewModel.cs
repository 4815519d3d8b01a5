/*
 * Holds the state of a member-selection dialog: the search keyword, the total number of matching
 * records and the member list shown. These are plain auto-properties, so assigning them raises no
 * PropertyChanged event.
 */
using SOLRITRA.Client.DtoModel.Response.Members;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace SOLRITRA.Client.CY.ViewModel
{
    /// <summary>
    /// 选择会员对话框Model
    /// </summary>
    public class SelectMemberViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchKey { get; set; }
        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalNumber { get; set; }

        public List<MemberSingleDtoExtend> MemberList { get; set; }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is passed.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
