using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using PrilaDex.Cyvetro.Dictionaries.Interfaces;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.Cyvetro.Dictionaries.SQL.Module
{
    /// <summary>
    /// Runs the dictionaries' stored procedures on the open company's database, each call on a connection of its own
    /// (beside the session's), with the connection string the database module provides.
    /// </summary>
    public class StoredProcedureParallelManager : IStoredProcedureParallelManager
    {
        private readonly IConnectionStringProvider connectionStringProvider;

        public StoredProcedureParallelManager(IConnectionStringProvider connectionStringProvider)
        {
            this.connectionStringProvider = connectionStringProvider;
        }

        public T RunProcedureWithSingleResult<T>(string procedureName, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(connectionStringProvider.ConnectionString))
            using (var command = new SqlCommand(procedureName, connection) { CommandType = CommandType.StoredProcedure })
            {
                if (parameters != null)
                    command.Parameters.AddRange(parameters);
                connection.Open();
                object value = command.ExecuteScalar();
                if (value == null || value == DBNull.Value)
                    return default(T);
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
        }
    }
}
