// Stand-in for Prism.Wpf: Prism.Regions.Region, a region whose views are activated one at a time or
// together, telling IActiveAware views (and view models) when they become active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace Prism.Regions
{
	public class Region : IRegion
	{
		private readonly ViewsCollection _views = new ViewsCollection();
		private readonly ViewsCollection _activeViews = new ViewsCollection();

		public string Name { get; set; }

		public IViewsCollection Views => _views;

		public IViewsCollection ActiveViews => _activeViews;

		public IRegionManager RegionManager { get; set; }

		/// <summary>
		/// Adding a view does not activate it.
		/// </summary>
		public virtual IRegionManager Add(object view)
		{
			if (view == null)
				throw new ArgumentNullException(nameof(view));
			if (_views.Contains(view))
				throw new InvalidOperationException("The view is already in the region.");

			_views.Items.Add(view);
			return RegionManager;
		}

		/// <summary>
		/// Only a view already in the region can be activated.
		/// </summary>
		public virtual void Activate(object view)
		{
			if (!_views.Contains(view))
				throw new ArgumentException("The view is not in the region.", nameof(view));

			if (_activeViews.Contains(view))
				return;

			_activeViews.Items.Add(view);
			SetIsActive(view, true);
		}

		public virtual void Deactivate(object view)
		{
			if (!_activeViews.Contains(view))
				return;

			_activeViews.Items.Remove(view);
			SetIsActive(view, false);
		}

		private static void SetIsActive(object view, bool isActive)
		{
			if (view is IActiveAware activeAwareView)
				activeAwareView.IsActive = isActive;

			if (view is FrameworkElement element && element.DataContext is IActiveAware activeAwareViewModel && !ReferenceEquals(activeAwareViewModel, view))
				activeAwareViewModel.IsActive = isActive;
		}

		private class ViewsCollection : IViewsCollection
		{
			public readonly ObservableCollection<object> Items = new ObservableCollection<object>();

			public event NotifyCollectionChangedEventHandler CollectionChanged
			{
				add { Items.CollectionChanged += value; }
				remove { Items.CollectionChanged -= value; }
			}

			public bool Contains(object value)
			{
				return Items.Contains(value);
			}

			public IEnumerator<object> GetEnumerator()
			{
				return Items.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}

	/// <summary>
	/// A region where activating a view deactivates the one active before (a content control,
	/// a tab control).
	/// </summary>
	public class SingleActiveRegion : Region
	{
		public override void Activate(object view)
		{
			foreach (var activeView in new List<object>(ActiveViews))
			{
				if (!ReferenceEquals(activeView, view))
					Deactivate(activeView);
			}

			base.Activate(view);
		}
	}
}
