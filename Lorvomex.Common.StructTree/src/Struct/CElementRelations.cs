/*
 * Holds one relation between two elements and fills it either from a typed DataSet row or from a
 * DAL reader, or by copying any IElementRelations. Both readers fill the fields the same way: the
 * relation by its int id plus Guid, the two elements by Guid alone, the relation type by int id
 * with an empty Guid, the validity dates, and the tag. DecodeTag rebuilds the tag from the stored
 * text and CLR type name. A tag that fails to decode throws ArgumentException, which stops the
 * whole read.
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
    /// Relacja dwóch elementów (wiersz ElementRelations): typ relacji, okres obowiązywania i znacznik.
    /// Znacznik jest zapisany jako tekst i nazwa typu CLR (<see cref="_CoderUtil"/>); puste pola znaczą brak znacznika.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class CElementRelations : IElementRelations, IIdentifiable, IDRInterpreter, ICopyFrom
    {
        private IIdentifier m_Id;
        private IIdentifier m_ElementId1;
        private IIdentifier m_ElementId2;
        private IIdentifier m_RelationTypeId;
        private DateTime m_DataOd;
        private DateTime m_DataDo;
        private object m_Tag;

        /// <summary>
        /// Identifiers start as CIdentifier.Empty rather than null, the dates at DateTime's default
        /// value and Tag at null.
        /// </summary>
        public CElementRelations()
        {
            m_Id = CIdentifier.Empty;
            m_ElementId1 = CIdentifier.Empty;
            m_ElementId2 = CIdentifier.Empty;
            m_RelationTypeId = CIdentifier.Empty;
        }

        /// <summary>
        /// Each nullable tag column is read only after its Is...Null check, because a typed DataSet
        /// property throws when the column holds DBNull; a null column is passed on as null text.
        /// </summary>
        public CElementRelations(DataSetStruct.ElementRelationsRow row)
        {
            m_Id = new CIdentifier(row.RelationId, row.Guid);
            m_ElementId1 = new CIdentifier(row.ElementGuid1);
            m_ElementId2 = new CIdentifier(row.ElementGuid2);
            // The relation type is known only by its int id, so its Guid is left empty; the two
            // elements, by contrast, carry only their Guid.
            m_RelationTypeId = new CIdentifier(row.RelationTypeId, Guid.Empty);
            m_DataOd = row.DataOd;
            m_DataDo = row.DataDo;
            m_Tag = DecodeTag(row.IsTagStringValueNull() ? null : row.TagStringValue,
                              row.IsTagOriginalCLRTypeNull() ? null : row.TagOriginalCLRType);
        }

        #region IElementRelations

        public IIdentifier Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public IIdentifier ElementId1
        {
            get { return m_ElementId1; }
            set { m_ElementId1 = value; }
        }

        public IIdentifier ElementId2
        {
            get { return m_ElementId2; }
            set { m_ElementId2 = value; }
        }

        public IIdentifier RelationTypeId
        {
            get { return m_RelationTypeId; }
            set { m_RelationTypeId = value; }
        }

        public DateTime DataOd
        {
            get { return m_DataOd; }
            set { m_DataOd = value; }
        }

        public DateTime DataDo
        {
            get { return m_DataDo; }
            set { m_DataDo = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        #endregion

        /// <summary>
        /// Znacznik zapisany jako dwa puste teksty (lub null) to brak znacznika.
        /// </summary>
        private static object DecodeTag(string tagString, string tagType)
        {
            // Only when both parts are empty is there no tag; text "5" with an empty type name
            // still goes to the decoder.
            if (string.IsNullOrEmpty(tagString) && string.IsNullOrEmpty(tagType))
                return null;
            object value;
            // A failed decode throws ArgumentException carrying the type name.
            if (!_CoderUtil.FromStringDecode(tagString, tagType, out value).Success)
                throw new ArgumentException(tagType);
            return value;
        }

        #region IDRInterpreter

        [ComVisible(false)]
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            DataSetStruct.ElementRelationsDataTable er = Structs.ElementRelation;
            // The cast requires a DALDataReader; any other DbDataReader makes it throw
            // InvalidCastException. Column names come from the typed ElementRelations table, so
            // the reader and the row constructor use the same schema.
            DALDataReader dr = (DALDataReader)dbReader;
            m_Id = new CIdentifier(dr.GetInt32(er.RelationIdColumn.ColumnName), dr.GetGuid(er.GuidColumn.ColumnName));
            m_ElementId1 = new CIdentifier(dr.GetGuid(er.ElementGuid1Column.ColumnName));
            m_ElementId2 = new CIdentifier(dr.GetGuid(er.ElementGuid2Column.ColumnName));
            m_RelationTypeId = new CIdentifier(dr.GetInt32(er.RelationTypeIdColumn.ColumnName), Guid.Empty);
            m_DataOd = dr.GetDateTime(er.DataOdColumn.ColumnName);
            m_DataDo = dr.GetDateTime(er.DataDoColumn.ColumnName);
            // The same DecodeTag rule as the row constructor, so both read paths treat an empty
            // tag alike.
            m_Tag = DecodeTag(dr.GetString(er.TagStringValueColumn.ColumnName, null),
                              dr.GetString(er.TagOriginalCLRTypeColumn.ColumnName, null));
            return true;
        }

        #endregion

        #region ICopyFrom

        /// <summary>
        /// Kopiuje relację; źródło musi być <see cref="IElementRelations"/>. Identyfikatory są kopiowane.
        /// </summary>
        public void CopyFrom(object source)
        {
            // A null source or one that is not IElementRelations throws ArgumentException before
            // any field changes.
            IElementRelations src = source as IElementRelations;
            if (src == null)
                throw new ArgumentException();
            // A null identifier stays null here instead of becoming CIdentifier.Empty as in the
            // default constructor; any other identifier is rebuilt through new CIdentifier.
            m_Id = src.Id == null ? null : new CIdentifier(src.Id);
            m_ElementId1 = src.ElementId1 == null ? null : new CIdentifier(src.ElementId1);
            m_ElementId2 = src.ElementId2 == null ? null : new CIdentifier(src.ElementId2);
            m_RelationTypeId = src.RelationTypeId == null ? null : new CIdentifier(src.RelationTypeId);
            m_DataOd = src.DataOd;
            m_DataDo = src.DataDo;
            // Only the reference is assigned, so a mutable tag object is shared with the source.
            m_Tag = src.Tag;
        }

        #endregion
    }
}
