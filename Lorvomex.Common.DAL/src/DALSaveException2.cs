/*
 * Defines exceptions for failed database saves that record the server, database and table where
 * the save failed. Subclasses add the details of a unique-key violation, a foreign-key violation
 * or a null written to a column. Each class round-trips its data through .NET serialization.
 * GetObjectData calls the base version first and then adds its own named values. The serialization
 * constructor hands the info to the base constructor before reading the same names back. Every key
 * must therefore be written and read under exactly the same name in each class of the chain.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Xsl;
using System.Xml.XPath;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Versions;
using Lorvomex.Common.Resources;
namespace Lorvomex.Common.DAL
{
    /// <summary>
    ///Ogólny wyjątek z biblioteki Lorvomex.DAL.dll w wersji interfejsowej
    /// </summary>
    /// <remarks>
    /// Wyjątki mogą być serializowane - przekazywane poprzez zdalną granice na poziom klienta.
    /// </remarks>
    [Serializable()]

    public abstract class DALSaveException : DALException
    {
        /// <summary>
        /// Filled by the message constructor or by deserialization; the parameterless constructor
        /// leaves all three location fields null.
        /// </summary>
        private string serverName;

        private string databaseName;

        /// <summary>
        /// Internal rather than private, so code in this assembly can set the table name after the
        /// exception has been built.
        /// </summary>
        internal string tableName;

        /// <summary>
        /// Leaves the message details and all location fields unset; it is reachable only from
        /// subclasses, whose own parameterless constructors are private.
        /// </summary>
        protected DALSaveException()
            : base()
        {
        }

        /// <summary>
        /// Counterpart of GetObjectData: GetString throws SerializationException if any of these
        /// three names was not stored, so both sides must use identical keys.
        /// </summary>
        public DALSaveException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            this.databaseName = information.GetString("DatabaseName");
            this.serverName = information.GetString("ServerName");
            this.tableName = information.GetString("TableName");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            // Base data is written first so the inherited exception state travels with the three
            // location values read back by the serialization constructor.
            base.GetObjectData(information, context);
            information.AddValue("DatabaseName", DatabaseName);
            information.AddValue("ServerName", ServerName);
            information.AddValue("TableName", TableName);
        }

        /// <summary>
        /// The base constructor receives the given text behind a fixed Polish prefix, not the bare
        /// argument; the three location arguments are stored as given, nulls included.
        /// </summary>
        public DALSaveException(string message, string serverName, string databaseName, string tableName)
            : base("Nieudany zapis do bazy danych: " + message)
        {
            this.serverName = serverName;
            this.databaseName = databaseName;
            this.tableName = tableName;
        }

        public string DatabaseName
        {
            get
            {
                return databaseName;
            }
        }

        public string ServerName
        {
            get
            {
                return serverName;
            }
        }

        public string TableName
        {
            get
            {
                return tableName;
            }
        }
    }

    /// <summary>
    ///Ogólny wyjątek z biblioteki Lorvomex.DAL.dll w wersji interfejsowej
    /// </summary>
    /// <remarks>
    /// Wyjątki mogą być serializowane - przekazywane poprzez zdalną granice na poziom klienta.
    /// </remarks>
    [Serializable()]

    public class DALSaveUQConstraintException : DALSaveException
    {
        /// <summary>
        /// Columns of the violated unique constraint; the constructor stores the passed array
        /// reference itself, not a copy.
        /// </summary>
        internal string[] columnsNames;

        string uQConstraintName;

        private DALSaveUQConstraintException()
            : base()
        {
        }

        /// <summary>
        /// The array is restored with GetValue and a cast because SerializationInfo has no typed
        /// getter for string arrays; this runs after the base constructor has restored the location
        /// fields.
        /// </summary>
        public DALSaveUQConstraintException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            this.columnsNames = (string[])information.GetValue("ColumnsNames", typeof(string[]));
            this.uQConstraintName = information.GetString("UQConstraintName");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            // Written after the base values under the same names the serialization constructor
            // reads.
            information.AddValue("ColumnsNames", ColumnsNames);
            information.AddValue("UQConstraintName", UQConstraintName);
        }

        /// <summary>
        /// The location goes to the base constructor, which prefixes the message; the constraint
        /// columns and name are kept as passed.
        /// </summary>
        public DALSaveUQConstraintException(string message, string serverName, string databaseName, string tableName, string[] columnsNames, string uQConstraintName)
            : base(message, serverName, databaseName, tableName)
        {
            this.columnsNames = columnsNames;
            this.uQConstraintName = uQConstraintName;
        }

        public string[] ColumnsNames
        {
            get
            {
                return columnsNames;
            }
        }

        public string UQConstraintName
        {
            get
            {
                return uQConstraintName;
            }
        }
    }

    /// <summary>
    ///Ogólny wyjątek z biblioteki Lorvomex.DAL.dll w wersji interfejsowej
    /// </summary>
    /// <remarks>
    /// Wyjątki mogą być serializowane - przekazywane poprzez zdalną granice na poziom klienta.
    /// </remarks>
    [Serializable()]

    public class DALSaveFKConstraintException : DALSaveException
    {
        /// <summary>
        /// Local columns of the foreign key; relatedColumnsNames holds the referenced columns of
        /// relatedTableName, and both arrays are kept as passed.
        /// </summary>
        internal string[] columnsNames;

        internal string[] relatedColumnsNames;

        internal string relatedTableName;

        string fKConstraintName;

        private DALSaveFKConstraintException()
            : base()
        {
        }

        /// <summary>
        /// Reads four more values after the base constructor; any name that was not stored makes
        /// deserialization throw SerializationException.
        /// </summary>
        public DALSaveFKConstraintException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            this.columnsNames = (string[])information.GetValue("ColumnsNames", typeof(string[]));
            this.relatedColumnsNames = (string[])information.GetValue("RelatedColumnsNames", typeof(string[]));
            this.relatedTableName = information.GetString("RelatedTableName");
            this.fKConstraintName = information.GetString("FKConstraintName");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ColumnsNames", ColumnsNames);
            information.AddValue("RelatedColumnsNames", RelatedColumnsNames);
            information.AddValue("RelatedTableName", RelatedTableName);
            information.AddValue("FKConstraintName", FKConstraintName);
        }

        /// <summary>
        /// The parameter order differs from the field order: the constraint name comes before the
        /// related table and its columns, so callers must pass the arguments in that order.
        /// </summary>
        public DALSaveFKConstraintException(string message, string serverName, string databaseName, string tableName, string[] columnsNames, string fKConstraintName, string relatedTableName, string[] relatedColumnsNames)
            : base(message, serverName, databaseName, tableName)
        {
            this.columnsNames = columnsNames;
            this.fKConstraintName = fKConstraintName;
            this.relatedTableName = relatedTableName;
            this.relatedColumnsNames = relatedColumnsNames;
        }

        public string[] ColumnsNames
        {
            get
            {
                return columnsNames;
            }
        }

        public string FKConstraintName
        {
            get
            {
                return fKConstraintName;
            }
        }

        public string[] RelatedColumnsNames
        {
            get
            {
                return relatedColumnsNames;
            }
        }

        public string RelatedTableName
        {
            get
            {
                return relatedTableName;
            }
        }
    }

    /// <summary>
    ///Ogólny wyjątek z biblioteki Lorvomex.DAL.dll w wersji interfejsowej
    /// </summary>
    /// <remarks>
    /// Wyjątki mogą być serializowane - przekazywane poprzez zdalną granice na poziom klienta.
    /// </remarks>
    [Serializable()]

    public class DALSaveNullValueException : DALSaveException
    {
        /// <summary>
        /// The one column that received a null; unlike the other subclasses, this one carries no
        /// constraint name.
        /// </summary>
        private string columnName;

        private DALSaveNullValueException()
            : base()
        {
        }

        public DALSaveNullValueException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            this.columnName = information.GetString("ColumnName");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ColumnName", ColumnName);
        }

        public DALSaveNullValueException(string message, string serverName, string databaseName, string tableName, string columnName)
            : base(message, serverName, databaseName, tableName)
        {
            this.columnName = columnName;
        }

        public string ColumnName
        {
            get
            {
                return columnName;
            }
        }
    }
}
