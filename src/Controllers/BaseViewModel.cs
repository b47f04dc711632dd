/*
 * Gives view models a PropertyChanged event that subclasses raise through OnPropertyChanged, which
 * does nothing while no handler is attached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GraphOfSystemDependencies.Controllers
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
