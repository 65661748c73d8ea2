using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents store of filters user orders in card index
	/// </summary>
	public interface ICardIndexFiltersUserOrderRepository
	{

		/// <summary>
		/// Returns user order of card index query filters with selected name
		/// </summary>
		/// <param name="name">Name of card index</param>
		List<int> Get(string name);

		/// <summary>
		/// Save user order of query filters in card index
		/// </summary>
		/// <param name="name">Name of card index</param>
		/// <param name="userOrder">User order of filters</param>
		void Save(string name, List<int> userOrder);
	}
}
