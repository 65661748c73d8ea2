/*
 * A mutable registry of untyped status bar items, exposed through IStatusItemsSource, with lookup,
 * refresh and direct left or right placement.
 */
using System;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IStatusItemsRegistry : IStatusItemsSource
    {
        void AddStatusItem(object item);
        void AddStatusItemDirect(object control, StatusBarItemAlignment alignment);
        object GetStatusItemByParam(object param);
        object GetStatusItemByType(Type type);
        void RefreshStatusItem(object item);
        void RefreshStatusItems();
    }
}
