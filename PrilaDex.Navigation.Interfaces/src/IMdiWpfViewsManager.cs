/*
 * Contract for managing WPF Control views in a multi-document host: find them by
 * ViewsSearchCriteria, open, activate, minimize, retitle or bury them, and handle a cached view.
 * After creation, the cache methods locate the view through a caller-supplied predicate rather
 * than a reference.
 */
using PrilaDex.App.Interfaces.Enums;
using System.Collections.Generic;
using System.Windows.Controls;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IMdiWpfViewsManager
    {
        IEnumerable<Control> FindViews(ViewsSearchCriteria criteria);
        bool ViewExists(Control control);
        Control OpenView(Control control, OpenViewParams parmeters);
        bool ActivateView(Control control);
        bool BuryView(Control control);
        bool MinimizeView(Control control);
        bool SetTitle(Control control, string title);

        void CreateCacheView(Control control, OpenViewParams parameters);
        bool ShowCacheView(System.Predicate<Control> viewComparer, OpenViewParams parameters);
        void ClearCacheView(System.Predicate<Control> viewComparer);
        bool PrepeareCacheViewToRevert(System.Predicate<Control> viewComparer);
    }
}
