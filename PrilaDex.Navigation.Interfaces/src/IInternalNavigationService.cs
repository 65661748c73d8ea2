/*
 * Contract for a store of InternalNavigationItem entries keyed by a path string: register an item,
 * list the items under a path, and run the one matching a title and path.
 */
using System.Collections.Generic;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IInternalNavigationService
    {
        ICollection<InternalNavigationItem> GetNavigationItems(string path);
        void RegisterNavigationItem(InternalNavigationItem naviItem);
        void ExecuteNavigationItem(string title, string path);
    }
}
