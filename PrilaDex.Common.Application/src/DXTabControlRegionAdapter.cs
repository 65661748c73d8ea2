/*
 * Binds a Prism region to a DevExpress tab control. The region's views are mirrored as the
 * control's items, and the selected tab is kept in step with the single active view in both
 * directions.
 */
using System.Collections.Specialized;
using System.Linq;
using DevExpress.Xpf.Core;
using Prism.Regions;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Makes a DXTabControl a region: each view of the region is a tab, the active view is the
    /// selected tab, and choosing a tab activates its view.
    /// </summary>
    public class DXTabControlRegionAdapter : RegionAdapterBase<DXTabControl>
    {
        public DXTabControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        protected override void Adapt(IRegion region, DXTabControl regionTarget)
        {
            foreach (var view in region.Views)
                regionTarget.Items.Add(view);

            region.Views.CollectionChanged += (sender, e) =>
            {
                // A Reset carries no item lists, so the tabs are rebuilt from the region's current
                // views.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    regionTarget.Items.Clear();
                    foreach (var view in region.Views)
                        regionTarget.Items.Add(view);
                    return;
                }
                // Removals go first, so a Replace notification leaves only the new views.
                if (e.OldItems != null)
                    foreach (var view in e.OldItems)
                        regionTarget.Items.Remove(view);
                if (e.NewItems != null)
                    foreach (var view in e.NewItems)
                        regionTarget.Items.Add(view);
            };

            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                var active = region.ActiveViews.FirstOrDefault();
                // The reference check skips setting a tab that is already selected, so this
                // handler and the SelectionChanged one below do not keep triggering each other.
                if (active != null && !ReferenceEquals(regionTarget.SelectedItem, active))
                    regionTarget.SelectedItem = active;
            };

            regionTarget.SelectionChanged += (sender, e) =>
            {
                var selected = e.NewSelectedItem;
                if (selected != null && region.Views.Contains(selected) && !region.ActiveViews.Contains(selected))
                    region.Activate(selected);
            };
        }

        /// <summary>
        /// At most one view is active at a time, matching the tab control's single selection.
        /// </summary>
        protected override IRegion CreateRegion()
        {
            return new SingleActiveRegion();
        }
    }
}
