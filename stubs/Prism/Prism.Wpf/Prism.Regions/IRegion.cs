// Stand-in for Prism.Wpf: Prism.Regions.IRegion and IViewsCollection, a named place in the shell
// that holds views, some of them active.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Prism.Regions
{
	public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
	{
		bool Contains(object value);
	}

	public interface IRegion
	{
		string Name { get; set; }

		IViewsCollection Views { get; }

		IViewsCollection ActiveViews { get; }

		IRegionManager RegionManager { get; set; }

		IRegionManager Add(object view);

		void Activate(object view);

		void Deactivate(object view);
	}
}
