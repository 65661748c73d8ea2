/*
 * Holds the rows of one grid and links them to the GridUIItem that defines its columns. Overriding
 * GetRowType and NewRowFromBuilder makes every row a GridDataRow, and the casts in the indexer,
 * GetNewRow and the validation loops rely on this. A ColumnChanged handler keeps drop-down
 * controls in step with edited values. The validation members aggregate the rows' messages and
 * forward property-change names to the parent item's ancestors.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;


namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class GridDataTable : DataTable, IValidationResult, INotifyPropertyChanged
    {
        private readonly IEnumValueProvider enumValueProvider;
        public IEnumValueProvider EnumValueProvider => enumValueProvider;

        public GridDataTable(string description, GridUIItem item, IEnumValueProvider enumValueProvider)
        {
            this.Description = description;
            this.Parent = item;
            this.enumValueProvider = enumValueProvider;

            // Subscribed for the table's lifetime; every column change on any row passes through
            // GridDataTable_ColumnChanged.
            ColumnChanged += GridDataTable_ColumnChanged;
        }

        /// <summary>
        /// Returns the first parent column whose FieldName matches, or null when none matches or
        /// that column has no drop-down.
        /// </summary>
        protected IDropWithDisplayAndSelectionSources GetDropDown(string columnName)
        {
            return Parent.Columns.FirstOrDefault(x => x.FieldName == columnName)?.DropDown;
        }

        public object GetFilter(string columnName)
        {
            return GetDropDown(columnName)?.FilterCriteria;
        }

        public object GetButtonItems(string columnName)
            => GetDropDown(columnName)?.DropButtonItems;

        /// <summary>
        /// Only server-mode drop-downs expose filter items; any other kind yields null.
        /// </summary>
        public object GetFilterItems(string columnName)
        {
            var dropDown = GetDropDown(columnName);
            return (dropDown as IServerModeLabelWithValueAndDropDownList)?.FilterItems;
        }

        /// <summary>
        /// Columns without a drop-down are ignored, and DBNull becomes null before reaching the
        /// drop-down. When the edited row is the row the drop-down's XPath points at, the id
        /// becomes its current selection; for any other row only the cached ids are updated.
        /// Example: editing row 2 while the XPath resolves to row 2 calls SetCurrentId.
        /// </summary>
        private void GridDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row is GridDataRow _)
            {
                var dropDown = GetDropDown(e.Column.ColumnName);
                if (dropDown == null)
                {
                    return;
                }

                var id = e.ProposedValue == DBNull.Value ? null : e.ProposedValue;
                int currentRowIndex = GetRowIndex(e.Row);
                int dropDownRowIndex = Parent.GetRowIndexFromXPath(dropDown.XPath);
                if (currentRowIndex == dropDownRowIndex)
                {
                    dropDown.SetCurrentId(id);
                }
                else
                {
                    dropDown.UpdateCachedIds(id);
                }
            }
        }

        public int Count => Rows.Count;

        public bool ValidRowIndex(int index)
        {
            return 0 <= index && index < Count;
        }

        /// <summary>
        /// The hint is checked first to skip the linear IndexOf: hint 3 with Rows[3] being the row
        /// returns 3 at once. An out-of-range or wrong hint falls back to IndexOf, which gives -1
        /// for a row not in the table. A null row also gives -1.
        /// </summary>
        public int GetRowIndex(DataRow row, int hint = -1)
        {
            if (row == null)
            {
                return -1;
            }

            if (ValidRowIndex(hint))
            {
                var retVal = Rows[hint];
                if (row == retVal)
                {
                    return hint;
                }
            }

            return Rows.IndexOf(row);
        }

        public GridDataRow this[int index] => (GridDataRow)Rows[index];

        public void Add(GridDataRow row)
        {
            Rows.Add(row);
        }

        /// <summary>
        /// Disposes every row before clearing; unlike RemoveAt, it raises no validation events.
        /// </summary>
        public void RemoveAll()
        {
            if (Rows != null)
            {
                foreach (var item in Rows)
                {
                    if (item is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                }
            }

            Clear();
        }
        /// <summary>
        /// Out-of-range indexes are ignored. The row is disposed before removal, and then the
        /// parent is told its validation status and tooltip may have changed.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (!ValidRowIndex(index))
            {
                return;
            }

            if (Rows[index] is IDisposable disposable)
            {
                disposable.Dispose();
            }

            Rows.RemoveAt(index);

            Parent.FirePropertyChangedWithAncestors(nameof(ValidationStatus));
            Parent.FirePropertyChangedWithAncestors(nameof(Tooltip));
        }

        /// <summary>
        /// The row is created detached and is not added; callers must pass it to Add. Each parent
        /// column's InitValue is assigned, which needs a table column with the same FieldName.
        /// </summary>
        public GridDataRow GetNewRow(IFormDataProvider dataProvider)
        {
            var row = (GridDataRow)NewRow();
            row.DataProvider = dataProvider;

            foreach (var column in Parent.Columns)
            {
                row[column.FieldName] = column.InitValue;
            }

            return row;
        }

        protected override Type GetRowType()
        {
            return typeof(GridDataRow);
        }

        /// <summary>
        /// Called by NewRow, so every row this table creates is a GridDataRow.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new GridDataRow(builder);
        }

        #region Notify When Change

        /// <summary>
        /// Raises on the table, then forwards the same name up the GridUIItem chain.
        /// </summary>
        internal void FirePropertyChangedWithParent(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            Parent.FirePropertyChangedWithAncestors(propertyName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IValidationResult Implementetion

        public GridUIItem Parent { get; private set; }

        /// <summary>
        /// Merges every row's combined list, so cell messages count toward the table's status and
        /// texts.
        /// </summary>
        public DataFieldMessagesList ValidationMessages
        {
            get
            {
                var allMessages = new DataFieldMessagesList();

                foreach (GridDataRow row in Rows)
                {
                    allMessages.Merge(row.ValidationMessages);
                }

                return allMessages;
            }
        }
        /// <summary>
        /// Only rows that currently have messages are touched. With firePropertyChanged set, the
        /// error and warning texts are raised as well as the events ClearValidation already sends.
        /// </summary>
        public void ClearValidationMessages(bool firePropertyChanged = true)
        {
            foreach (GridDataRow row in Rows)
            {
                if (row.ValidationMessages.Any())
                {
                    row.ClearValidation(firePropertyChanged);
                    if (firePropertyChanged)
                    {
                        row.FirePropertyChangedWithParent(nameof(row.ValidationStatus));
                        row.FirePropertyChangedWithParent(nameof(row.ValidationError));
                        row.FirePropertyChangedWithParent(nameof(row.ValidationWarning));
                        row.FirePropertyChangedWithParent(nameof(row.Tooltip));
                    }
                }
            }
        }

        /// <summary>
        /// With forceFire set, events are raised for every row; otherwise only for rows with
        /// messages. Table-level events follow only when at least one row fired or forceFire is
        /// set, and that result is returned.
        /// </summary>
        public bool FireAllValidationMessages(bool forceFire = false)
        {
            var hadChange = forceFire;
            foreach (GridDataRow row in Rows)
            {
                if (forceFire || row.ValidationMessages.Any())
                {
                    row.FireAllValidationMessages(forceFire);
                    row.FirePropertyChanged(nameof(row.ValidationStatus));
                    row.FirePropertyChanged(nameof(row.ValidationError));
                    row.FirePropertyChanged(nameof(row.ValidationWarning));
                    row.FirePropertyChanged(nameof(row.Tooltip));
                    hadChange = true;
                }
            }

            if (hadChange)
            {
                FirePropertyChangedWithParent(nameof(this.ValidationStatus));
                FirePropertyChangedWithParent(nameof(this.ValidationStatus));
                FirePropertyChangedWithParent(nameof(this.ValidationError));
                FirePropertyChangedWithParent(nameof(this.ValidationWarning));
                FirePropertyChangedWithParent(nameof(this.Tooltip));
            }
            return hadChange;
        }

        public string ValidationError => string.Join(TooltipTextHelper.ValidationMessageJoiner, this.ValidationMessages.Where(x => x.Severity == MessageSeverity.Error).Select(x => x.Message).Distinct().ToList()) ?? "";
        public string ValidationWarning => string.Join(TooltipTextHelper.ValidationMessageJoiner, this.ValidationMessages.Where(x => x.Severity == MessageSeverity.Warning).Select(x => x.Message).Distinct().ToList()) ?? "";

        public string ErrorMessage { get; set; }

        public string Description { get; set; }

        public string Tooltip => TooltipTextHelper.GetTooltipTextFromValidationResult(this) ?? Description;

        /// <summary>
        /// Highest severity across all rows, including cell messages.
        /// </summary>
        public MessageSeverity ValidationStatus => ValidationMessages.HighestSeverity;

        #endregion
    }
}
