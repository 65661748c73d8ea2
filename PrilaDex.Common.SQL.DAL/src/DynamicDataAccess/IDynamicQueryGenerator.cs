using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
    /// <summary>
    /// Dynamic data access table from MS SQL.
    /// </summary>
    public interface IDynamicQueryGenerator
    {
        /// <summary>
        /// Registers new types,
        /// from where the generation of new dynamic table type,
        /// meta data and <see cref="IQueryable{T}" /> takes place
        /// </summary>
        /// <param name="propertiesData">The properties data.</param>
        /// <param name="baseType">Base type.</param>
        /// <param name="implementedInterfaces">The implemented interfaces.</param>
        void RegisterTypes(IDynamicPropertyData[] propertiesData, Type baseType = null, IEnumerable<Type> implementedInterfaces = null);

        /// <summary>
        /// Creates database accessor from MS SQL.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="schemaName">Name of the database schema.</param>
        /// <param name="parameters">Parameters.</param>
        /// <param name="propertiesData">The properties data.</param>
        /// <returns><see cref="IDynamicDbBase"/></returns>
        IDynamicDbBase CreateDynamicDb(string tableName, string schemaName, object[] parameters, params IDynamicPropertyData[] propertiesData);
    }
}
