namespace Lorvomex.Common.DAL
{
    using System.Data;

    /// <summary>
    /// Gathers metadata about column that is either used 
    /// to sort of filter data returned from database.
    /// </summary>
    public interface IResultColumn
    {
        /// <summary>
        /// Gets the table executing command
        /// </summary>
        DataTable Table
        {
            get;
        }

        /// <summary>
        /// Gets the column used in sorting or filtering
        /// </summary>
        DataColumn Column
        {
            get;
        }

        /// <summary>
        /// Gets / Sets column alissname or null if not especified / there is no such value.
        /// </summary>
        string Alias { get; set; }

        /// <summary>
        /// Returns value indicating whether or not column should
        /// be generated within select statement
        /// </summary>
        /// <remarks>
        /// Schemas get prepared by so-called request:
        /// 1) We use ActiveTable's Schema to designate IResult Columns that are added
        /// to SelectItems collection.
        /// We create ResultColumnsRel that relates Column in SelectItems to Column in IDALRequest's DS ActiveTable.
        /// 
        /// Normally the mechanism works properly. However when new database field is added
        /// and there is no default value (DEFAULT) or allow null (ALLOW NULL),
        /// data loss can occur.
        /// 
        /// A correct approach is to include that field in saving. 
        /// That causes that SelectItems collection is built without fields whose:
        /// - data type is unknonw (should always have default when addded)
        /// - dat type is unsupported
        /// - field is identity
        /// - field is computed.
        /// 
        /// When saving, all the fields (including those which were not read from DB) are saved
        /// as a result data loss can occur.
        /// 
        /// SelectVisible flag has been added to indicate that field should or should not appear
        /// within command's output.
        /// 
        /// </remarks>
        bool SelectVisible { get; }
    }
}
