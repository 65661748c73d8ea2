/*
 * Every public method ends in one provider-built connection per call. The query methods and
 * RunProcedureWithSingleResult go through Read, which runs the command and maps each row. A simple
 * T takes its value from the first column through ToType. Any other T is filled by ToRow, property
 * by column. The single-result methods stop after one row and use FirstOrDefault, so an empty
 * result yields default(T).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PrilaDex.Database.Interfaces;
using PrilaDex.Payroll.Interfaces;
using PrilaDex.Payroll.Interfaces.Attributes;

namespace PrilaDex.Payroll.ApplicationLayer
{
    /// <summary>
    /// Runs SQL on the open company's database (the connection string the database module provides), each call on a
    /// connection of its own. A result of a simple type (a number, text, date, Guid, bool and their nullable forms)
    /// is the first column; any other type is a row: each property with a StoredProcedureName attribute gets the
    /// column of that name (a missing column or a null leaves the property as it is).
    /// </summary>
    public class StoredProcedureManager : IStoredProcedureManager
    {
        private readonly IConnectionStringProvider connectionStringProvider;

        public StoredProcedureManager(IConnectionStringProvider connectionStringProvider)
        {
            this.connectionStringProvider = connectionStringProvider;
        }

        public T ExecuteQueryWithSingleResult<T>(string query)
        {
            // Read returns at most one element here, so an empty result gives default(T): null for
            // a row class, 0 for int.
            return Read<T>(query, CommandType.Text, null, true).FirstOrDefault();
        }

        public List<T> ExecuteQuery<T>(string query)
        {
            return Read<T>(query, CommandType.Text, null, false);
        }

        public int ExecuteNonQuery(string query)
        {
            using (var connection = new SqlConnection(connectionStringProvider.ConnectionString))
            using (var command = new SqlCommand(query, connection))
            {
                connection.Open();
                // ADO.NET returns -1 rather than a row count for statements such as DDL, or when
                // NOCOUNT is on.
                return command.ExecuteNonQuery();
            }
        }

        public T RunProcedureWithSingleResult<T>(string procedureName, params SqlParameter[] parameters)
        {
            return Read<T>(procedureName, CommandType.StoredProcedure, parameters, true).FirstOrDefault();
        }

        private List<T> Read<T>(string text, CommandType commandType, SqlParameter[] parameters, bool firstOnly)
        {
            var result = new List<T>();
            using (var connection = new SqlConnection(connectionStringProvider.ConnectionString))
            using (var command = new SqlCommand(text, connection) { CommandType = commandType })
            {
                // The text-query methods pass null here. An empty params array adds nothing.
                if (parameters != null)
                    command.Parameters.AddRange(parameters);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only column 0 is read for a simple T, so any extra columns are ignored.
                        result.Add(IsSimple(typeof(T)) ? (T)ToType(reader.GetValue(0), typeof(T)) : ToRow<T>(reader));
                        if (firstOnly)
                            break;
                    }
                }
            }
            return result;
        }

        private static bool IsSimple(Type type)
        {
            // Unwraps Nullable<T>, so typeof(int?) is tested as typeof(int), which IsPrimitive
            // accepts.
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }

        private static object ToType(object value, Type type)
        {
            // Activator.CreateInstance gives 0, false or Guid.Empty for plain value types, and
            // null for Nullable<T>, since its default boxes to null.
            if (value == null || value == DBNull.Value)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            // Convert.ChangeType cannot produce enums, so an integer column value becomes the enum
            // member of that number.
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            // Uses the invariant culture, e.g. decimal 12.5 to double or "3" to int. A value that
            // cannot convert throws here.
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        private static T ToRow<T>(IDataRecord record)
        {
            // T needs a public parameterless constructor. Unmapped properties keep what that
            // constructor set.
            T row = Activator.CreateInstance<T>();
            // Case-insensitive, so attribute "Value" matches column VALUE. Two columns with the
            // same name make ToDictionary throw.
            var columns = Enumerable.Range(0, record.FieldCount).ToDictionary(record.GetName, i => i, StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var name = property.GetCustomAttribute<StoredProcedureNameAttribute>();
                int index;
                // Skips properties without the attribute, read-only ones, names absent from the
                // result, and nulls.
                if (name == null || !property.CanWrite || !columns.TryGetValue(name.Name, out index) || record.IsDBNull(index))
                    continue;
                // Converts to the property's own type, so nullable and enum properties work as
                // well.
                property.SetValue(row, ToType(record.GetValue(index), property.PropertyType));
            }
            return row;
        }
    }
}
