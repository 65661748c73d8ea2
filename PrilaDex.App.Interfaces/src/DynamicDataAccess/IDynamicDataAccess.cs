using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace PrilaDex.App.Interfaces.DynamicDataAccess
{
    /// <summary>
    /// Interface for dynamic data repositories.
    /// </summary>
    public interface IDynamicDataRepository
    {
        /// <summary>
        /// Gets or sets the name of the data class.
        /// </summary>
        /// <value>The name of the data class.</value>
        string DataClassName { get; set; }

        /// <summary>
        /// Schema that holds the data class.
        /// </summary>
        string DataSchemaName { get; set; }
        /// <summary>
        /// Parameters passed to the data source.
        /// </summary>
        object[] Parameters { get; set; }

        /// <summary>
        /// Initializes with the specified data class name.
        /// </summary>
        /// <param name="dataClassName">Name of the data class.</param>
        /// <param name="dataSchemaName">Name of the data schema.</param>
        /// <param name="dynamicPropertiesData">The dynamic properties data.</param>
        void Initialize(string dataClassName, string dataSchemaName, object[] parameters,
                               params IDynamicPropertyData[] dynamicPropertiesData);

        /// <summary>
        /// Takes the class, schema and columns from a saved grid description.
        /// </summary>
        void Initialize(GridDescriptionDTO gridDescription);

        /// <summary>
        /// Also sets the base type and interfaces of the generated type.
        /// </summary>
        void Initialize(string dataClassName, string dataSchemaName, object[] parameters,
                               IDynamicPropertyData[] dynamicPropertiesData, System.Type BaseType,
                               IEnumerable<System.Type> ImplementedInterfaces);

        /// <summary>
        /// Untyped query over the configured data.
        /// </summary>
        IQueryable GetDataQueryable();

        /// <summary>
        /// The generated database object; it is IDisposable, so the caller owns it.
        /// </summary>
        IDynamicDbBase GetDynamicDb();
				/// <summary>
				/// Column, where, sort and descending arrays are matched by position, so the sort
				/// arrays must be the same length.
				/// </summary>
				DataTable GetDataTable( string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending );
				/// <summary>
				/// Same as the overload above, with database parameters bound into the where text.
				/// </summary>
				DataTable GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending, IEnumerable<DbParameter> queryParameters);
    }

    /// <summary>
    /// Interface for dynamically generated datbase data objects that incapsulates database tables query .
    /// </summary>
    public interface IDynamicDbBase : System.IDisposable
    {
        /// <summary>
        /// Table queried by this object.
        /// </summary>
        string TableName { get;  }
        /// <summary>
        /// Schema of that table.
        /// </summary>
        string SchemaName { get;  }
        /// <summary>
        /// Key column that identifies rows.
        /// </summary>
        string KeyFieldName { get; set; }
				/// <summary>
				/// Untyped query over the table.
				/// </summary>
				IQueryable GetIQuerable();
				/// <summary>
				/// Same query with rows typed as dynamic.
				/// </summary>
				IQueryable<dynamic> GetDynamicIQuerable();
				/// <summary>
				/// Gets the dynamic type.
				/// </summary>
				/// <returns></returns>
				System.Type GetDynamicType();
				
        /// <summary>
        /// Query text that limits rows to a set of identifiers.
        /// </summary>
        string IdsFilterQuery { get; set; }

				/// <summary>
				/// Gets or sets the parameters.
				/// </summary>
				/// <value>The parameters.</value>
				object[] Parameters { get; set; }
    }

    /// <summary>
    /// Interface for storing dynamically generated properties information
    /// </summary>
    public interface IDynamicPropertyData
    {
        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        /// <value>The name of the field.</value>
        string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the type of the field.
        /// </summary>
        /// <value>The type of the field.</value>
        System.Type FieldType { get; set; }
    }
}
