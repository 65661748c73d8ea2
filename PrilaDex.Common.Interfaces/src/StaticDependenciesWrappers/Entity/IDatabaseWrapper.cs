/*
 * Entity Framework 6 database operations behind an interface: SQL commands that return an int,
 * typed raw SQL queries, and the connection.
 */
using System.Data.Common;
using System.Data.Entity.Infrastructure;

namespace PrilaDex.Common.Interfaces.StaticDependenciesWrappers.Entity;

public interface IDatabaseWrapper
{
  int ExecuteSqlCommand(string sql, params object[] parameters);

  DbConnection Connection { get; }

  DbRawSqlQuery<T> SqlQuery<T>(string sql, params object[] parameters);
}
