/*
 * Exposes a where template, table and identifier names and a count, and renders them into SQL
 * identifier queries, subqueries and a where clause.
 */
namespace PrilaDex.App.Interfaces.Lists
{
	public interface ICardIndexQueryFilter
	{
		string WhereTemplate {
			get;
		}

		string TableName {
			get;
		}

		string IdentifierName {
			get;
		}

		int Count {
			get;
		}

		string PrepareSqlQueryForIdentifiers();
		string PrepareSqlSubquery(string column = null);
		string PrepareSqlSubqueryWithParameters(string column = null, string functionParameters = null);

		string PrepareWhere();
	}
}
