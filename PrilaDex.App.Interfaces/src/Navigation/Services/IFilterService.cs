using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.App.Interfaces.Navigation;
using System.Collections.Generic;


namespace PrilaDex.App.Interfaces.Navigation.Services
{
	/// <summary>
	/// Loads, saves and builds filters for T.
	/// </summary>
	public interface IFilterService<T>
	{
		/// <summary>
		/// Reads a filter from an embedded XML resource.
		/// </summary>
		Filter ReadFilterFromXmlResource( string xmlResourceName );
		/// <summary>
		/// Stores the filter.
		/// </summary>
		void SaveFilter( Filter filter );
		/// <summary>
		/// Returns the filter with the id.
		/// </summary>
		Filter GetFilter( int id );
		/// <summary>
		/// Deletes the filter with the id.
		/// </summary>
		void Remove( int id );
		/// <summary>
		/// All stored filters.
		/// </summary>
		IEnumerable<Filter> GetAll();
		/// <summary>
		/// Builds one control per filter field; by default only basic fields are built.
		/// </summary>
		List<IFilterControlView> BuildFilterCollection( Filter filter, bool getBasicFields = true );
		/// <summary>
		/// Builds controls from dimension columns.
		/// </summary>
		List<IFilterControlView> BuildFilterControlsFromDimensions( List<ColumnDescriptionDTO> dims );
		/// <summary>
		/// Reads filter sequence from query object which is available inside dynamic object. 
		/// </summary>
		/// <returns>Filter.</returns>
		Filter ReadFilterFromQueryableSource();
	}
}
