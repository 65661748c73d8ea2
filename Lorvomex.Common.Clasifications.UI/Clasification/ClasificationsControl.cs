/*
 * Shows classifications in a read-only grid backed by ClasificationsDataSupplier. SelectedItem
 * exposes the current row's identifier, for example to windows derived from this one. The
 * constructor assigns the supplier, builds five sorted columns and sets the delete prompt.
 * PrepareDataObject hands the supplier the ClasificationsDataTable it requires.
 */
using System;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraGrid.Columns;

namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Okno klasyfikacji: lista klasyfikacji (nazwa, opis, typ i tabela typu klasyfikowanych rekordów) czytana przez
    /// ClasificationsDataSupplier; usunięcie wiersza usuwa klasyfikację.
    /// </summary>
    public class ClasificationsControl : DaltedorMasterGrid
    {
        public ClasificationsControl()
        {
            DataSupplier = new ClasificationsDataSupplier();
            SetupGridView();

            StdAskForDelete = true;
            MayDeleteCurrRowTitle = "Usuwanie klasyfikacji";
            MayDeleteCurrRowText = "Czy na pewno usunąć wybraną klasyfikację?";

            m_label = "Klasyfikacje";
        }

        /// <summary>
        /// Identyfikator klasyfikacji w bieżącym wierszu; CIdentifier.Empty, gdy żaden wiersz nie jest wybrany.
        /// </summary>
        public IIdentifier SelectedItem
        {
            get
            {
                DataSetClasifications.ClasificationsRow row = CurrentRowData as DataSetClasifications.ClasificationsRow;
                // A deleted row's current values cannot be read, so a deleted row, like a detached
                // one, yields CIdentifier.Empty rather than an exception.
                if (row == null || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                    return CIdentifier.Empty;
                // The same Id and Guid pair is what the supplier uses to identify a classification
                // when removing it.
                return new CIdentifier(row.Id, row.Guid);
            }
        }

        protected override object PrepareDataObject()
        {
            // Must be a ClasificationsDataTable, because every method of
            // ClasificationsDataSupplier rejects other types.
            return new DataSetClasifications.ClasificationsDataTable();
        }

        private void SetupGridView()
        {
            View.Columns.Clear();
            AddColumn("Name", "Nazwa", 0);
            AddColumn("Description", "Opis", 1);
            AddColumn("TypeName", "Typ", 2);
            AddColumn("TypeTable", "Tabela typu", 3);
            AddColumn("Owner", "Właściciel", 4);
            // The initial order is by Name ascending.
            View.Columns["Name"].SortIndex = 0;
            View.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private void AddColumn(string fieldName, string caption, int visibleIndex)
        {
            GridColumn column = new GridColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            // Editing is off because only deletions reach the store.
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            View.Columns.Add(column);
        }
    }
}
