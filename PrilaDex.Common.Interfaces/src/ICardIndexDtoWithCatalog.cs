namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents dto that links card index for with some catalog.
	/// </summary>
	public interface ICardIndexDtoWithCatalog
	{
		/// <summary>
		/// Gets or sets the catalog id to which related this filter.
		/// </summary>
		/// <value>
		/// The catalog id.
		/// </value>
		int CatalogId
		{
			// Catalog id that links this record to its catalog.
			get;
			set;
		}
	}
}
