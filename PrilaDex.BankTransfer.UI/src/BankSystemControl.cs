/*
 * Edits one bank system: a details tab plus two parameter grids, one for the statement-in format
 * and one for the transfer-out format. Initialize hands the system to detailsControl, records the
 * loaded format ids and fills each grid so that row i mirrors parameter i. Cell edits are
 * committed at once, checked one parameter at a time, and compared against a hidden copy of the
 * loaded value to set the unsaved flag that lives in detailsControl. Switching tabs, and every
 * save, first rebuilds any grid whose format id has changed since it was filled. Save then checks
 * details and both grids before calling FBankSystem; reject reloads the stored system.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrilaDex.BankTransfer.Service;
using PrilaDex.BankTransfer.UI.BankSystem;
using PrilaDex.Subjects.Interfaces;
using PrilaDex.Subjects.UI;
using PrilaDex.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using ReturnEventHandler = PrilaDex.UI.ReturnEventHandler<bool>;

namespace PrilaDex.BankTransfer.UI
{
    [DaltedorHelpSettings(HelpKeyWord = "160010")]
    public partial class BankSystemControl : BaseUserControl, IAskBeforeClosing, IListedDetailedControl, ISizeControlledElement
    {
        /// <summary>
        /// Indexes must match the column order in the designer: name, value, description, then the
        /// hidden column that keeps the value as it was loaded.
        /// </summary>
        protected enum BankSystemParameterGridColumns
        {
            colDisplayName = 0,
            colValue = 1,
            colInfoIndex = 2,
            colValueBackIndex = 3
        }

        public BankSystemControl()
        {
            InitializeComponent();
            // Starts as the tab selected after layout; with SelectedIndex 0 that is the details
            // tab.
            editedTab = tcMain.SelectedTab;
        }

        /// <summary>
        /// Format ids as they were loaded; _RejectChanges writes them back onto the bank system.
        /// </summary>
        private System.Guid? guidOfTransferOutFormat = null;
        private System.Guid? guidOfStatementInFormat = null;
        /// <summary>
        /// Format id each grid's parameters were built for. tcMain_Selecting rebuilds a grid when
        /// this differs from the current format id. _RejectChanges sets it to null, so a rebuild
        /// follows unless the current id is also null.
        /// </summary>
        private System.Guid? guidOfTransferOutFormatParameters = null;
        private System.Guid? guidOfStatementInFormatParameters = null;

        #region Partial methods and members implementation
        /// <summary>
        /// Stored by SetElement and called after a successful save with RefreshMode.Change.
        /// </summary>
        private NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshAction;
        private TabPage editedTab = null;
        #endregion // Partial methods and members implementation

        public System.Drawing.Size MinimalRequiredSize
        {
            get
            {
                return System.Drawing.Size.Empty;
            }
        }

        /// <summary>
        /// The flag is kept by detailsControl, so detail edits and grid edits share one state. With
        /// no detailsControl it reads false and writes are dropped.
        /// </summary>
        public bool HasUnsavedChanges
        {
            get
            {
                if (detailsControl != null)
                    return detailsControl.UnsavedChanges;
                return false;
            }
            set
            {
                if (detailsControl != null)
                    detailsControl.UnsavedChanges = value;
            }
        }

        /// <summary>
        /// With null, only the details and the flag are reset; the grids and the id fields keep
        /// their previous contents.
        /// </summary>
        public void Initialize(PrilaDex.BankTransfer.Service.IBankSystem bankSystem)
        {
            detailsControl.BankSystem = bankSystem;
            if (bankSystem != null)
            {
                guidOfStatementInFormat = bankSystem.StatementInFormatId?.GuidId;
                guidOfTransferOutFormat = bankSystem.TransferOutFormatId?.GuidId;
                // Parameter ids start equal to the format ids, so the first tab switch does not
                // reset freshly loaded values to defaults.
                guidOfStatementInFormatParameters = guidOfStatementInFormat;
                guidOfTransferOutFormatParameters = guidOfTransferOutFormat;

                InitializeParametersDataGridView(dataGridViewStatementInParameters, bankSystem.StatementInFormatParameters);
                InitializeParametersDataGridView(dataGridViewTransferOutParameters, bankSystem.TransferOutFormatParameters);
                Editable = MayEdit();
            }
            // Cleared last, so a freshly loaded system starts out unchanged.
            HasUnsavedChanges = false;
        }

        #region Initialization DataGridView for bank system Parameters
        /// <summary>
        /// Handlers come off first so that filling rows fires neither change tracking nor
        /// validation. Removing before adding keeps each handler attached once over repeated calls.
        /// The finally block puts them back even if filling throws.
        /// </summary>
        protected void InitializeParametersDataGridView(DataGridView dataGridView, List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            //Odłączenie wpinanych metod i synchronizacja do aktualnych i "kanonicznych" wartości
            dataGridView.CurrentCellDirtyStateChanged -= DataGridView_CurrentCellDirtyStateChanged;
            dataGridView.CellValueChanged -= DataGridView_CellValueChanged;
            dataGridView.CellValidating -= DataGridView_CellValidating;
            try
            {
                dataGridView.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();

                //Określamy Columns
                dataGridView.Columns.Cast<DataGridViewColumn>().ToList().ForEach(
                    c => c.SortMode = DataGridViewColumnSortMode.NotSortable);
                //Dane wypełnienie Grid
                BankSystemParametersToDataGridView(dataGridView, bankSystemParameters);
                dataGridView.ShowCellErrors = true;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                //Wpięcie wykonywanych metod
                dataGridView.CellValidating += DataGridView_CellValidating;
                dataGridView.CellValueChanged += DataGridView_CellValueChanged;
                dataGridView.CurrentCellDirtyStateChanged += DataGridView_CurrentCellDirtyStateChanged;
                ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
                dataGridView.ResumeLayout(false);
            }

        }

        /// <summary>
        /// Clears the grid and adds one row per parameter. Name, description, error text and the
        /// hidden baseline value are filled for every row. The value cell depends on the parameter
        /// Type: bool gets a checkbox, string keeps the text cell, an enum gets a combo box. Any
        /// other type keeps the text cell with its ValueType set and no value. Null or empty input
        /// leaves the grid empty.
        /// </summary>
        private void BankSystemParametersToDataGridView(DataGridView dataGridView, List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            dataGridView.Rows.Clear();
            if (bankSystemParameters != null && bankSystemParameters.Any())
            {
                dataGridView.Rows.Add(bankSystemParameters.Count);
                for (int i = 0; i < bankSystemParameters.Count; i++)
                {
                    try
                    {
                        dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colDisplayName].Value = bankSystemParameters[i].DisplayName;
                        dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue].ValueType = bankSystemParameters[i].Type;
                        dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colInfoIndex].Value = bankSystemParameters[i].Info;
                        // Baseline for DataGridViewBankSystemParameterChanged; it is compared with
                        // the value column as strings.
                        dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValueBackIndex].Value = bankSystemParameters[i].Value;
                        dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue].ErrorText = bankSystemParameters[i].ErrorText;
                    
                        if(bankSystemParameters[i].Type == typeof(bool))
                        {
                            //Checkbox
                            DataGridViewCheckBoxCell cbc = new DataGridViewCheckBoxCell();
                            // String true and false values let the checkbox round-trip with the
                            // string Value. Ticking a box makes the cell value "True", which is
                            // read back by ToString.
                            cbc.TrueValue = "True";
                            cbc.FalseValue = "False";
                            cbc.Value = bankSystemParameters[i].Value;
                            //Ale to magiczne, gdy wywołamy tą przypisaną komórkę wcześniej, to nie aplikuje zmian w tym checkboxie
                            dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue] = cbc;

                        }
                        else if (bankSystemParameters[i].Type == typeof(string))
                        {
                            //Zwykłe TextBox
                            DataGridViewTextBoxCell cbc = dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue] as DataGridViewTextBoxCell;
                            cbc.Value = bankSystemParameters[i].Value;

                        }
                        else if (bankSystemParameters[i].Type.BaseType == typeof(Enum))
                        {
                            DataGridViewComboBoxCell cbc = new DataGridViewComboBoxCell();

                            // Member names as the data source make the combo value a name string,
                            // the same form as the stored Value.
                            cbc.DataSource = Enum.GetNames(bankSystemParameters[i].Type);
                            cbc.Value = bankSystemParameters[i]?.Value;
                            dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue] = cbc;
                        }

                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
            }
        }
        /// <summary>
        /// Row i writes parameter i, so the list must have at least as many items as the grid has
        /// rows. A null cell gives a null Value.
        /// </summary>
        private static void BankSystemParametersFromDataGridView(DataGridView dataGridView, List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                bankSystemParameters[i].Value = dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue].Value?.ToString();
            }
        }

        /// <summary>
        /// Copies each parameter's ErrorText onto its value cell, in the same row-to-index order.
        /// </summary>
        private void BankSystemParametersErrorTextToDataGridView(DataGridView dataGridView, List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                dataGridView.Rows[i].Cells[(int)BankSystemParameterGridColumns.colValue].ErrorText = bankSystemParameters[i].ErrorText;
            }

        }

        /// <summary>
        /// Resets every parameter to ValueDefault and clears its error; used when a grid's format
        /// id has changed.
        /// </summary>
        public static void BankSystemParametersRestoreDafault(List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            foreach (var param in bankSystemParameters)
            {
                param.Value = param.ValueDefault;
                param.ErrorText = null;
            }

        }

        /// <summary>
        /// Resets every parameter to ValueLast and clears its error; used when changes are
        /// rejected.
        /// </summary>
        public static void BankSystemParametersRestoreLast(List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            foreach (var param in bankSystemParameters)
            {
                param.Value = param.ValueLast;
                param.ErrorText = null;
            }

        }

        /// <summary>
        /// Validates only the edited row. The pending text from e.FormattedValue is written into
        /// the parameter even if it turns out invalid, then applied through a one-item list. The
        /// resulting ErrorText is shown on the cell. e.Cancel is not touched here, so the edit is
        /// not blocked and the error shows on the cell.
        /// </summary>
        private bool ValidateParam(DataGridView dataGridView, PrilaDex.BankTransfer.Service.IBankFormat bankFormat, List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters, DataGridViewCellValidatingEventArgs e)
        {
            BankSystemParameter param = bankSystemParameters[e.RowIndex];
            param.Value = e.FormattedValue?.ToString();

            List<BankSystemParameter> bankSystemParametersTemp = new List<BankSystemParameter>();
            bankSystemParametersTemp.Add(param);

            bool isValid = BankSystemParameterHelper.ApplyBankSystemParameters(bankFormat, bankSystemParametersTemp);
            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = param.ErrorText;
            return isValid;
        }
        /// <summary>
        /// Whole-grid check used by save: pull every value from the grid, apply the full list, then
        /// push every error text back.
        /// </summary>
        private bool ValidateParam(DataGridView dataGridView, PrilaDex.BankTransfer.Service.IBankFormat bankFormat, List<PrilaDex.BankTransfer.Service.BankSystemParameter> bankSystemParameters)
        {
            BankSystemParametersFromDataGridView(dataGridView, bankSystemParameters);
            bool isValid = BankSystemParameterHelper.ApplyBankSystemParameters(bankFormat, bankSystemParameters);
            BankSystemParametersErrorTextToDataGridView(dataGridView, bankSystemParameters);
            return isValid;
        }

        /// <summary>
        /// Returns true at the first row whose value differs from its hidden baseline as a string.
        /// Example: baseline "False", box ticked gives "True", so the grid counts as changed. Null
        /// on both sides compares equal.
        /// </summary>
        private bool DataGridViewBankSystemParameterChanged(DataGridView dataGridView)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Cells[(int)BankSystemParameterGridColumns.colValue].Value?.ToString() != row.Cells[(int)BankSystemParameterGridColumns.colValueBackIndex].Value?.ToString())
                {
                    return true;
                }
            }

            return false;
        }

        private void DataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// Committing on dirty makes checkbox and combo edits raise CellValueChanged right away
        /// instead of waiting until the cell is left.
        /// </summary>
        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (sender == dataGridViewStatementInParameters || sender == dataGridViewTransferOutParameters)
            {
                DataGridView dataGridView = (DataGridView)sender;
                dataGridView?.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The grid is scanned only while the flag is false. Once it is true, later edits skip the
        /// scan, and editing a value back to its original does not clear it. ElementChanged is
        /// raised only on the change to dirty.
        /// </summary>
        private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == (int)BankSystemParameterGridColumns.colValue &&
                (sender == dataGridViewStatementInParameters || sender == dataGridViewTransferOutParameters))
            {
                if(!HasUnsavedChanges)
                {
                    DataGridView dataGridView = (DataGridView)sender;
                    HasUnsavedChanges = DataGridViewBankSystemParameterChanged(dataGridView);
                    if (HasUnsavedChanges)
                    {
                        if(ElementChanged != null) ElementChanged();
                    }
                }
            }
        }

        private void DataGridView_ContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Runs only for the value column and only while a system is loaded. The sender picks which
        /// format and parameter list are used.
        /// </summary>
        private void DataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == (int)BankSystemParameterGridColumns.colValue && detailsControl.BankSystem != null)
            {
                if(sender == dataGridViewStatementInParameters)
                {
                    ValidateParam(dataGridViewStatementInParameters, detailsControl.BankSystem.StatementInFormat, detailsControl.BankSystem.StatementInFormatParameters, e);
                }
                else if (sender == dataGridViewTransferOutParameters)
                {
                    ValidateParam(dataGridViewTransferOutParameters, detailsControl.BankSystem.TransferOutFormat, detailsControl.BankSystem.TransferOutFormatParameters, e);
                }

            }

        }

        private void DataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {


        }

        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion Initialization DataGridView for bank system Parameters
    }

    public partial class BankSystemControl
    {
        /// <summary>
        /// Needs both the base permission and the edit-bank-systems right; the lookup result goes
        /// through EVRIVIKUtility.Verify and mayDo carries the grant.
        /// </summary>
        public override bool MayEdit()
        {
            if (!base.MayEdit()) return false;

            bool mayDo;
            EVRIVIKUtility.Verify(
                FBankTransferPermissions.IsPermissionGranted(FBankTransferPermissions.Operations.EditBankSystemsRightGuid, out mayDo));

            return mayDo;
        }

        #region IAskBeforeClosing Membres

        /// <summary>
        /// A new delegate to _CanClose is built on each read.
        /// </summary>
        public ReturnEventHandler CanClose
        {
            get { return new ReturnEventHandler(_CanClose); }
        }

        /// <summary>
        /// With a loaded system and pending changes the user is asked. A cancelled dialog or a
        /// failed save or reject returns false and blocks closing.
        /// </summary>
        private bool _CanClose()
        {
            if ((detailsControl.BankSystem != null) && HasUnsavedChanges)
            {
                if (!PerformUnsavedChanges())
                    return false;
                Focus();
            }
            return true;
        }
        #endregion // IAskBeforeClosing Membres

        #region IListedDetailedControl Membres

        public bool CanEdit
        {
            get { return true; }
        }

        public event PrilaDex.UI.NotifyEventHandler ChangesRejected;

        /// <summary>
        /// Initialize(null) resets details and the flag. Listeners then get ElementSet(null) and
        /// the control is hidden. This path never forces a cancel.
        /// </summary>
        public void ClearElement(out bool forceCancel)
        {
            Initialize(null);
            if (ElementSet != null)
                ElementSet(null);
            Visible = false;
            forceCancel = false;
        }

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public event PrilaDex.UI.NotifyEventHandler ElementChanged;
        
        public event PrilaDex.UI.NotifyEventHandler<IListedDetailedElement> ElementSet;

        public Lorvomex.Common.Defs.IResult PerformSave()
        {
            return _SaveChanges();
        }

        /// <summary>
        /// Yes and Ok save, Cancel aborts, No and any other answer reject. A failed save or reject
        /// is shown and returns false. With no pending changes it returns true without asking.
        /// </summary>
        public bool PerformUnsavedChanges()
        {
            if (HasUnsavedChanges)
                switch (Messenger.AskYesNoCancel(Resources.BankSystemControl_UnsavedChanges))
                {
                    case MessengerResult.Yes:
                    case MessengerResult.Ok:
                        {
                            IResult result = _SaveChanges();
                            if (result.Error)
                            {
                                Messenger.ShowError(result);
                                return false;
                            }
                        }
                        break;
                    case MessengerResult.Cancel:
                        {
                            return false;
                        }
                    case MessengerResult.No:
                    default:
                        {
                            IResult result = _RejectChanges();
                            if (result.Error)
                            {
                                Messenger.ShowError(result);
                                return false;
                            }
                        }
                        break;
                }
            return true;
        }

        /// <summary>
        /// Pending changes are resolved first. If that fails, forceCancel is true and the current
        /// element stays. A null element or one that is not a BankSystemElement clears the control,
        /// and forceCancel ends up false. documentExists is set to true on every path.
        /// </summary>
        public void SetElement(IListedDetailedElement elementToEdit, PrilaDex.UI.NotifyEventHandler<RefreshMode, IListedDetailedElement> refreshHandler, out bool forceCancel, out bool documentExists)
        {
            documentExists = true;
            forceCancel = !PerformUnsavedChanges();
            if (!forceCancel)
            {
                refreshAction = refreshHandler;
                if ((elementToEdit != null) && (elementToEdit is BankSystemElement))
                {
                    Initialize((elementToEdit as BankSystemElement).BankSystem);
                    Visible = true;
                    if (ElementSet != null)
                        ElementSet(elementToEdit);
                }
                else
                    ClearElement(out forceCancel);
            }
        }

        /// <summary>
        /// Rejects changes, shows the result and reports whether it succeeded.
        /// </summary>
        public bool SetElementUnchanged()
        {
            return Messenger.ShowResult(_RejectChanges()).Success;
        }

        #endregion // IListedDetailedControl Membres

        /// <summary>
        /// Does nothing and returns an empty result when there are no unsaved changes. Exceptions
        /// are gathered into the result instead of being thrown.
        /// </summary>
        private IResult _SaveChanges()
        {
            CResult result = new CResult("Zapisywanie systemu bankowego");
            try
            {
                if (HasUnsavedChanges)
                {
                    if (!detailsControl.Validate())
                    {
                        result.Add(new Exception("Nie można zapisać systemu bankowego, gdyż zawiera błędy"));
                        return result;
                    }

                    // Rebuilds any grid whose format changed before validating, so parameters are
                    // checked against the selected format. Passing nulls works because the handler
                    // reads neither argument.
                    tcMain_Selecting(null, null);

                    // Both grids are checked before either failure is reported. A statement-in
                    // error wins and its tab is brought forward.
                    bool isValidStatementInParam = ValidateParam(dataGridViewStatementInParameters, detailsControl.BankSystem.StatementInFormat, detailsControl.BankSystem.StatementInFormatParameters);
                    bool isValidTransferOutParam = ValidateParam(dataGridViewTransferOutParameters, detailsControl.BankSystem.TransferOutFormat, detailsControl.BankSystem.TransferOutFormatParameters);
                    if (!isValidStatementInParam)
                    {
                        result.Add(new Exception("Nie można zapisać systemu bankowego, gdyż parametry dla formatu wyciagów zawierają błędy"));
                        tcMain.SelectedTab = tpStatementInFormatParameters;

                        return result;
                    }

                    if (!isValidTransferOutParam)
                    {
                        result.Add(new Exception("Nie można zapisać systemu bankowego, gdyż parametry dla formatu przelewów zawierają błędy"));
                        tcMain.SelectedTab = tpTransferOutFormatParameters;
                        return result;
                    }


                    // The flag is cleared and the list refreshed only after FBankSystem reports no
                    // error.
                    if (result.Add(FBankSystem.SaveBankSystem(detailsControl.BankSystem)).Error)
                        return result;
                    HasUnsavedChanges = false;

                    if (refreshAction != null)
                        refreshAction(RefreshMode.Change, new BankSystemElement(detailsControl.BankSystem));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Reloads the stored system by Id and puts the held object back into its loaded state.
        /// That covers the name, the parameters at ValueLast and the format ids recorded by
        /// Initialize. Initialize then swaps in the fetched copy and ChangesRejected is raised. If
        /// the fetch returns null, the name becomes "" and Initialize(null) leaves the parameter
        /// ids at null.
        /// </summary>
        private IResult _RejectChanges()
        {
            CResult result = new CResult("BankSystemControl.RejectChanges");
            try
            {
                if (HasUnsavedChanges)
                {
                    IBankSystem bankSystemSaved;
                    if (result.Add(FBankSystem.GetBankSystem(detailsControl.BankSystem.Id, out bankSystemSaved)).Error)
                        return result;
                    if (detailsControl.BankSystem != null)
                        detailsControl.BankSystem.Name = bankSystemSaved?.Name ?? "";

                    BankSystemParametersRestoreLast(detailsControl.BankSystem.TransferOutFormatParameters);
                    BankSystemParametersRestoreLast(detailsControl.BankSystem.StatementInFormatParameters);
                    guidOfTransferOutFormatParameters = null;
                    guidOfStatementInFormatParameters = null;

                    if (guidOfTransferOutFormat != null)
                    {
                        // An existing identifier gets the old Guid written into it; a missing one
                        // is created from it.
                        if (detailsControl.BankSystem.TransferOutFormatId != null)
                            detailsControl.BankSystem.TransferOutFormatId.GuidId = guidOfTransferOutFormat.Value;
                        else
                            detailsControl.BankSystem.TransferOutFormatId = new CIdentifier(guidOfTransferOutFormat.Value);
                    }
                    else
                    {
                        detailsControl.BankSystem.TransferOutFormatId = null;
                    }
                    if (guidOfStatementInFormat != null)
                    {
                        if (detailsControl.BankSystem.StatementInFormatId != null)
                            detailsControl.BankSystem.StatementInFormatId.GuidId= guidOfStatementInFormat.Value;
                        else
                            detailsControl.BankSystem.StatementInFormatId = new CIdentifier(guidOfStatementInFormat.Value);
                    }
                    else
                    {
                        detailsControl.BankSystem.StatementInFormatId = null;
                    }

                    Initialize(bankSystemSaved);
                    if (ChangesRejected != null)
                    {
                        ChangesRejected();
                    }

                }
                // Cleared even when nothing was pending, so the control ends up unchanged after
                // any successful call.
                HasUnsavedChanges = false;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// For each grid, compare the format id it was built for with the current one. On a
        /// mismatch, the current parameter list is reset to defaults, the grid is refilled and the
        /// new id is recorded. Example: loaded with transfer format A, user picks B; on the next
        /// tab switch A differs from B, so the transfer-out grid is rebuilt with default values.
        /// e.Cancel is never set, so the switch always goes ahead.
        /// </summary>
        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {

            CResult result = new CResult("BankSystemControl.tcMain_Selecting");
            if (guidOfTransferOutFormatParameters != (detailsControl.BankSystem.TransferOutFormatId?.GuidId))
            {
                BankSystemParametersRestoreDafault(detailsControl.BankSystem.TransferOutFormatParameters);
                InitializeParametersDataGridView(dataGridViewTransferOutParameters, detailsControl.BankSystem.TransferOutFormatParameters);
                guidOfTransferOutFormatParameters = detailsControl.BankSystem.TransferOutFormatId?.GuidId;
            }
            if (guidOfStatementInFormatParameters != (detailsControl.BankSystem.StatementInFormatId?.GuidId))
            {
                BankSystemParametersRestoreDafault(detailsControl.BankSystem.StatementInFormatParameters);
                InitializeParametersDataGridView(dataGridViewStatementInParameters, detailsControl.BankSystem.StatementInFormatParameters);
                guidOfStatementInFormatParameters = detailsControl.BankSystem.StatementInFormatId?.GuidId;
            }

            editedTab = tcMain.SelectedTab;


        }

        /// <summary>
        /// Raised on every detail change, before the flag is set. The grid handler, by contrast,
        /// raises ElementChanged only on the change to dirty.
        /// </summary>
        private void detailsControl_DataChanged(object sender, EventArgs e)
        {
            if (ElementChanged != null)
                ElementChanged();
            HasUnsavedChanges = true;
        }

    }
}
