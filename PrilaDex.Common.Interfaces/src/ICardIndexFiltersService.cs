using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents filters service for card index
	/// </summary>
	public interface ICardIndexFiltersService
	{
		/// <summary>
		/// Gets a value indicating whether this instance can change filers order.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can change filers order; otherwise, <c>false</c>.
		/// </value>
		bool CanChangeFilersOrder { get; }

		/// <summary>
		/// Gets the user filters for specified card index entity. 
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="additional">The additional filter - for example, Company.</param>
		/// <returns></returns>
		IEnumerable<CardIndexFilter> GetFilters<T>(CardIndexFilter additional);

		/// <summary>
		/// Removes the filter by specified identifier.
		/// </summary>
		/// <param name="id">The filter identifier.</param>
		void RemoveFilter<T>(int id);

		/// <summary>
		/// Updates specified filters user order. 
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="getFilters">The function to which predefined filters will be transfered for order.</param>
		void UpdateFiltersOrder<T>(Func<IEnumerable<CardIndexFilter>> getFilters);
	}
}
