/*
 * A mutable store of navigation items that also exposes them as an INavigationSource. Groups are
 * declared with a title and order, and items are added under an optional group title. Items can
 * then be looked up, removed or refreshed.
 */
namespace PrilaDex.Navigation.Interfaces
{
    public interface INavigationRegistry : INavigationSource
    {
        void DeclareNavigationGroup(string navigationGroupTitle, double groupOrder);
        void AddNavigationItem(INavigationItem navItem, string navigationGroupTitle = null);
        bool RemoveNavigationItem(INavigationItem navItem);
        INavigationItem GetNavigationItemByTitle(string navItemTitle, string navigationGroupTitle = null);
        INavigationItem GetNavigationItemByParam(object param);
        void RefreshNavigationItem(INavigationItem navItem);
        void RefreshNavigation();
    }
}
