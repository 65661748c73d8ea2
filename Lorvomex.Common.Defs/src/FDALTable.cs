/*
 * Defines two class attributes that carry DAL table metadata read elsewhere through reflection.
 * DALTableCreateIndexAttribute allows several instances per class, so one table can declare
 * several indexes, each with its own name, type and column lists. DALExtendedPropAttribute allows
 * one instance per class and holds table-level settings in private fields with defaults. It can be
 * duplicated through its copy constructor, CopyFrom or Clone. Its Synchronizable and
 * ProvideHistory setters keep the Replicated history flag matching the synchronizable flag.
 */
namespace Lorvomex.Common.Defs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Lorvomex.Security.Cryptography.Symmetric;

    /// <summary>
    /// Atrybut wskazuje na fakt, iż określone złączenie kolumn w tabeli DAL będzie indeksowane. Może posiadać właściwość _Unique_ (określającą, 
    /// czy kolumna ma posiadać właściwości _UNIQUE_, czy _NON UNIQUE_).
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class DALTableCreateIndexAttribute : Attribute
    {
        /// <summary>
        /// Stays null unless the attribute usage sets IndexName, because nothing in this class
        /// assigns a default name.
        /// </summary>
        private string indexName = null;
        /// <summary>
        /// Nazwa indeksu. Powinna być możliwie unikalna
        /// </summary>
        public string IndexName
        {
            get { return indexName; }
            set { indexName = value; }
        }

        /// <summary>
        /// Typ indeksu tabeli
        /// </summary>
        public ColumnIndexType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Kolumny indeksu
        /// </summary>
        public String[] IndexColumns
        {
            get { return indexColumns; }
            set { indexColumns = value; }
        }

        /// <summary>
        /// Kolumny dołączone do indeksu
        /// </summary>
        public String[] IncludeColumns
        {
            get { return includeColumns; }
            set { includeColumns = value; }
        }

        /// <summary>
        /// With no settings the attribute describes a Unique index whose column and include lists
        /// are empty arrays, never null, so callers can enumerate them without a null check unless
        /// a setter was given null.
        /// </summary>
        private ColumnIndexType type = ColumnIndexType.Unique;
        private string[] indexColumns = new string[] { };
        private string[] includeColumns = new string[] { };
    }

    /// <summary>
    /// Atrubut DALExtendedProp specyfikuje tabelę ADO w kontekście tabel DAL oraz określa obiekt DataKey19; 
    /// musi być dziedziczona z tej klasy
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
    [Serializable]
    public class DALExtendedPropAttribute : Attribute, ICloneable, ICopyFrom
    {
        #region Variables

        bool m_bdataCrypto = false;
        bool m_bschemaCrypto = false;
        // internal use
        string m_ownerFullName = null;

        int m_HistoryRowsPerGuidLimit = -1;
        string m_Namespace = "SSCommon";
        bool m_columnsPrefixed = false;
        int m_Version = 0;
        bool m_historyWritesFixed = false;
        bool m_historyWritesEnabled = false;
        bool m_historyTable = false;
        bool m_NoLastModifiedColumn = false;
        bool m_TableReference = false;
        bool m_DynamicTable = false;
        bool m_NoRelations = false;

        /// <summary>
        /// Array fields start as empty arrays rather than null, so the List-returning properties
        /// work on a freshly built attribute.
        /// </summary>
        string[] m_CreateIndexColumn = new string[] { };
        bool m_AutoIndexFK = true;

        bool m_dalManaged = true;
        bool m_owner = true;
        bool m_persistent = true;
        bool m_tablePrefixed = true;
        string m_tabPrefix = "ST";
        string m_colPrefix = "";
        /// <summary>
        /// Int32.MaxValue is the largest int, so any ExecutionOrder a table sets explicitly is less
        /// than or equal to this default.
        /// </summary>
        int m_execOrder = Int32.MaxValue;

        String[] m_shadowedColumns = new string[] { };
        String m_shadowDataProvider = String.Empty;

        bool m_bsynchronizable = true;
        /// <summary>
        /// The default includes Replicated because m_bsynchronizable starts as true; the
        /// Synchronizable and ProvideHistory setters keep the two consistent from here on.
        /// </summary>
        HistoryType m_provideHistory = HistoryType.Deleted | HistoryType.Inserted
            | HistoryType.Updated | HistoryType.Restored | HistoryType.Replicated;

        string m_guidColumn = "Guid";

        string[] m_NotFKGuidColumns = new String[] { };

        // Kolumny które mogą mieć NULL zamiast wartości 
        string[] m_AllowDBNullColumns = new String[] { };
        // Kolumny tekstowe w których można przechowywać dowolną ilość tekstu
        string[] m_LongTextColumns = new String[] { };

        /// <summary>
        /// Czy kolumny w tabeli DAL mają być walidowane względem co do kompatybilności właściwości kolumn w obrazie bazy danych
        /// </summary>
        bool m_ValidateTableSchema = true;

        #endregion Variables

        #region Constructor and CopyFrom

        /// <summary>
        /// Leaves every field at the defaults assigned in the declarations above.
        /// </summary>
        public DALExtendedPropAttribute()
        {
        }

        /// <summary>
        /// Starts from the field defaults and then overwrites them all from attr, so the new
        /// instance matches the source field by field.
        /// </summary>
        public DALExtendedPropAttribute(DALExtendedPropAttribute attr)
        {
            this.CopyFrom(attr);
        }

        /// <summary>
        /// Writes directly to the fields instead of going through the properties, so setter logic
        /// such as the null check in ShadowedColumns or the Replicated adjustment does not run
        /// during the copy.
        /// </summary>
        public void CopyFrom(object source)
        {
            DALExtendedPropAttribute attr = source as DALExtendedPropAttribute;
            // A null source, or an object that is not a DALExtendedPropAttribute, leaves this
            // instance unchanged and raises no error.
            if (attr != null)
            {
                // Array fields are assigned by reference. The copy and the source then share the
                // same arrays, and changing an element through one is visible through the other.
                this.m_AllowDBNullColumns = attr.m_AllowDBNullColumns;
                this.m_AutoIndexFK = attr.m_AutoIndexFK;
                this.m_bdataCrypto = attr.m_bdataCrypto;
                this.m_bschemaCrypto = attr.m_bschemaCrypto;
                this.m_bsynchronizable = attr.m_bsynchronizable;
                this.m_colPrefix = attr.m_colPrefix;
                this.m_columnsPrefixed = attr.m_columnsPrefixed;
                this.m_CreateIndexColumn = attr.m_CreateIndexColumn;
                this.m_dalManaged = attr.m_dalManaged;
                this.m_DynamicTable = attr.m_DynamicTable;
                this.m_execOrder = attr.m_execOrder;
                this.m_guidColumn = attr.m_guidColumn;
                this.m_HistoryRowsPerGuidLimit = attr.m_HistoryRowsPerGuidLimit;
                this.m_historyTable = attr.m_historyTable;
                this.m_LongTextColumns = attr.m_LongTextColumns;
                this.m_Namespace = attr.m_Namespace;
                this.m_NoLastModifiedColumn = attr.m_NoLastModifiedColumn;
                this.m_NoRelations = attr.m_NoRelations;
                this.m_NotFKGuidColumns = attr.m_NotFKGuidColumns;
                this.m_owner = attr.m_owner;
                this.m_ownerFullName = attr.m_ownerFullName;
                this.m_persistent = attr.m_persistent;
                this.m_historyWritesEnabled = attr.m_historyWritesEnabled;
                this.m_historyWritesFixed = attr.m_historyWritesFixed;
                // The history flags are copied as they are rather than recomputed, so the
                // Replicated bit ends up exactly as it was in the source.
                this.m_provideHistory = attr.m_provideHistory;
                this.m_shadowDataProvider = attr.m_shadowDataProvider;
                this.m_shadowedColumns = attr.m_shadowedColumns;
                this.m_tablePrefixed = attr.m_tablePrefixed;
                this.m_TableReference = attr.m_TableReference;
                this.m_tabPrefix = attr.m_tabPrefix;
                this.m_ValidateTableSchema = attr.m_ValidateTableSchema;
                this.m_Version = attr.m_Version;
            }
        }

        /// <summary>
        /// Clone goes through the copy constructor, so it gives a new attribute that shares the
        /// source's array instances.
        /// </summary>
        public Object Clone()
        {
            return (new DALExtendedPropAttribute(this));
        }

        #endregion Constructor and CopyFrom

        public int HistoryRowsPerGuidLimit
        {
            get { return m_HistoryRowsPerGuidLimit; }
            set { m_HistoryRowsPerGuidLimit = value; }
        }
        public string Namespace
        {
            get { return m_Namespace; }
            set { m_Namespace = value; }
        }
        public String[] CreateIndexColumn
        {
            get { return m_CreateIndexColumn; }
            set { m_CreateIndexColumn = value; }
        }
        public bool AutoIndexFK
        {
            get { return m_AutoIndexFK; }
            set { m_AutoIndexFK = value; }
        }
        public bool DataCrypt
        {
            get { return m_bdataCrypto; }
            set { this.m_bdataCrypto = value; }
        }
        public bool SchemaCrypt
        {
            get { return m_bschemaCrypto; }
            set { m_bschemaCrypto = value; }
        }
        public bool DalManaged
        {
            get { return m_dalManaged; }
            set { m_dalManaged = value; }
        }
        public bool Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }
        public string OwnerFullName
        {
            get { return m_ownerFullName; }
            // Only code inside this assembly can assign the owner name; outside code can only read
            // it or receive it through CopyFrom.
            internal set { this.m_ownerFullName = value; }
        }
        public bool Persistent
        {
            get { return m_persistent; }
            set { m_persistent = value; }
        }
        public bool TablePrefixed
        {
            get { return m_tablePrefixed; }
            set { m_tablePrefixed = value; }
        }
        public bool ColumnsPrefixed
        {
            get { return m_columnsPrefixed; }
            set { m_columnsPrefixed = value; }
        }
        public string TabPrefix
        {
            get { return m_tabPrefix; }
            set { m_tabPrefix = value; }
        }
        public string ColPrefix
        {
            get { return m_colPrefix; }
            set { m_colPrefix = value; }
        }
        public int ExecutionOrder
        {
            get { return m_execOrder; }
            set { m_execOrder = value; }
        }
        public int Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public String[] ShadowedColumns
        {
            get { return m_shadowedColumns; }
            set
            {
                // A null assignment is turned into an empty array, so this getter does not return
                // null after going through the setter.
                if (value != null)
                {
                    m_shadowedColumns = value;
                }
                else
                {
                    m_shadowedColumns = new string[] { };
                }
            }
        }
        public String ShadowDataProvider
        {
            get { return m_shadowDataProvider; }
            set
            {
                // No null check here, unlike ShadowedColumns, so this property can hold null if
                // null is assigned.
                m_shadowDataProvider = value;
            }
        }
        public bool Synchronizable
        {
            get { return m_bsynchronizable; }
            set
            {
                // Changing this flag also edits m_provideHistory. For example, with the default
                // history set, assigning false clears only Replicated and leaves Deleted,
                // Inserted, Updated and Restored set; assigning true later adds Replicated back.
                this.m_bsynchronizable = value;
                if (m_bsynchronizable == true)
                {
                    this.m_provideHistory |= HistoryType.Replicated;
                }
                else
                {
                    this.m_provideHistory &=~HistoryType.Replicated;
                }
            }
        }
        public HistoryType ProvideHistory
        {
            get { return m_provideHistory; }
            set
            {
                // The assigned value is stored and then corrected by the current synchronizable
                // flag. For example, assigning only Deleted while Synchronizable is true stores
                // Deleted plus Replicated, and assigning a value with Replicated while
                // Synchronizable is false drops Replicated. To control Replicated yourself, set
                // Synchronizable rather than this property.
                this.m_provideHistory = value;
                if (m_bsynchronizable == true)
                {
                    this.m_provideHistory |= HistoryType.Replicated;
                }
                else
                {
                    this.m_provideHistory &=~HistoryType.Replicated;
                }
            }
        }
        public bool HistoryWritesFixed
        {
            get { return m_historyWritesFixed; }
            set { m_historyWritesFixed = value; }
        }
        public bool HistoryWritesEnabled
        {
            get { return m_historyWritesEnabled; }
            set { this.m_historyWritesEnabled = value; }
        }
        public bool HistoryTable
        {
            get { return m_historyTable; }
            set { m_historyTable = value; }
        }
        public bool NoLastModifiedColumn
        {
            get { return m_NoLastModifiedColumn; }
            set { m_NoLastModifiedColumn = value; }
        }

        [Obsolete]
        [ObsoleteFrom("12.0.0.0")]
        public bool TableReference
        {
            get { return m_TableReference; }
            set { m_TableReference = value; }
        }
        public bool DynamicTable
        {
            get { return m_DynamicTable; }
            set { m_DynamicTable = value; }
        }

        /// <summary>
        /// GUID
        /// Jeżeli wskazana jest inna nazwa niż 'Guid' to powinna ona byc ZAWSZE zakończona słowem Guid dla inicjalizacji FK
        /// </summary>
        public String GlobalIdentifierColumn
        {
            get { return m_guidColumn; }
            set { m_guidColumn = value; }
        }
        public String[] NotFKGuidColumns
        {
            get { return m_NotFKGuidColumns; }
            set { m_NotFKGuidColumns = value; }
        }
        public List<String> NotFKGuidColumnsList
        {
            // Each read builds a new list, so adding to or removing from it does not change the
            // attribute. If NotFKGuidColumns was set to null, the List constructor throws
            // ArgumentNullException here.
            get { return new List<string>(NotFKGuidColumns); }
        }
        public String[] AllowDBNullColumns
        {
            get { return m_AllowDBNullColumns; }
            set { m_AllowDBNullColumns = value; }
        }
        public List<String> AllowDBNullColumnsList
        {
            // Same copy-on-read behavior as NotFKGuidColumnsList: a null AllowDBNullColumns array
            // makes this getter throw ArgumentNullException.
            get { return new List<string>(AllowDBNullColumns); }
        }
        public String[] LongTextColumns
        {
            get { return m_LongTextColumns; }
            set { m_LongTextColumns = value; }
        }
        public List<String> LongTextColumnsList
        {
            // Also a fresh copy on each read, and it throws ArgumentNullException if
            // LongTextColumns was set to null.
            get { return new List<string>(LongTextColumns); }
        }
        /// <summary>
        /// Określa, czy kolumny w tabeli DAL mają być walidowane względem co do kompatybilności właściwości kolumn w obrazie bazy danych
        /// </summary>
        public bool ValidateTableSchema
        {
            // Defaults to true through m_ValidateTableSchema; CopyFrom carries it over with the
            // other fields.
            get { return m_ValidateTableSchema; }
            set { m_ValidateTableSchema = value; }
        }

        /// <summary>
        /// Okresla tabele, które maja nie miec zadnych relacji - moze sie przydac dla np. tabel zagregowanych - ktore sa zbiorem zlaczen FK z innych tabel
        /// nie ma sie czemu dziwic, ze system genereuje wtedy relacje ... 
        /// </summary>
        public bool NoRelations
        {
            // Defaults to false, so relations are generated unless a table sets this to true;
            // CopyFrom copies it like any other field.
            get { return this.m_NoRelations; }
            set { m_NoRelations = value; }
        }

    }
}
