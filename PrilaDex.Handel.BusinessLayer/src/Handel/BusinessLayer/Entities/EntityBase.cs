using System.ComponentModel;

namespace PrilaDex.Handel.BusinessLayer.Entities
{
    /// <summary>
    /// Base of the entities that tell their bindings about changed values: the setters call
    /// OnPropertyChanged with the name of the property they changed.
    /// </summary>
    public abstract class EntityBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
