// Stand-in for Prism.Wpf: Prism.Regions.IRegionAdapter, RegionAdapterBase<T>, RegionAdapterMappings
// and IRegionBehaviorFactory, which turn a control of the shell into a region.
using System;
using System.Collections.Generic;

namespace Prism.Regions
{
	/// <summary>
	/// Handed to region adapters; this stand-in adds no behaviours of its own to regions (the
	/// active-view tracking lives in <see cref="Region"/>).
	/// </summary>
	public interface IRegionBehaviorFactory
	{
	}

	public class RegionBehaviorFactory : IRegionBehaviorFactory
	{
	}

	public interface IRegionAdapter
	{
		IRegion Initialize(object regionTarget, string regionName);
	}

	/// <summary>
	/// Creates the region for a control of type T and lets the derived adapter tie the
	/// control to the region's views.
	/// </summary>
	public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
	{
		protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
		{
			RegionBehaviorFactory = regionBehaviorFactory;
		}

		public IRegionBehaviorFactory RegionBehaviorFactory { get; set; }

		public IRegion Initialize(T regionTarget, string regionName)
		{
			if (regionName == null)
				throw new ArgumentNullException(nameof(regionName));

			IRegion region = CreateRegion();
			region.Name = regionName;
			Adapt(region, regionTarget);
			return region;
		}

		IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
		{
			return Initialize((T)regionTarget, regionName);
		}

		protected abstract void Adapt(IRegion region, T regionTarget);

		protected abstract IRegion CreateRegion();
	}

	public class RegionAdapterMappings
	{
		private readonly Dictionary<Type, IRegionAdapter> _mappings = new Dictionary<Type, IRegionAdapter>();

		public void RegisterMapping(Type controlType, IRegionAdapter adapter)
		{
			if (controlType == null)
				throw new ArgumentNullException(nameof(controlType));
			if (adapter == null)
				throw new ArgumentNullException(nameof(adapter));
			if (_mappings.ContainsKey(controlType))
				throw new InvalidOperationException($"Mapping with the given type is already registered: {controlType}");

			_mappings[controlType] = adapter;
		}

		/// <summary>
		/// The adapter for the control's type or the nearest base type that has one.
		/// </summary>
		public IRegionAdapter GetMapping(Type controlType)
		{
			for (Type type = controlType; type != null; type = type.BaseType)
			{
				if (_mappings.TryGetValue(type, out IRegionAdapter adapter))
					return adapter;
			}

			throw new KeyNotFoundException($"No region adapter is mapped for type {controlType}.");
		}
	}
}
