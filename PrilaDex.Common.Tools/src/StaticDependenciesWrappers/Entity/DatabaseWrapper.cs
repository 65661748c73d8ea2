/*
 * Wraps an Entity Framework Database behind IDatabaseWrapper so that raw SQL commands, the
 * connection and typed SQL queries can be substituted; each member forwards directly to the
 * wrapped instance.
 */
using PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Entity;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace PrilaDex.Common.Tools.StaticDependenciesWrappers.Entity
{
	public class DatabaseWrapper : IDatabaseWrapper
	{
		private Database database;

		public DatabaseWrapper(Database database)
		{
			this.database = database;
		}
		public int ExecuteSqlCommand(string sql, params object[] parameters)
		{
			return database.ExecuteSqlCommand(sql, parameters);
		}

		public DbConnection Connection => database.Connection;

		public DbRawSqlQuery<T> SqlQuery<T>(string sql, params object[] parameters)
		{
			return database.SqlQuery<T>(sql, parameters);
		}
	}
}
