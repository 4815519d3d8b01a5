/*
 * Base class that lets derived view models raise PropertyChanged for their bound properties.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace SOLRITRA.Client.DtoModel
{
    public class ViewModelBaseDto : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills propertyName with the calling member's name, so a setter can call
        /// OnPropertyChanged() without arguments. Nothing is raised when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
