/*
 * Maps two kinds of link rows to objects: CStructureRelation pairs a structure Guid with an
 * element-relations Guid from a StructureRelations row, and CStructureRelationType pairs a
 * structure Guid with a relation-type Guid from a StructureRelationTypes row. Both classes read a
 * DbDataReader by the column names of a freshly created typed DataSetStruct table. Both can copy
 * from the matching interface. Their Guid properties have no setters, so only Read and CopyFrom
 * change them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Przypisanie relacji elementów do struktury (wiersz StructureRelations).
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CStructureRelation : IStructureRelation, IDRInterpreter, ICopyFrom
    {
        /// <summary>
        /// Starts as CIdentifier.Empty so Id is never null before Read or CopyFrom; CopyFrom can
        /// set it to null when the source's Id is null.
        /// </summary>
        private IIdentifier m_Id = CIdentifier.Empty;
        private Guid m_StructureGuid;
        private Guid m_ElementRelationsGuid;

        public IIdentifier Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public Guid StructureGuid
        {
            get { return m_StructureGuid; }
        }

        public Guid ElementRelationsGuid
        {
            get { return m_ElementRelationsGuid; }
        }

        /// <summary>
        /// Kolumny według tabeli StructureRelations.
        /// </summary>
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            // A new table is made only to get its column names; the table holds no rows and is not
            // used after this method returns.
            DataSetStruct.StructureRelationsDataTable table = new DataSetStruct.StructureRelationsDataTable();
            // GetOrdinal throws IndexOutOfRangeException when the reader has no column with that
            // name, so the query must return Id, Guid, StructureGuid and ElementRelationsGuid
            // under exactly these names.
            m_Id = new CIdentifier(dbReader.GetInt32(dbReader.GetOrdinal(table.IdColumn.ColumnName)),
                                   dbReader.GetGuid(dbReader.GetOrdinal(table.GuidColumn.ColumnName)));
            m_StructureGuid = dbReader.GetGuid(dbReader.GetOrdinal(table.StructureGuidColumn.ColumnName));
            m_ElementRelationsGuid = dbReader.GetGuid(dbReader.GetOrdinal(table.ElementRelationsGuidColumn.ColumnName));
            return true;
        }

        public void CopyFrom(object source)
        {
            // Null or any object that is not an IStructureRelation ends in ArgumentException.
            IStructureRelation src = source as IStructureRelation;
            if (src == null)
                throw new ArgumentException();
            // Copies the source identifier into a new CIdentifier rather than sharing it; a null
            // Id is kept as null.
            m_Id = src.Id == null ? null : new CIdentifier(src.Id);
            m_StructureGuid = src.StructureGuid;
            m_ElementRelationsGuid = src.ElementRelationsGuid;
        }
    }

    /// <summary>
    /// Przypisanie typu relacji do struktury (wiersz StructureRelationTypes): Guid struktury i Guid typu relacji.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CStructureRelationType : IStructureRelationType, IDRInterpreter, ICopyFrom
    {
        private IIdentifier m_Id = CIdentifier.Empty;
        /// <summary>
        /// Holds a Guid, read from the StructureGuid column.
        /// </summary>
        private Guid m_StructureId;
        private Guid m_RelationTypeId;

        public IIdentifier Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public Guid StructureId
        {
            get { return m_StructureId; }
        }

        public Guid RelationTypeId
        {
            get { return m_RelationTypeId; }
        }

        /// <summary>
        /// Kolumny według tabeli StructureRelationTypes.
        /// </summary>
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            // As in CStructureRelation.Read, the table serves only as a source of column names;
            // the reader must return Id, Guid, StructureGuid and RelationTypeGuid.
            DataSetStruct.StructureRelationTypesDataTable table = new DataSetStruct.StructureRelationTypesDataTable();
            m_Id = new CIdentifier(dbReader.GetInt32(dbReader.GetOrdinal(table.IdColumn.ColumnName)),
                                   dbReader.GetGuid(dbReader.GetOrdinal(table.GuidColumn.ColumnName)));
            m_StructureId = dbReader.GetGuid(dbReader.GetOrdinal(table.StructureGuidColumn.ColumnName));
            // The RelationTypeGuid column is stored in m_RelationTypeId and exposed as
            // RelationTypeId, both holding a Guid.
            m_RelationTypeId = dbReader.GetGuid(dbReader.GetOrdinal(table.RelationTypeGuidColumn.ColumnName));
            return true;
        }

        public void CopyFrom(object source)
        {
            // Any source that is not an IStructureRelationType, null included, throws
            // ArgumentException before any field changes.
            IStructureRelationType src = source as IStructureRelationType;
            if (src == null)
                throw new ArgumentException();
            // The identifier is copied into a new CIdentifier; the two Guids are values, so they
            // are copied by assignment.
            m_Id = src.Id == null ? null : new CIdentifier(src.Id);
            m_StructureId = src.StructureId;
            m_RelationTypeId = src.RelationTypeId;
        }
    }
}
