/*
 * Shared base for the view models. OnPropertyChanged raises PropertyChanged and takes the caller's
 * member name when no name is passed. The ?. skips the call when no handler is attached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MobileApp.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
