/*
 * Holds one structure's identifier, name, description, class Guid and list of relation types, and
 * fills them from a constructor, from a Structures row, from a data reader, or from another
 * IStructure. Every constructor chains down to the five-argument one, so all of them set the same
 * five fields. Read fills the object from one plain Structures row and leaves it with no relation
 * types. CreateOrEdit handles a joined result of one row per structure and relation-type pair: it
 * adds each row's relation type to the current object while the structure Guid stays the same, and
 * starts a new object when the Guid changes. The copy constructor and CopyFrom build a new
 * relation-type list but put the same relation-type objects in it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Wspólna część struktur (<see cref="CStructure"/>, <see cref="CTreeStructure"/>): identyfikator, nazwa, opis,
    /// klasa struktury i lista typów relacji, odczyt z wiersza Structures oraz odczyt złożony
    /// (struktura z kolumnami typu relacji o przedrostku "Rt", jeden wiersz na parę struktura - typ relacji).
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CStructureBase : IStructure, IDRInterpreter, ICopyFrom
    {
        /// <summary>
        /// Przedrostek kolumn typu relacji w odczycie złożonym.
        /// </summary>
        private const string RELATION_TYPE_PREFIX = "Rt";

        /// <summary>
        /// Replaced as a whole by Read and CopyFrom, and reached through Id; it may be null after
        /// CopyFrom from a source whose Id is null.
        /// </summary>
        private IIdentifier m_Id;
        private string m_Name;
        private string m_Description;
        /// <summary>
        /// Protected because ClassId has no setter; outside the constructors, Read and CopyFrom,
        /// only derived classes can change it.
        /// </summary>
        protected Guid m_ClassId;
        /// <summary>
        /// The list this structure owns; RelationTypes hands out this same instance, and
        /// CreateOrEdit appends to it directly when it reuses the object for a following row.
        /// </summary>
        private List<IRelationType> m_RelationTypes;

        /// <summary>
        /// Gives empty name and description, CIdentifier.Empty, Guid.Empty and a new empty list;
        /// CreateOrEdit treats an object in this state as holding no structure yet.
        /// </summary>
        public CStructureBase()
            : this(string.Empty, string.Empty)
        { }

        public CStructureBase(string name, string description)
            : this(name, description, CIdentifier.Empty)
        { }

        public CStructureBase(string name, string description, IIdentifier id)
            : this(name, description, id, Guid.Empty, new List<IRelationType>())
        { }

        /// <summary>
        /// Stores the given list reference as it is, without copying, so later changes made by the
        /// caller through that list show up in this structure.
        /// </summary>
        public CStructureBase(string name, string description, IIdentifier id, Guid classId, List<IRelationType> relationTypes)
        {
            m_Name = name;
            m_Description = description;
            m_Id = id;
            m_ClassId = classId;
            m_RelationTypes = relationTypes;
        }

        /// <summary>
        /// Kopia struktury; lista typów relacji jest nowa, typy relacji są wspólne ze źródłem.
        /// </summary>
        public CStructureBase(IStructure iStructure)
            : this(iStructure.Name, iStructure.Description, iStructure.Id, iStructure.ClassId,
                   new List<IRelationType>(iStructure.RelationTypes))
        { }

        /// <summary>
        /// A DBNull Description becomes string.Empty, because reading the typed property straight
        /// would throw; the identifier pairs the row's int StructureId with its Guid, and relation
        /// types start empty.
        /// </summary>
        public CStructureBase(DataSetStruct.StructuresRow row)
            : this(row.Name, row.IsDescriptionNull() ? string.Empty : row.Description,
                   new CIdentifier(row.StructureId, row.Guid), row.ClassId, new List<IRelationType>())
        { }

        #region IStructure

        public IIdentifier Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public Guid ClassId
        {
            get { return m_ClassId; }
        }

        /// <summary>
        /// The live list, not a copy: adding or removing items here changes the structure.
        /// </summary>
        [ComVisible(false)]
        public IList<IRelationType> RelationTypes
        {
            get { return m_RelationTypes; }
        }

        [ComVisible(false)]
        public IList<Guid> RelationTypesGuids
        {
            get
            {
                // Built again on every read, in the same order as m_RelationTypes, so changing the
                // returned list does not change the structure; with no relation types the result
                // is an empty list.
                List<Guid> guids = new List<Guid>();
                foreach (IRelationType relationType in m_RelationTypes)
                    guids.Add(relationType.Id.GuidId);
                return guids;
            }
        }

        #endregion

        #region IDRInterpreter

        /// <summary>
        /// Odczyt struktury z kolumn tabeli Structures (bez typów relacji).
        /// </summary>
        [ComVisible(false)]
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            // The Structures table supplies only column names here; the values come from the
            // reader, which must be a DALDataReader or the cast on the next line throws
            // InvalidCastException.
            DataSetStruct.StructuresDataTable st = Structs.Structures;
            DALDataReader dr = (DALDataReader)dbReader;
            m_Id = new CIdentifier(dr.GetInt32(st.StructureIdColumn.ColumnName), dr.GetGuid(st.GuidColumn.ColumnName));
            m_Name = dr.GetString(st.NameColumn.ColumnName);
            // A NULL description is read as string.Empty, passed as the fallback, so m_Description
            // does not become null on this path.
            m_Description = dr.GetString(st.DescriptionColumn.ColumnName, string.Empty);
            m_ClassId = dr.GetGuid(st.ClassIdColumn.ColumnName);
            // Any relation types from an earlier read are dropped; only CreateOrEdit fills this
            // list from a reader.
            m_RelationTypes = new List<IRelationType>();
            return true;
        }

        /// <summary>
        /// Odczyt złożony: wiersz tej samej struktury dopisuje do niej swój typ relacji (readObject = this),
        /// wiersz innej struktury daje nowy obiekt. Kolumny typu relacji puste (struktura bez typów relacji)
        /// nie dodają typu.
        /// </summary>
        [ComVisible(false)]
        public IResult CreateOrEdit(DbDataReader dr, Dictionary<string, string> columns, ref CStructureBase readObject)
        {
            // Every failure inside the try, including a reader that is not a DALDataReader, ends
            // up in this result and is not thrown to the caller.
            CResult result = new CResult("CStructureBase.CreateOrEdit");
            try
            {
                DALDataReader reader = (DALDataReader)dr;
                DataSetStruct.StructuresDataTable st = Structs.Structures;
                // The structure Guid of the current row decides whether the row continues the
                // current structure or starts a new one.
                Guid structureGuid = reader.GetGuid(st.GuidColumn.ColumnName);

                CStructureBase target;
                // Reuses this object only if it already holds a non-empty identifier with the same
                // Guid. An object just made with the default constructor has CIdentifier.Empty, so
                // the first row always produces a new CStructureBase and the object the call is
                // made on stays unfilled. Rows of one structure must come one after another,
                // because only the object the call is made on is compared.
                if (m_Id != null && !CIdentifier.IsNullOrEmpty(m_Id) && m_Id.GuidId == structureGuid)
                    target = this;
                else
                {
                    // The new object is filled through Read, which also gives it its own empty
                    // relation-type list before the row's relation type is added below.
                    target = new CStructureBase();
                    target.Read(dr, columns);
                }

                DataSetStruct.RelationTypeDataTable rt = Structs.RelationTypes;
                // Relation-type columns are the RelationType column names with the "Rt" prefix:
                // Guid becomes "RtGuid", and likewise "RtName", "RtDescription",
                // "RtRelationTypeId" and "RtClassId".
                string rtGuidColumn = RELATION_TYPE_PREFIX + rt.GuidColumn.ColumnName;
                // A missing or NULL RtGuid marks a structure row with no relation type, for
                // example from an outer join, and such a row adds nothing to the list. Trace: rows
                // (S1,A), (S1,B), (S2,NULL), each called on the object returned for the previous
                // row, give S1 with A and B, then S2 with an empty list.
                if (reader.Contains(rtGuidColumn) && !reader.IsDBNull(rtGuidColumn))
                {
                    CRelationType relationType = new CRelationType(
                        reader.GetString(RELATION_TYPE_PREFIX + rt.NameColumn.ColumnName),
                        reader.GetString(RELATION_TYPE_PREFIX + rt.DescriptionColumn.ColumnName, string.Empty),
                        new CIdentifier(reader.GetInt32(RELATION_TYPE_PREFIX + rt.RelationTypeIdColumn.ColumnName), reader.GetGuid(rtGuidColumn)));
                    // ClassId is set after construction because the CRelationType constructor used
                    // here takes only name, description and identifier.
                    relationType.ClassId = reader.GetGuid(RELATION_TYPE_PREFIX + rt.ClassIdColumn.ColumnName);
                    target.m_RelationTypes.Add(relationType);
                }

                // Assigned only after every read has succeeded, so if an exception is thrown the
                // caller's readObject keeps the object it passed in.
                readObject = target;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        #endregion

        #region ICopyFrom

        /// <summary>
        /// Kopiuje dane struktury; źródło musi być <see cref="IStructure"/>.
        /// </summary>
        public virtual void CopyFrom(object source)
        {
            // A null source or one that is not an IStructure makes as return null and leads to the
            // ArgumentException below.
            IStructure src = source as IStructure;
            if (src == null)
                throw new ArgumentException();
            // A new CIdentifier is made from the source's, so the two objects do not share one
            // identifier instance; a null Id stays null.
            m_Id = src.Id == null ? null : new CIdentifier(src.Id);
            m_Name = src.Name;
            m_Description = src.Description;
            m_ClassId = src.ClassId;
            // A new list, so adding to or removing from either structure's list later does not
            // affect the other; the relation-type objects themselves are shared.
            m_RelationTypes = new List<IRelationType>(src.RelationTypes);
        }

        #endregion
    }
}
