/*
 * Wraps a DataRow so WPF bindings can track its validation state, alternate-row shading and
 * version counter. Validation messages live in two stores: a row-level list and a per-column
 * dictionary. ValidationMessages, ValidationStatus and the error, warning and tooltip texts are
 * computed from these stores on every read rather than kept. Mutating methods take a
 * firePropertyChanged flag. When the flag is set, events are raised on the row and forwarded
 * through the owning GridDataTable to its GridUIItem ancestors. Callers making many changes can
 * pass false and call FireAllValidationMessages afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Interfaces;
using System.ComponentModel;
using System.Linq;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public class GridDataRow : DataRow, IValidationResult, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Created by GridDataTable.NewRowFromBuilder; the cell dictionary must exist before any
        /// validation member is used.
        /// </summary>
        protected internal GridDataRow(DataRowBuilder builder) : base(builder)
        {
            CellValidationMessages = new Dictionary<string, DataFieldMessagesList>();
        }
        /// <summary>
        /// Hides DataRow.Table with a typed view; the cast throws InvalidCastException if the row
        /// belongs to any other DataTable type.
        /// </summary>
        public new GridDataTable Table => (GridDataTable)base.Table;

        #region
        /// <summary>
        /// Nullable so the first assignment is always reported: starting from null, setting false
        /// compares false != null, stores false and raises the event, while the getter reads null
        /// as false.
        /// </summary>
        bool? isAlternateRow;
        public bool IsAlternateRow
        {
            get => isAlternateRow ?? false;
            set
            {
                if (value != isAlternateRow)
                {
                    isAlternateRow = value;
                    FirePropertyChanged(nameof(IsAlternateRow));
                }
            }
        }
        #endregion
        /// <summary>
        /// RowVersion is mainly changed after edit dropdown, and some operations with columns edition
        /// </summary>
        public int RowVersion { get; private set; } = 0;
        /// <summary>
        /// Bumping the counter and raising RowVersion lets bindings on that property re-evaluate
        /// even when no column value changed.
        /// </summary>
        public void ChangeRowVersion()
        {
            RowVersion++;
            FirePropertyChanged(nameof(RowVersion));
        }

        #region Notify When Change

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        public IFormDataProvider DataProvider { get; set; }

        /// <summary>
        /// Xml element for Row owning this element
        /// </summary>
        public XElement XSourceRow { get; set; }

        internal void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Raises on the row first, then lets the table raise the same name and pass it up to its
        /// GridUIItem ancestors.
        /// </summary>
        internal void FirePropertyChangedWithParent(string propertyName)
        {
            FirePropertyChanged(propertyName);
            this.Table.FirePropertyChangedWithParent(propertyName);
        }
        #region IValidationResult implementation

        DataFieldMessagesList validationMessages = new DataFieldMessagesList(); //Stores messages not connected with particular cell
        protected Dictionary<string, DataFieldMessagesList> CellValidationMessages; //Messages connected to particular cells

        /// <summary>
        /// Clears both stores and raises events only when something was present, so clearing an
        /// already empty row is silent. ValidationStatusWithoutCells is included because row-level
        /// messages may have been removed.
        /// </summary>
        public void ClearValidation(bool firePropertyChanged = true)
        {
            if (ValidationMessages == null)
            {
                ValidationMessages = new DataFieldMessagesList();
            }

            if (ValidationMessages.Any() || CellValidationMessages.Any())
            {
                CellValidationMessages.Clear();
                validationMessages.Clear();

                if (firePropertyChanged)
                {
                    FirePropertyChangedWithParent(nameof(this.ValidationStatus));
                    FirePropertyChangedWithParent(nameof(this.ValidationStatusWithoutCells));
                    FirePropertyChangedWithParent(nameof(this.Tooltip));
                }
            }
        }

        /// <summary>
        /// Raises only on this row, not on the table or ancestors. It returns whether anything was
        /// raised, which GridDataTable uses to decide on its own events. Example: with no messages
        /// and forceFire false, it returns false and raises nothing.
        /// </summary>
        public bool FireAllValidationMessages(bool forceFire = false)
        {
            var hadChange = forceFire || ValidationMessages.Any();
            if (hadChange)
            {
                FirePropertyChanged(nameof(this.ValidationStatus));
                FirePropertyChanged(nameof(this.ValidationStatusWithoutCells));
                FirePropertyChanged(nameof(this.Tooltip));
            }
            return hadChange;
        }

        /// <summary>
        /// Removing a column that has no entry does nothing to the store, yet events still fire
        /// when requested. ValidationStatusWithoutCells is not raised because row-level messages
        /// are untouched.
        /// </summary>
        public void ClearCellValidation(string columnName, bool firePropertyChanged = true)
        {
            CellValidationMessages.Remove(columnName);
            if (firePropertyChanged)
            {
                FirePropertyChangedWithParent(nameof(this.ValidationStatus));
                FirePropertyChangedWithParent(nameof(this.Tooltip));
            }
        }

        /// <summary>
        /// Null or empty lists and an empty column name are ignored without events. The first batch
        /// for a column creates its list; later batches merge into it.
        /// </summary>
        public void AddCellValidationMessages(List<DataFieldMessage> messages, string columnName, bool firePropertyChanged = true)
        {
            if (messages == null || messages.Count == 0 || string.IsNullOrEmpty(columnName))
            {
                return;
            }

            if (!CellValidationMessages.ContainsKey(columnName))
            {
                CellValidationMessages.Add(columnName, new DataFieldMessagesList(messages));
            }
            else
            {
                CellValidationMessages[columnName].Merge(messages);
            }

            if (firePropertyChanged)
            {
                FirePropertyChangedWithParent(nameof(this.ValidationStatus));
                FirePropertyChangedWithParent(nameof(this.Tooltip));
            }
        }

        /// <summary>
        /// Merges into the row-level store only, which feeds both ValidationStatus and
        /// ValidationStatusWithoutCells.
        /// </summary>
        public void AddValidationMessages(List<DataFieldMessage> messages, bool firePropertyChanged = true)
        {
            if (messages == null || messages.Count == 0)
            {
                return;
            }

            validationMessages.Merge(messages);

            if (firePropertyChanged)
            {
                FirePropertyChangedWithParent(nameof(this.ValidationStatus));
                FirePropertyChangedWithParent(nameof(this.ValidationStatusWithoutCells));
                FirePropertyChangedWithParent(nameof(this.Tooltip));
            }
        }

        /// <summary>
        /// On each read, builds a new list from the row-level messages and merges every cell's list
        /// into it, so callers see the combined set. The protected setter replaces only the
        /// row-level store.
        /// </summary>
        public DataFieldMessagesList ValidationMessages
        {
            get
            {
                var allMessages = new DataFieldMessagesList(validationMessages);

                foreach (var result in CellValidationMessages.Values)
                {
                    allMessages.Merge(result);
                }
                return allMessages;
            }
            protected set => validationMessages = value;
        }

        /// <summary>
        /// Distinct collapses duplicate texts, so two errors with the same message show once; the
        /// result is an empty string when there are none.
        /// </summary>
        public string ValidationError => string.Join(TooltipTextHelper.ValidationMessageJoiner, ValidationMessages.Where(x => x.Severity == MessageSeverity.Error).Select(x => x.Message).Distinct().ToList()) ?? "";
        public string ValidationWarning => string.Join(TooltipTextHelper.ValidationMessageJoiner, ValidationMessages.Where(x => x.Severity == MessageSeverity.Warning).Select(x => x.Message).Distinct().ToList()) ?? "";

        public string Description { get; set; }

        /// <summary>
        /// Falls back to Description when the helper yields null.
        /// </summary>
        public string Tooltip => TooltipTextHelper.GetTooltipTextFromValidationResult(this) ?? Description;

        public MessageSeverity ValidationStatus => ValidationMessages.HighestSeverity;
        /// <summary>
        /// Severity from row-level messages only, ignoring any cell messages.
        /// </summary>
        public MessageSeverity ValidationStatusWithoutCells => validationMessages.HighestSeverity;

        /// <summary>
        /// A column with no entry reports MessageSeverity.None.
        /// </summary>
        public MessageSeverity GetCellValidationStatus(string columnName)
        {
            MessageSeverity vs = MessageSeverity.None;
            if (CellValidationMessages.ContainsKey(columnName))
            {
                vs = CellValidationMessages[columnName].HighestSeverity;
            }
            return vs;
        }

        /// <summary>
        /// Unlike ValidationError, this joins with a newline, keeps all severities and does not
        /// remove duplicates. It returns an empty string when the column has no entry.
        /// </summary>
        public string GetCellValidationMessage(string columnName)
        {
            if (CellValidationMessages.ContainsKey(columnName))
            {
                return string.Join("\n", CellValidationMessages[columnName].Select(x => x.Message).ToList());
            }
            return "";
        }

        #endregion

        #region IDisposable
        // To detect redundant calls

        public bool IsDisposed => disposedValue;
        private bool disposedValue;

        /// <summary>
        /// Guarded by disposedValue so repeated calls do nothing; disposing drops the references to
        /// the data provider and the source XML.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DataProvider = null;
                    XSourceRow = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
