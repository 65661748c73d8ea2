// Stand-in for Prism.Wpf: Prism.Regions.IRegionManager, IRegionCollection and RegionManager, the
// application's regions by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Regions
{
	/// <summary>
	/// Keeps the application's regions in a list, looked up by name; adding a region stamps it with
	/// this manager, and AddToRegion finds the region and hands it the view. Unlike Prism,
	/// navigation and view registration are absent.
	/// </summary>
	public interface IRegionCollection : IEnumerable<IRegion>
	{
		IRegion this[string regionName] { get; }

		void Add(IRegion region);

		bool ContainsRegionWithName(string regionName);
	}

	public interface IRegionManager
	{
		IRegionCollection Regions { get; }

		IRegionManager AddToRegion(string regionName, object view);
	}

	public class RegionManager : IRegionManager
	{
		private readonly RegionCollection _regions;

		public RegionManager()
		{
			_regions = new RegionCollection(this);
		}

		public IRegionCollection Regions => _regions;

		/// <summary>
		/// The region must already be known to this manager.
		/// </summary>
		public IRegionManager AddToRegion(string regionName, object view)
		{
			if (!Regions.ContainsRegionWithName(regionName))
				throw new ArgumentException($"This RegionManager does not contain a Region with the name '{regionName}'.", nameof(regionName));

			return Regions[regionName].Add(view);
		}

		private class RegionCollection : IRegionCollection
		{
			private readonly IRegionManager _regionManager;
			private readonly List<IRegion> _regions = new List<IRegion>();

			public RegionCollection(IRegionManager regionManager)
			{
				_regionManager = regionManager;
			}

			public IRegion this[string regionName]
			{
				get
				{
					var region = _regions.FirstOrDefault(r => r.Name == regionName);
					if (region == null)
						throw new KeyNotFoundException($"The region manager does not contain the {regionName} region.");
					return region;
				}
			}

			public void Add(IRegion region)
			{
				if (region.Name == null)
					throw new InvalidOperationException("The region name cannot be null.");
				if (ContainsRegionWithName(region.Name))
					throw new ArgumentException($"Region with the given name is already registered: {region.Name}");

				_regions.Add(region);
				region.RegionManager = _regionManager;
			}

			public bool ContainsRegionWithName(string regionName)
			{
				return _regions.Any(r => r.Name == regionName);
			}

			public IEnumerator<IRegion> GetEnumerator()
			{
				return _regions.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
