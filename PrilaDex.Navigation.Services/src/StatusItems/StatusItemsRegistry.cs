/*
 * Keeps all status-bar entries in one observable collection, exposed as StatusItems. Entries can
 * be any object, and only BaseStatusItem instances take part in parameter lookup and refresh.
 */
using PrilaDex.Navigation.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PrilaDex.Navigation.Services.StatusItems
{
    public class StatusItemsRegistry : IStatusItemsRegistry, IStatusItemsSource
    {
        private ObservableCollection<object> statusPanelItems = new ObservableCollection<object>();

        public IEnumerable<Object> StatusItems => statusPanelItems;

        public void AddStatusItem(Object item)
        {
            statusPanelItems.Add(item);
        }

        /// <summary>
        /// Wraps the content in a CustomStatusItem. Alignments other than Left and Right leave
        /// DockSide as the base class set it.
        /// </summary>
        public void AddStatusItemDirect(object content, StatusBarItemAlignment alignment)
        {
            CustomStatusItem statusItem = new CustomStatusItem(content);
            switch (alignment)
            {
                case StatusBarItemAlignment.Left:
                    statusItem.DockSide = "Left";
                    break;
                case StatusBarItemAlignment.Right:
                    statusItem.DockSide = "Right";
                    break;
            }

            statusPanelItems.Add(statusItem);
        }

        public object GetStatusItem(Func<Object, bool> predicate)
        {
            return statusPanelItems.FirstOrDefault(predicate);
        }

        public object GetStatusItemByParam(object param)
        {
            // Entries that are not BaseStatusItem never match, even when param is null.
            return statusPanelItems.FirstOrDefault(o => (o is BaseStatusItem) && Object.Equals((o as BaseStatusItem).CommandParameter, param));
        }

        public object GetStatusItemByType(Type type)
        {
            // Matches the exact runtime type only, so a StatusDayItem is not found by asking for
            // StatusImageItem.
            return statusPanelItems.FirstOrDefault(o => object.Equals(o.GetType(), type));
        }

        public void RefreshStatusItem(object item)
        {
            // Any exception from the update is swallowed.
            try
            {
                if (item is BaseStatusItem)
                    (item as BaseStatusItem).UpdateCommandCanExecute();
            }
            catch { }
        }

        public void RefreshStatusItems()
        {
            // Each entry's exception is caught on its own, so one failure does not stop the others
            // from updating.
            foreach (var thing in statusPanelItems)
            {
                //wymuszenie BaseStatusItem.UpdateCommandCanExecute w celu aktualizacji pozycji typu tekst.
                try
                {
                    if (thing is BaseStatusItem)
                        (thing as BaseStatusItem).UpdateCommandCanExecute();
                }
                catch { }
            }
        }
    }
}
