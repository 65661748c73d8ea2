// Stand-in for DevExpress.Mvvm.BindableBase (DevExpress MVVM): replaces the DevExpress base class
// that raises PropertyChanged for view models.
using System.ComponentModel;

namespace DevExpress.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Tells bound views that the property named has changed.</summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Tells bound views that the properties named have changed; with no name, that all have.</summary>
        protected void RaisePropertiesChanged(params string[] propertyNames)
        {
            if (propertyNames == null || propertyNames.Length == 0)
            {
                RaisePropertyChanged(string.Empty);
                return;
            }
            foreach (string propertyName in propertyNames)
                RaisePropertyChanged(propertyName);
        }

        internal void RaisePropertyChangedInternal(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
