/*
 * Extends the read parameters built from key/value pairs with extra settings for objects read
 * dynamically: a row count, data for the last row, how many rows to read, the fields to sort by,
 * and a table-fields flag. The numbers default to zero, the object and list to null, and the flag
 * to false.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Parametry odczytu danych dla obiektów odczytywanych dynamicznie
    /// </summary>
    [ComVisible(false)]
    public class DynamicReadDataParameters : ReadDataParameters
    {
        private int m_RowCount = 0;
        private object m_LastRowData = null;
        private int m_RowsToRead = 0;
        /// <summary>
        /// Stays null until SortedFields is set, so readers must handle a null list.
        /// </summary>
        private List<SortedField> m_SortedFields;
        private bool m_TableFields = false;

        public DynamicReadDataParameters(IEnumerable<KeyValuePair<string, object>> readParams) : base(readParams)
        {
        }

        public int RowCount
        {
            get { return m_RowCount; }
            set { m_RowCount = value; }
        }
        public object LastRowData
        {
            get { return m_LastRowData; }
            set { m_LastRowData = value; }
        }
        public int RowsToRead
        {
            get { return m_RowsToRead; }
            set { m_RowsToRead = value; }
        }
        public IList<SortedField> SortedFields
        {
            get { return m_SortedFields; }
            // Stores a copy, so later changes to the caller's list do not affect these parameters.
            // Assigning null throws ArgumentNullException from the List constructor.
            set { m_SortedFields = new List<SortedField>(value); }
        }
        public bool TableFields
        {
            get { return m_TableFields; }
            set { m_TableFields = value; }
        }
    }
}
