/*
 * Shows classification definitions in a read-only grid backed by ClasificationDefsDataSupplier.
 * The constructor attaches the supplier, lays out four columns sorted by name, and sets the delete
 * confirmation prompt. PrepareDataObject supplies the empty typed table that the supplier fills on
 * read and writes back on save.
 */
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraGrid.Columns;

namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Okno definicji klasyfikacji: lista definicji (nazwa, opis, właściciel, aplikacja) czytana przez
    /// ClasificationDefsDataSupplier; usunięcie wiersza usuwa definicję.
    /// </summary>
    public class ClasificationDefsControl : DaltedorMasterGrid
    {
        public ClasificationDefsControl()
        {
            DataSupplier = new ClasificationDefsDataSupplier();
            // Each FieldName must match a column of ClasificationsDefDataTable, or that grid
            // column stays blank.
            SetupGridView();

            StdAskForDelete = true;
            MayDeleteCurrRowTitle = "Usuwanie definicji klasyfikacji";
            MayDeleteCurrRowText = "Czy na pewno usunąć wybraną definicję klasyfikacji?";

            m_label = "Definicje klasyfikacji";
        }

        protected override object PrepareDataObject()
        {
            // The supplier rejects any data object that is not a ClasificationsDefDataTable, so
            // this type must stay in step with ClasificationDefsDataSupplier.
            return new DataSetClasifications.ClasificationsDefDataTable();
        }

        private void SetupGridView()
        {
            View.Columns.Clear();
            AddColumn("Name", "Nazwa", 0);
            AddColumn("Description", "Opis", 1);
            AddColumn("Owner", "Właściciel", 2);
            AddColumn("Application", "Aplikacja", 3);
            View.Columns["Name"].SortIndex = 0;
            View.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private void AddColumn(string fieldName, string caption, int visibleIndex)
        {
            GridColumn column = new GridColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            // Cells are not editable because the supplier saves only deletions, so an edited value
            // would never be stored.
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            View.Columns.Add(column);
        }
    }
}
