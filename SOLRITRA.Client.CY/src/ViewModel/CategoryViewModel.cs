/*
 * Holds one menu category for display binding, with an optional list of nested sub-categories.
 * Only Summary raises PropertyChanged; the other properties are plain auto-properties whose later
 * changes a bound view does not see.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class CategoryViewModel : INotifyPropertyChanged
    {
        public bool HasSub
        {
            // True only for a non-null, non-empty SubCategorys list, so a category with an empty
            // list counts as having no subs.
            get { return SubCategorys != null && SubCategorys.Count > 0; }
        }
        public string Code { get; set; }
        public string Name { get; set; }
        public int SortNumber { get; set; }
        public CategoryType CategoryType { get; set; }
        public List<CategoryViewModel> SubCategorys { get; set; }


        private decimal summary { get; set; }
        /// <summary>菜品总数
        /// </summary>
        public decimal Summary
        {
            get { return summary; }
            // Raises the event on every assignment, even when the value is unchanged.
            set { summary = value; OnPropertyChanged("Summary"); }
        }
        #region 属性相关

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        /// <summary>
        /// Shallow copy: the clone shares the same SubCategorys list. It also keeps the original's
        /// PropertyChanged subscribers, because the event's delegate field is copied too.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
