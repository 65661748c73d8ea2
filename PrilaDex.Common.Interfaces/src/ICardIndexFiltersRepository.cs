using System.Collections.Generic;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents the card index filters store.
	/// </summary>
	public interface ICardIndexFiltersRepository
	{
		/// <summary>
		/// Saves the specified filter.
		/// </summary>
		/// <param name="filter">The filter.</param>
		void Save(CardIndexFilter filter);

		/// <summary>
		/// Gets the filter by specified identifier.
		/// </summary>
		/// <param name="id">The filter identifier.</param>
		/// <returns></returns>
		CardIndexFilter Get(int id);

		/// <summary>
		/// Removes the filter by specified identifier.
		/// </summary>
		/// <param name="id">The filter identifier.</param>
		void Remove(int id);

		/// <summary>
		/// Gets all filters for specified card index type and independent of current user.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		IEnumerable<CardIndexFilter> GetAll<T>();

		/// <summary>
		/// Gets all for current user.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="customFilterIds">The custom filter ids.</param>
		/// <returns></returns>
		IEnumerable<CardIndexFilter> GetAllForCurrentUser<T>(IEnumerable<int> customFilterIds);
	}
}
