/*
 * A master grid lists the users to whom rights on one dictionary are delegated, with a read-only
 * login column and an editable level combo. Setting Dict reloads the rows and enters edit mode, or
 * empties them when Dict is null. AddUsers and DeleteSelectedUsers change only the in-memory
 * binding list. They record removed user ids and keep a hasChanges flag: ReadData empties the
 * removed ids and WriteData clears the flag. A level chosen in the combo is written to the
 * selected row and reported to subscribers through a private event that shares handlers with the
 * grid's own SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraGrid.Columns;
using Lorvomex.Common.Dictionaries.DataSuppliers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Dictionaries.UI
{
    /// <summary>
    /// The two names match this control's public Dict and DeletedUserDelegations properties.
    /// </summary>
    [DaltedorDataSupplierParameters(new string[] { "Dict", "DeletedUserDelegations" })]
    public class DelegatePermissionsMasterControl : DaltedorMasterGridVL
    {
        private IDict dict = null;

        // PrepareDataObject returns this list as the control's data object, so base reads and
        // writes go through it.
        private DaltedorBindingList<CDictPermissionsDelegation> bindingList = new DaltedorBindingList<CDictPermissionsDelegation>();

        // Holds the int ids of users removed since the last ReadData; AddUsers takes an id back
        // out when that user is added again.
        private List<Int32> deletedUserDelegations = new List<Int32>();

        private IContainer components;
        #region InitializeComponents
        public DelegatePermissionsMasterControl()
        {
            InitializeComponent();
            SetupGridView();
            DataSupplier = new DelegatePermissionsDataSupplier();

            // Loading is not done on load; the Dict setter calls ReadDataHR whenever a non-null
            // dictionary is assigned.
            ReadOnLoad = false;
        }
        protected override bool AllowProceedWithDataChanges()
        {
            return true;
        }
        public IDict Dict
        {
            get { return dict; }
            set
            {
                dict = value;
                if (dict == null && bindingList != null)
                {
                    bindingList.Clear();
                }
                else
                {
                    ReadDataHR();
                    EnterEditMode();
                }
            }
        }
        private bool hasChanges = false;
        public bool HasChanges
        {
            get
            {
                return hasChanges;
            }
        }
        private RepositoryItemComboBox levelsCombo;
        private ComboBoxItemCollection coll;
        // SetupGridView is called in constructor - no need to set ResetGridView in ReadData
        private void SetupGridView()
        {
            View.Columns.Clear();
            GridColumn column;
            // user name
            column = new GridColumn();
            column.Caption = "Użytkownik";
            column.FieldName = "LoginName";
            column.OptionsColumn.AllowEdit = false;
            column.Visible = true;
            column.VisibleIndex = 0;
            // Sorting by login makes grid row order differ from bindingList order, which is why
            // other members map row handles through GetDataSourceRowIndex.
            column.SortIndex = 0;
            column.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            View.Columns.Add(column);

            levelsCombo = new RepositoryItemComboBox();
            // With the text editor disabled, a level can only be picked from the two items added
            // below.
            levelsCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            levelsCombo.SelectedValueChanged += new EventHandler(levelsComboSelectionChanged);
            coll = levelsCombo.Items;
            coll.BeginUpdate();
            try
            {
                coll.Add(CDelegateLevelType.all);
                coll.Add(CDelegateLevelType.modify);
            }
            finally
            {
                coll.EndUpdate();
            }
            // level
            column = new GridColumn();
            column.ColumnEdit = levelsCombo;
            column.Caption = "Poziom udostępnienia";
            column.FieldName = "Level";
            column.Visible = true;
            column.VisibleIndex = 1;
            column.Width = 50;
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.AllowFocus = true;

            View.Columns.Add(column);
            View.OptionsSelection.MultiSelect = true;
        }
        public List<Int32> DeletedUserDelegations
        {
            // Hands out a copy, so callers cannot change the list kept here.
            get { return new List<Int32>(deletedUserDelegations.ToArray()); }
        }
        #endregion
        #region DataObjectService override
        protected override object PrepareDataObject()
        {
            return bindingList;
        }
        public override IResult ReadData(ReadDataParameters readParams)
        {
            IResult ret = base.ReadData(readParams);
            // Cleared after the base read, so removals recorded before a reload are dropped along
            // with the old rows.
            deletedUserDelegations.Clear();
            return ret;
        }
        #endregion
        #region SelectionChanged event handling 
        private event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        private void levelsComboSelectionChanged(Object sender, EventArgs args)
        {
            // With no subscriber the chosen level is not copied into the row and hasChanges stays
            // unchanged.
            if (SelectionChanged == null)
                return;

            Int32[] selectedRows = View.GetSelectedRows();
            if (selectedRows != null && selectedRows.Length == 1)
            {
                // The edited value is matched by its display text: only the text of all selects
                // all, and any other value selects modify.
                if (CDelegateLevelType.all.Display == View.EditingValue.ToString())
                    bindingList[View.GetDataSourceRowIndex(selectedRows[0])].Level = CDelegateLevelType.all;
                else
                    bindingList[View.GetDataSourceRowIndex(selectedRows[0])].Level = CDelegateLevelType.modify;

                hasChanges = true;
                // The argument passed is the view row handle, not the data source index.
                SelectionChanged(sender, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, selectedRows[0]));
            }
        }
        public void SubscribeToSelectionChanged(DevExpress.Data.SelectionChangedEventHandler handler)
        {
            // The same handler is attached to both events, so it runs on grid selection changes
            // and on level edits.
            View.SelectionChanged += handler;
            SelectionChanged += handler;
        }
        public void UnsubscribeToSelectionChanged(DevExpress.Data.SelectionChangedEventHandler handler)
        {
            View.SelectionChanged -= handler;
            SelectionChanged -= handler;
        }
        #endregion
        public CDictPermissionsDelegation CurrentDelegation
        {
            get
            {
                Int32[] selectedRows = View.GetSelectedRows();
                // Returns null unless exactly one row with a non-negative handle is selected.
                if (bindingList.Count == 0 || selectedRows == null || selectedRows.Length != 1 || selectedRows[0] < 0)
                    return null;

                selectedRows[0] = View.GetDataSourceRowIndex(selectedRows[0]);
                // Clamps the mapped index to the last item, so a stale index cannot run past the
                // list.
                if (selectedRows[0] > bindingList.Count - 1)
                    selectedRows[0] = bindingList.Count - 1;

                return bindingList[selectedRows[0]];
            }
        }
        public void DeleteSelectedUsers()
        {
            Int32[] selectedRows = View.GetSelectedRows();
            Int32 count = 0;
            if (selectedRows.Length != 0)
            {
                Int32 bCou = bindingList.Count;
                List<Int32> rowIndices = new List<Int32>();
                foreach (Int32 h in selectedRows)
                    rowIndices.Add(View.GetDataSourceRowIndex(h));
                // Ascending order lets each earlier removal be offset by count: for data indices 4
                // and 1, index 1 is removed first, then 4 - 1 = 3, which is the row that was at 4.
                rowIndices.Sort();
                foreach (Int32 i in rowIndices)
                {
                    deletedUserDelegations.Add(bindingList[i - count].User.Id.IntId);
                    bindingList.RemoveAt(i - count);
                    ++count;
                }

                if (View.RowCount > 0)
                    View.SelectRow(0);
                // Set from whether the count changed; with an empty selection this block is
                // skipped and the flag is left unchanged.
                hasChanges = (bCou != bindingList.Count);
            }
        }
        public void AddUsers(IUser[] userIds)
        {
            if (userIds == null || userIds.Length == 0)
                return;

            List<Int32> existingUsers = new List<int>();

            // Ids already listed are collected once, before the loop, and users with these ids are
            // skipped.
            foreach (var i in bindingList)
                existingUsers.Add(i.User.Id.IntId);

            Int32 bCou = bindingList.Count;
            foreach (IUser user in userIds)
            {
                if (!existingUsers.Contains(user.Id.IntId))
                {
                    if (deletedUserDelegations.Contains(user.Id.IntId))
                        deletedUserDelegations.Remove(user.Id.IntId);
                    // A new delegation starts with a copy of the operations of the modify level.
                    var delegation = new CDictPermissionsDelegation(user, dict, new List<Guid>(CDelegateLevelType.modify.Operations), true);
                    bindingList.Add(delegation);
                }
            }

            // The OR keeps any earlier pending change flagged.
            hasChanges = hasChanges || (bCou != bindingList.Count);
        }
        public override IResult WriteData(WriteDataParameters writeParams)
        {
            IResult ret = base.WriteData(writeParams);
            // The flag is cleared after the base write whatever result it returns.
            hasChanges = false;
            return ret;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            //
            // DelegatePermissionsMasterControl
            //
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
        #endregion
    }
}
