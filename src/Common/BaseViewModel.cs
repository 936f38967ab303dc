/*
 * Base class for view models: derived classes pass a property name to NotifyPropertyChanged, which
 * raises PropertyChanged so WPF bindings re-read that property.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using MetroIntelGenericUIFramework.Common.Utils;
 
namespace MetroIntelGenericUIFramework.Common
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        #region Constructors

        protected BaseViewModel()
        {
        }

        #endregion

        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so this check keeps the raise from
            // throwing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
