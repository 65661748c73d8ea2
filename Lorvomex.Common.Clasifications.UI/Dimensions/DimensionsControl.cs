/*
 * Shows dimensions in a read-only grid fed by DimensionsDataSupplier. The constructor assigns the
 * supplier, adds three name-sorted columns and sets the delete prompt. PrepareDataObject returns
 * the DimensionsDataTable that the supplier requires.
 */
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraGrid.Columns;

namespace Lorvomex.Common.Clasifications.UI.Dimensions
{
    /// <summary>
    /// Okno wymiarów: lista wymiarów (nazwa, symbol, typ wartości) czytana przez DimensionsDataSupplier;
    /// usunięcie wiersza usuwa wymiar.
    /// </summary>
    public class DimensionsControl : DaltedorMasterGrid
    {
        public DimensionsControl()
        {
            DataSupplier = new DimensionsDataSupplier();
            SetupGridView();

            StdAskForDelete = true;
            MayDeleteCurrRowTitle = "Usuwanie wymiaru";
            MayDeleteCurrRowText = "Czy na pewno usunąć wybrany wymiar?";

            m_label = "Wymiary";
        }

        protected override object PrepareDataObject()
        {
            // The supplier fills this table row by row and rejects any other type.
            return new DataSetClasifications.DimensionsDataTable();
        }

        private void SetupGridView()
        {
            View.Columns.Clear();
            AddColumn("Name", "Nazwa", 0);
            AddColumn("Symbol", "Symbol", 1);
            // DimCLRType holds the full type name as text, for example "System.Decimal". It is
            // empty when a dimension has no type.
            AddColumn("DimCLRType", "Typ wartości", 2);
            View.Columns["Name"].SortIndex = 0;
            View.Columns["Name"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        private void AddColumn(string fieldName, string caption, int visibleIndex)
        {
            GridColumn column = new GridColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            // Not editable, because the supplier writes back only deletions.
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = visibleIndex;
            View.Columns.Add(column);
        }
    }
}
