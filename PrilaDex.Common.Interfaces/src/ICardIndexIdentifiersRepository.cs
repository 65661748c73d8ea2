/*
 * Fetches integer identifiers for an SQL text and its parameters, either as a list or as an
 * enumerable sequence.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces
{
	public interface ICardIndexIdentifiersRepository
	{
		List<int> GetIdentifiers(string sql, params object[] parameters);

		IEnumerable<int> GetIdentifiersIterator(string sql, params object[] parameters);
	}
}
