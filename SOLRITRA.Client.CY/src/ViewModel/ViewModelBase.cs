/*
 * Base class for view models. OnPropertyChanged raises PropertyChanged under the calling member's
 * name, supplied through CallerMemberName.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SOLRITRA.Client.CY.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Inside a property setter the name can be left out; an explicit name is needed only when
        /// a different property is announced.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
