/*
 * Catalog entry with an Id, a ParentId and a display name; it offers property-change notification
 * and a hash built from all three values.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PrilaDex.Common.Interfaces.Entities
{
    public class CardIndexCatalog : INotifyPropertyChanged
    {
        public int Id { get; set; }

        public int ParentId { get; set; }

        public string Name { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Folds Id, ParentId and Name into one value with a multiply-and-add chain; a null Name
        /// adds 0 through the default string comparer.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1573686734;
            hashCode = hashCode * -1521134295 + Id.GetHashCode();
            hashCode = hashCode * -1521134295 + ParentId.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            return hashCode;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
