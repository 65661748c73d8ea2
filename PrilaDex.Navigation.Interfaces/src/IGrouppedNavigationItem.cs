/*
 * A navigation item that also holds child items in an observable collection, so changes to the
 * children raise notifications.
 */
using System.Collections.ObjectModel;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IGrouppedNavigationItem: INavigationItem
    {
        ObservableCollection<INavigationItem> ChildItems { get;  }
    }
}
