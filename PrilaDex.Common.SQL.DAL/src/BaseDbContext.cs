/*
 * Builds Entity Framework contexts whose connection string comes from GetString: an explicit
 * string, the supplier's admin or normal string, or a fallback name, optionally wrapped into an
 * EntityClient string when metadata is given. The constructors turn off the database initializer
 * for BaseDbContext and, depending on the overload, apply a command timeout that is read once from
 * app settings and cached in a static field shared by all instances. Dispose hands base disposal
 * to a background task and traces any exception. CardIndexQueryFilter turns a where template,
 * table name and identifier column into SQL text: a full identifier query, an IN subquery, or a
 * bare condition.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using Lorvomex.Common.DAL;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.Common;

namespace PrilaDex.Common.SQL.DAL
{
    public class BaseDbContext : DbContext, System.IDisposable
    {
        /// <summary>
        /// A value of -1 means "not read yet". The first SetExecuteCommandTimeout fills it, and
        /// every later context in the process reuses that value.
        /// </summary>
        static int ExecuteCommandTimeout = -1;

        #region Konstruktory i uzgadnianie

        /// <summary>
        /// Wraps an existing connection, and contextOwnsConnection decides whether disposing the
        /// context also disposes it. Unlike the other overloads, this one never sets the command
        /// timeout.
        /// </summary>
        public BaseDbContext(bool fakeParameter, bool contextOwnsConnection, DbConnection connection)
            : base(connection, contextOwnsConnection)
        {
            // A null initializer stops EF from creating or checking the database for the
            // BaseDbContext type. Derived types register their own initializer.
            System.Data.Entity.Database.SetInitializer<BaseDbContext>(null);
        }
        
        /// <summary>
        /// With a non-empty metadata value, GetString returns an EntityClient connection string
        /// instead of a plain SQL one.
        /// </summary>
        public BaseDbContext(string metadata, string connectionString = null, bool? isDbAdmin = null)
            : base(GetString(connectionString, isDbAdmin, metadata))			
        {
            System.Data.Entity.Database.SetInitializer<BaseDbContext>(null);
            SetExecuteCommandTimeout();
        }

        public BaseDbContext(string connectionString = null, bool? isDbAdmin = null)
            : base(GetString(connectionString, isDbAdmin, null))
        {
            System.Data.Entity.Database.SetInitializer<BaseDbContext>(null);
            SetExecuteCommandTimeout();
        }

        /// <summary>
        /// Passing false keeps the provider's default command timeout instead of the configured
        /// one.
        /// </summary>
        public BaseDbContext(bool setTimeout, string connectionString = null, bool? isDbAdmin = null)
            : base(GetString(connectionString, isDbAdmin, null))
        {
            System.Data.Entity.Database.SetInitializer<BaseDbContext>(null);
            if (setTimeout) SetExecuteCommandTimeout();
        }

        protected void SetExecuteCommandTimeout()
        {
            // A missing key gives 60 seconds. A non-numeric value makes int.Parse throw. A
            // configured negative value leaves the check true, so the setting is read again on
            // every call.
            if (ExecuteCommandTimeout < 0)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("ExecuteCommandTimeout"))
                {
                    ExecuteCommandTimeout = int.Parse(ConfigurationManager.AppSettings["ExecuteCommandTimeout"].ToString());
                }
                else
                {
                    ExecuteCommandTimeout = 60;
                }
            }

            ((IObjectContextAdapter)this).ObjectContext.CommandTimeout = ExecuteCommandTimeout;
        }

        #endregion

        /// <summary>
        /// Hides DbContext.Dispose and, because the class re-declares IDisposable, is also what a
        /// using block calls. It returns before disposal has finished, and disposal errors go only
        /// to Trace.
        /// </summary>
        public new void Dispose()
        {
            Task.Run(() =>
                {
                    try
                    {
                        base.Dispose();
                    }
                    catch (System.Exception e)
                    {
                        Trace.WriteLine(e.Message);
                    }
                })
                ;
        }

        /// <param name="connectionString">Końcówka Metadata będzie dodana do tego co przekazane</param>
        /// <param name="metadata">jeżeli jest to do tego ustawiamy connectionString</param>
        static string GetString(string connectionString, bool? isDbAdmin, string metadata)
        {
            string conectionString;

            // An explicit isDbAdmin wins over any connectionString passed in: true selects the
            // admin string and false the normal one.
            if (isDbAdmin.HasValue)
            {
                conectionString = isDbAdmin.Value ? ConnectionStringSupplier.SAConnectionString : ConnectionStringSupplier.ConnectionString;
            }
            else
            {
                // With no isDbAdmin, the caller's string is used first, then the supplier's. If
                // the supplier throws, the result is a bare name, which DbContext treats as a
                // connection string name to look up in configuration.
                conectionString = connectionString ?? 
                    new System.Func<string>(() =>
                        {
                            try
                            {
                                return ConnectionStringSupplier.ConnectionString;
                            }
                            catch
                            {
                                return "AccountanciesConnectionString"; }
                        } )();
            }

            if (!string.IsNullOrEmpty(metadata))
            {
                // SqlConnectionStringBuilder needs key=value syntax. A bare name such as the
                // fallback makes this step throw.
                var pp = new System.Data.SqlClient.SqlConnectionStringBuilder(conectionString);
                // The result holds the metadata, the SqlClient provider and the original string as
                // the provider connection string. Without metadata, the plain string is returned
                // unchanged.
                conectionString = (new EntityConnectionStringBuilder
                {
                    ProviderConnectionString = pp.ToString(),
                    Provider = "System.Data.SqlClient",
                    Metadata = metadata
                }).ToString();
            }
            
            return conectionString;
        }
    }

    /// <summary>
    /// Holds a filter definition and renders it as SQL fragments. A template starting with "?" is a
    /// condition to append directly after a column, and any other template is a full WHERE body.
    /// </summary>
    public class CardIndexQueryFilter : PrilaDex.App.Interfaces.Lists.ICardIndexQueryFilter
    {
        public CardIndexQueryFilter(string where, string table, string id, int count)
        {
            WhereTemplate = where;
            TableName = table;
            // An empty id falls back to "[Id]", which overrides the property initializer below.
            IdentifierName = string.IsNullOrEmpty(id) ? "[Id]" : id;
            Count = count;
        }

        public string WhereTemplate { get; set; }

        public string IdentifierName { get; set; } = "[Id]";

        public string TableName { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Returns an empty string when the table or identifier is missing. Example: table "T", id
        /// "[Id]" and where "?&gt;5" give "SELECT [Id] FROM T WHERE [Id]&gt;5".
        /// </summary>
        public string PrepareSqlQueryForIdentifiers()
        {
            if (string.IsNullOrEmpty(TableName) || string.IsNullOrEmpty(IdentifierName))
                return string.Empty;

            var sqlQuery = new System.Text.StringBuilder();
            if (string.IsNullOrEmpty(WhereTemplate))
            {
                sqlQuery.AppendFormat("SELECT {0} FROM {1}", IdentifierName, TableName);
            }
            else
            {
                var whereClause = PrepareWhere();
                sqlQuery.AppendFormat("SELECT {0} FROM {1} WHERE ", IdentifierName, TableName).Append(whereClause);
            }

            return sqlQuery.ToString();
        }

        public string PrepareSqlSubquery(string column = null)
        {
            return PrepareSqlSubquery(column, null);
        }

        public string PrepareSqlSubqueryWithParameters(string column, string functionParameters)
        {
            return PrepareSqlSubquery(column, functionParameters);
        }

        /// <summary>
        /// Unlike PrepareSqlQueryForIdentifiers, an empty template also yields an empty string.
        /// Example: column "[DocId]" and where "? IN (1,2)" give " ([DocId] IN (1,2)) ". Column
        /// null and where "x=1" give " ([Id] IN (SELECT [Id] FROM T WHERE x=1)) ".
        /// </summary>
        private string PrepareSqlSubquery(string column, string functionParameters)
        {
            if (string.IsNullOrEmpty(TableName) || string.IsNullOrEmpty(IdentifierName))
                return string.Empty;

            if (string.IsNullOrEmpty(WhereTemplate))
            {
                return string.Empty;
            }

            var sqlQuery = new System.Text.StringBuilder();

            sqlQuery.Append(" (");
            sqlQuery.Append(string.IsNullOrEmpty(column) ? "[Id]" : column);
            if (WhereTemplate.StartsWith("?"))
            {
                // TrimStart removes every leading '?', not just the first one.
                sqlQuery.Append(WhereTemplate.TrimStart('?'));
            }
            else
            {
                if (string.IsNullOrEmpty(functionParameters))
                {
                    sqlQuery.AppendFormat(" IN (SELECT {0} FROM {1} WHERE ", IdentifierName, TableName).Append(WhereTemplate).Append(")");
                }
                else
                {
                    // With functionParameters, TableName is written as a function call, e.g. "FROM
                    // F (@p) WHERE".
                    sqlQuery.AppendFormat(" IN (SELECT {0} FROM {1} ({2}) WHERE ", IdentifierName, TableName, functionParameters).Append(WhereTemplate).Append(")");
                }
            }
            sqlQuery.Append(") ");

            return sqlQuery.ToString();
        }

        /// <summary>
        /// For a "?" template, the identifier column is placed in front of the condition. Any other
        /// template is returned unchanged.
        /// </summary>
        public string PrepareWhere()
        {
            if (string.IsNullOrEmpty(WhereTemplate))
            {
                return string.Empty;
            }
            else
            {
                if (WhereTemplate.StartsWith("?"))
                {
                    return IdentifierName + WhereTemplate.TrimStart('?');
                }
                else
                {
                    return WhereTemplate;
                }
            }
        }
    }
}
