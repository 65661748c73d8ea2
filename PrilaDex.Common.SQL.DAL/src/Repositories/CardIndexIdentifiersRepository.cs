/*
 * Runs caller-supplied SQL that returns one integer column and gives back the values. One method
 * loads them all into a list at once; the other streams them lazily.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
	public class CardIndexIdentifiersRepository : ICardIndexIdentifiersRepository
	{
		public List<int> GetIdentifiers(string sql, params object[] parameters)
		{
			using(var context = new UserDbContext())
			{
				return context.Database.SqlQuery<int>(sql, parameters).ToList();
			}
		}

		public IEnumerable<int> GetIdentifiersIterator(string sql, params object[] parameters)
		{
			// The context opens only when enumeration starts and stays open until the loop ends or
			// the enumerator is disposed.
			using(var context = new UserDbContext())
			{
				foreach (var item in context.Database.SqlQuery<int>(sql, parameters))
				{
					yield return item;
				}
			}
		}
	}
}
