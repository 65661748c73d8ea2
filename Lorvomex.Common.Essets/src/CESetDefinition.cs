/*
 * Represents one object-set definition as three values: its identifier, its name and the
 * identifier of its tree. The values come from the internal constructors, from Read, which takes
 * them from the current row of a database reader using the SetsDefs typed table's column names, or
 * from CopyFrom, which takes them from another IESetDefinition. The constructors, the Id setter
 * and CopyFrom wrap incoming identifiers in new CIdentifier instances instead of keeping the
 * caller's objects. ToString returns the name.
 */
namespace Lorvomex.Common.Essets
{
    using DAL;
    using Defs;
    using StructTree;
    using StructTree.Struct;
    using Essets.DS;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Collections.Generic;



    /// <summary>
    /// Implementacja definicji zbioru obiektow
    /// </summary>
    public class CESetDefinition : IESetDefinition, IIdentifiable, IDRInterpreter, ICopyFrom
    {
        #region private fields
        /// <summary>
        /// Identyfikator w bazie
        /// </summary>
        private CIdentifier treeId;

        /// <summary>
        /// Nazwa tworzonego zbioru obiektow
        /// </summary>
        private string name;

        /// <summary>
        /// Facade pola identyfikator
        /// </summary>
        private CIdentifier id;
        #endregion

        #region public ctor

        /// <summary>
        /// Konstruktor bezparametrowy
        /// </summary>
        public CESetDefinition()
        {
        }

        /// <summary>
        /// Gives the definition a generated name, SetDefinition_ followed by a new Guid, so two
        /// definitions built this way get different names.
        /// </summary>
        internal CESetDefinition(IIdentifier id, IIdentifier treeId)
            : this(id, EVRIVIKUtility.FormatString("SetDefinition_{0}", Guid.NewGuid()), treeId)
        {
        }

        /// <summary>
        /// Both identifiers are wrapped in new CIdentifier instances; the name is stored as given.
        /// </summary>
        internal CESetDefinition(IIdentifier id, string esname, IIdentifier treeId)
        {
            this.id = new CIdentifier(id);
            this.name = esname;
            this.treeId = new CIdentifier(treeId);
        }
        #endregion

        #region IIdentifiable - Id

        /// <summary>
        /// Identyfikator tworzonej definicji zbioru obiektow
        /// </summary>
        [DisplayName("Identyfikator")]
        public IIdentifier Id { get { return id; } set { id = new CIdentifier(value); } }
        #endregion

        /// <summary>
        /// Identyfikator w bazie
        /// </summary>
        [DisplayName("Identyfikator drzewa")]
        public IIdentifier TreeId { get { return treeId; } }

        /// <summary>
        /// Nazwa definicji zbioru obiektow
        /// </summary>
        [DisplayName("Nazwa")]
        public string ESetName { get { return name; } }

        #region IDRInterpreter implementation

        /// <summary>
        /// Fills the fields from the reader's current row and returns true in every case, even when
        /// nothing was read, so the caller must already have positioned the reader on a row.
        /// </summary>
        public bool Read(DbDataReader dbReader,
                         Dictionary<string, string> columns)
        {
            // A new typed table is created only so its column objects supply the column names
            // looked up in the reader.
            ESSets.SetsDefsDataTable setsDefsTable = new ESSets.SetsDefsDataTable();
            // read definition id
            int id = 0;
            // A null definition id leaves id at 0, which below selects the identifier built from
            // the Guid alone.
            if (!dbReader.IsDBNull(dbReader.GetOrdinal(setsDefsTable.DefIdColumn.ColumnName)))
                id = dbReader.GetInt32(dbReader.GetOrdinal(setsDefsTable.DefIdColumn.ColumnName));

            // When the Guid column is null, no field is assigned, so the object keeps whatever
            // values it held before the call.
            if (!dbReader.IsDBNull(dbReader.GetOrdinal(setsDefsTable.GuidColumn.ColumnName)))
            {
                Guid guid = dbReader.GetGuid(dbReader.GetOrdinal(setsDefsTable.GuidColumn.ColumnName));
                // For example, DefId 12 with a Guid gives CIdentifier(12, guid), while a null
                // DefId gives CIdentifier(guid).
                this.id = (0 == id) ? new CIdentifier(guid) : new CIdentifier(id, guid);
                this.name = dbReader.GetString(dbReader.GetOrdinal(setsDefsTable.NameColumn.ColumnName));

                // Reset first so that a row with a null tree id does not keep the tree id left by
                // an earlier row.
                this.treeId = CIdentifier.Empty;
                if (!dbReader.IsDBNull(dbReader.GetOrdinal(setsDefsTable.TreeIdColumn.ColumnName)))
                {
                    int treeId = dbReader.GetInt32(dbReader.GetOrdinal(setsDefsTable.TreeIdColumn.ColumnName));
                    // Only the integer part of the tree id is stored; its Guid part is Guid.Empty.
                    this.treeId = new CIdentifier(treeId, Guid.Empty);
                }
            }
            return true;
        }
        #endregion

        #region public void CopyFrom(object source)

        /// <summary>
        /// Kopiuje definicje z obiektu zewnetrznego.
        /// Zapobiega dzieleniu referencji
        /// </summary>
        /// <param name="source"></param>
        public void CopyFrom(object source)
        {
            IESetDefinition esDef = source as IESetDefinition;
            // A source of any other type, or null, is ignored and the current values stay
            // unchanged.
            if (null != esDef)
            {
                this.id = new CIdentifier(esDef.Id);
                this.name = esDef.ESetName;
                this.treeId = new CIdentifier(esDef.TreeId);
            }
        }
        #endregion

        #region public override string ToString()
        /// <summary>
        /// To the string.
        /// </summary>
        /// <returns>ESetName</returns>
        public override string ToString()
        {
            return this.ESetName;
        }
        #endregion
    }
}
