/*
 * Exposes the navigation items as an enumerable sequence for readers.
 */
using System.Collections.Generic;

namespace PrilaDex.Navigation.Interfaces
{
    public interface INavigationSource
    {
        IEnumerable<INavigationItem> NavigationItems { get; }
    }
}
