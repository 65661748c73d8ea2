/*
 * Rewrites the SQL text of Entity Framework reader queries just before they run, for contexts that
 * implement IDynamicDbBase. When such a context has an IdsFilterQuery, its table's Extent1
 * reference gains an inner join that keeps only rows whose key appears among the Ids that query
 * returns. When it has Parameters, each bracketed table name becomes a call with an argument list,
 * which is the T-SQL form for a table-valued function. Non-query and scalar commands pass through
 * unchanged, and on reader commands the join rewrite runs before the parameter rewrite on the same
 * text.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SqlClient;
using System.Text;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
    /// <summary>
    /// Database command interceptor.
    /// </summary>
    public class JoinIdsFilterAndParametersQueryInterceptor : IDbCommandInterceptor
    {
        /// <summary>
        /// The static constructor registers one shared instance through DbInterceptions.Add.
        /// Calling the empty Initialize method is enough to trigger it, and the runtime runs it at
        /// most once per application domain.
        /// </summary>
        static JoinIdsFilterAndParametersQueryInterceptor()
        {
            DbInterceptions.Add(new JoinIdsFilterAndParametersQueryInterceptor());
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public static void Initialize() { }

        /// <summary>
        /// Non query executed.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="interceptionContext">The interception context.</param>
        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }

        /// <summary>
        /// Non query executing.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="interceptionContext">The interception context.</param>
        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }

        /// <summary>
        /// Reader executed.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="interceptionContext">The interception context.</param>
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }

        /// <summary>
        /// Reader executing.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="interceptionContext">The interception context.</param>
        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            // One command may involve several contexts; each IDynamicDbBase context among them
            // applies its own rewrites to the same CommandText, in turn.
            foreach (var context in interceptionContext.DbContexts)
            {
                var dynamicDb = context as IDynamicDbBase;
                if (dynamicDb != null && !string.IsNullOrWhiteSpace(dynamicDb.IdsFilterQuery))
                {
                    var tableName = string.Format("[{0}].[{1}]", dynamicDb.SchemaName, dynamicDb.TableName);
                    // This matches the text Entity Framework generates for the first table alias.
                    // For schema dbo, table Cards, key CardId and filter "SELECT Id FROM F",
                    // "[dbo].[Cards] AS [Extent1]" gains "Inner Join(SELECT Id FROM F) as j1
                    // On(j1.Id = Extent1.CardId)". The filter query must return a column named Id,
                    // and if the text is not found nothing changes.
                    command.CommandText = command.CommandText.Replace(
                        string.Format("{0} AS [Extent1]", tableName),
                        string.Format("{0} AS [Extent1]\n \t Inner Join({1}) as j1 On(j1.Id = Extent1.{2})\n", tableName, dynamicDb.IdsFilterQuery, dynamicDb.KeyFieldName));
                }


                if (dynamicDb != null && dynamicDb.Parameters != null)
                {
                    // Collects the function's argument list, comma-separated, in the order of
                    // Parameters.
                    var paramsString = new StringBuilder();
                    foreach (var param in dynamicDb.Parameters)
                    {
                        var objectParameter = param as ObjectParameter;
                        if (objectParameter != null)
                        {
                            if (paramsString.Length != 0)
                                paramsString.Append(',');

                            // A null value is written inline as the literal null instead of as a
                            // parameter.
                            if (objectParameter.Value == null)
                            {
                                paramsString.Append("null");
                            }
                            else
                            {
                                var parameterName = "@" + objectParameter.Name;
                                // The command parameter is named "@" plus the ObjectParameter name
                                // and is added only if absent, so a name already on the command is
                                // reused rather than added twice.
                                if (!command.Parameters.Contains(parameterName))
                                {
                                    var dbParameter = command.CreateParameter();
                                    dbParameter.ParameterName = parameterName;
                                    dbParameter.Value = objectParameter.Value;
                                    command.Parameters.Add(dbParameter);
                                }

                                paramsString.Append(parameterName);
                            }

                            // Skips the SqlParameter check below for ObjectParameter entries.
                            continue;
                        }

                        var param2 = param as SqlParameter;
                        // Only table-valued SqlParameters are referenced, by name alone; they are
                        // not added to the command here. Entries of any other kind are left out of
                        // the argument list.
                        if (param2 != null && param2.SqlDbType == System.Data.SqlDbType.Structured)
                        {
                            if (paramsString.Length != 0)
                                paramsString.Append(',');

                            paramsString.Append("@" + param2.ParameterName);
                        }
                    }

                    // This replaces every "[TableName]" occurrence, including the one inside the
                    // join text added above. With ObjectParameters p1=5 and p2=null and table Fn,
                    // "[dbo].[Fn]" becomes "[dbo].[Fn](@p1,null)". A non-null Parameters with no
                    // usable entries still yields "()".
                    command.CommandText = command.CommandText.Replace("["+dynamicDb.TableName+"]", "[" + dynamicDb.TableName + "](" + paramsString.ToString()  + ")");
                }
            }
        }

        /// <summary>
        /// Scalar executed.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="interceptionContext">The interception context.</param>
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }

        /// <summary>
        /// Scalar executing.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="interceptionContext">The interception context.</param>
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
    }
}
