/*
 * Reads element fields from an object that may be a DataRow, using the typed Elements table only
 * as a source of column names. Each field falls back to a default when its column is absent or
 * holds DBNull. Extra columns become extended attributes. Callers should check Valid first,
 * because every other member dereferences the row and a non-DataRow value leaves it null.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Odczyt elementu z wiersza tabeli zewnętrznej przekazanego w powiadomieniu o zmianie kontekstu
    /// (<see cref="FElementKind"/>): kolumny o nazwach kolumn tabeli Elements dają pola elementu,
    /// pozostałe kolumny - jego atrybuty rozszerzające. Wiersz usunięty jest czytany w wersji pierwotnej.
    /// </summary>
    internal sealed class ElementsHolder
    {
        private readonly DataRow m_Row;
        private readonly DataRowVersion m_Version;
        /// <summary>
        /// Never filled with data; it only supplies column names and the set of columns to exclude
        /// from Attributes.
        /// </summary>
        private readonly DataSetStruct.ElementsDataTable m_Elements = new DataSetStruct.ElementsDataTable();

        public ElementsHolder(object value)
        {
            m_Row = value as DataRow;
            // ADO.NET does not allow reading the current values of a deleted row, so deleted rows
            // are read in their Original version and all other rows in Default.
            m_Version = m_Row != null && m_Row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
        }

        /// <summary>
        /// Wartość jest wierszem, który ma kolumny identyfikatora i Guid elementu.
        /// </summary>
        public bool Valid
        {
            get
            {
                // Only the id and Guid columns are required. Every other field falls back to its
                // default when its column is missing.
                return m_Row != null &&
                       m_Row.Table.Columns.Contains(m_Elements.ElementIdColumn.ColumnName) &&
                       m_Row.Table.Columns.Contains(m_Elements.GuidColumn.ColumnName);
            }
        }

        public DataRowState DataState
        {
            get { return m_Row.RowState; }
        }

        public int Id
        {
            // The casts expect the column to hold the same type as the default. For example, an id
            // column holding long values would throw InvalidCastException here.
            get { return (int)Get(m_Elements.ElementIdColumn, 0); }
        }

        public Guid Guid
        {
            get { return (Guid)Get(m_Elements.GuidColumn, Guid.Empty); }
        }

        public string Shortcut
        {
            get { return (string)Get(m_Elements.ShortcutColumn, string.Empty); }
        }

        public string Title
        {
            get { return (string)Get(m_Elements.TitleColumn, string.Empty); }
        }

        public bool Active
        {
            get { return (bool)Get(m_Elements.ActiveColumn, true); }
        }

        public string AccountNo
        {
            get { return (string)Get(m_Elements.AccountNoColumn, string.Empty); }
        }

        public string Description
        {
            get { return (string)Get(m_Elements.DescriptionColumn, string.Empty); }
        }

        /// <summary>
        /// Kolumny wiersza spoza tabeli Elements jako atrybuty rozszerzające (nazwa kolumny, wartość).
        /// </summary>
        public IExAttribute[] Attributes
        {
            get
            {
                List<IExAttribute> attributes = new List<IExAttribute>();
                foreach (DataColumn column in m_Row.Table.Columns)
                {
                    // Any column whose name is also an Elements column is skipped. For example, a
                    // row with ElementId, Guid and Color columns yields a single attribute, Color,
                    // and a DBNull value becomes null.
                    if (m_Elements.Columns.Contains(column.ColumnName))
                        continue;
                    object value = m_Row[column, m_Version];
                    attributes.Add(new CExAttribute(column.ColumnName, value == DBNull.Value ? null : value));
                }
                return attributes.ToArray();
            }
        }

        private object Get(DataColumn elementsColumn, object valueIfMissing)
        {
            // The lookup is by name on the row's own table, so the row's columns may be in any
            // order and have any types.
            if (!m_Row.Table.Columns.Contains(elementsColumn.ColumnName))
                return valueIfMissing;
            object value = m_Row[elementsColumn.ColumnName, m_Version];
            return value == DBNull.Value ? valueIfMissing : value;
        }
    }
}
