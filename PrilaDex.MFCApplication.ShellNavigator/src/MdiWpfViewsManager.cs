/*
 * Keeps two lists that pair each control with the OpenViewParams it was opened with: the open
 * views and the cached ones. OpenView adds a pair and BuryView removes it, while FindViews,
 * SetTitle, ActivateView and MinimizeView only look a control up, so they give nothing or false
 * for a control never opened. ShowCacheView moves a cached control into the open list. Controls
 * are matched with ==, which compares references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using PrilaDex.Navigation.Interfaces;

namespace PrilaDex.MFCApplication.ShellNavigator
{
    /// <summary>
    /// The views of the multi-window shell as the .NET side knows them: the frames that show them
    /// are the native host's, so here a view is opened, found, titled, buried and cached by its
    /// record alone (the parameters it was opened with).
    /// </summary>
    public class MdiWpfViewsManager : IMdiWpfViewsManager
    {
        private readonly List<KeyValuePair<Control, OpenViewParams>> views = new List<KeyValuePair<Control, OpenViewParams>>();
        private readonly List<KeyValuePair<Control, OpenViewParams>> cachedViews = new List<KeyValuePair<Control, OpenViewParams>>();

        public IEnumerable<Control> FindViews(ViewsSearchCriteria criteria)
        {
            // A null criterion matches every view. ContentId is compared with Equals so that equal
            // boxed values match. The result is copied to a list, so later opens or burials do not
            // change it.
            return views.Where(v => (criteria.ViewType == null || v.Value.ViewType == criteria.ViewType)
                    && (criteria.ContentName == null || v.Value.ContentName == criteria.ContentName)
                    && (criteria.ContentId == null || Equals(v.Value.ContentId, criteria.ContentId)))
                .Select(v => v.Key).ToList();
        }

        public bool ViewExists(Control control)
        {
            return views.Any(v => v.Key == control);
        }

        public Control OpenView(Control control, OpenViewParams parmeters)
        {
            // Opening a control twice keeps its first parameters. Null parameters become an empty
            // OpenViewParams, so SetTitle always has an object to write to.
            if (!ViewExists(control))
                views.Add(new KeyValuePair<Control, OpenViewParams>(control, parmeters ?? new OpenViewParams()));
            return control;
        }

        public bool ActivateView(Control control)
        {
            return ViewExists(control);
        }

        public bool BuryView(Control control)
        {
            return views.RemoveAll(v => v.Key == control) > 0;
        }

        public bool MinimizeView(Control control)
        {
            return ViewExists(control);
        }

        public bool SetTitle(Control control, string title)
        {
            var view = views.FirstOrDefault(v => v.Key == control);
            // The default pair that FirstOrDefault returns when nothing matches has a null Key.
            if (view.Key == null)
                return false;
            // This writes to the stored parameters object itself, so the title lives in the list
            // entry.
            view.Value.Title = title;
            return true;
        }

        public void CreateCacheView(Control control, OpenViewParams parameters)
        {
            // No duplicate check here, unlike OpenView.
            cachedViews.Add(new KeyValuePair<Control, OpenViewParams>(control, parameters ?? new OpenViewParams()));
        }

        /// <summary>
        /// The cached view is opened again with the new parameters and leaves the cache.
        /// </summary>
        public bool ShowCacheView(Predicate<Control> viewComparer, OpenViewParams parameters)
        {
            var cached = cachedViews.FirstOrDefault(v => viewComparer(v.Key));
            if (cached.Key == null)
                return false;
            cachedViews.Remove(cached);
            // If the control is already open, OpenView ignores these parameters.
            OpenView(cached.Key, parameters ?? cached.Value);
            return true;
        }

        public void ClearCacheView(Predicate<Control> viewComparer)
        {
            cachedViews.RemoveAll(v => viewComparer(v.Key));
        }

        public bool PrepeareCacheViewToRevert(Predicate<Control> viewComparer)
        {
            // This only checks that a match exists and changes neither list.
            return cachedViews.Any(v => viewComparer(v.Key));
        }
    }
}
