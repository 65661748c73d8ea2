/*
 * Edits one dictionary in a single-card grid (name, shortcut, active flag and three element
 * references) and hosts a DictionaryAttributesControl below it. NewData and ReadData first read
 * the element kind id from the parameters and set newDict, then hand over to the base control. The
 * element kind id selects which elements the shared chooser editor lists, and newDict keeps that
 * chooser closed while a new dictionary is being created. For a dictionary with no Id yet, a typed
 * name is copied into the shortcut until the user edits the shortcut. Edit permission combines the
 * base checks, the UI lock, the list's edit block and the attributes control's answer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using Lorvomex.Common.Dictionaries.DataSuppliers;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;


namespace Lorvomex.Common.Dictionaries.UI
{
    [DaltedorDataSupplierParameters( "TomatoMode" )]
    [DaltedorADMHelp( HelpKeyWord = "176172" )]
    public class DictionaryDetailControl : DaltedorDetailGrid
    {
        private TomatoMode m_TomatoMode;
        /// <summary>
        /// Set from the "SelectedItemId" parameter whenever that key is present, and null if the
        /// value is not an IIdentifier; a missing key keeps the previous value. While null, the
        /// element chooser loads nothing.
        /// </summary>
        private IIdentifier elementKindId;
        /// <summary>
        /// True after NewData and false after ReadData; elementEdit_ShowingChooseDialog copies it
        /// into e.Cancel.
        /// </summary>
        private Boolean newDict;
        /// <summary>
        /// Set by the first user edit of the shortcut and not reset anywhere in this class, so from
        /// then on name edits leave the shortcut alone.
        /// </summary>
        private Boolean colShortcutUserModified;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit shortcutTextEdit;
        /// <summary>
        /// Built in SetupGridView rather than by the designer, and shared by the default, suggested
        /// and empty element columns.
        /// </summary>
        private RepositoryItemChooseDialogEditContainer elementEdit;

        private DevExpress.XtraGrid.Columns.GridColumn colDefaultElement;
        private DevExpress.XtraGrid.Columns.GridColumn colSuggestedElement;
        private DevExpress.XtraGrid.Columns.GridColumn colEmptyElement;
        private GridColumn colName;
        private GridColumn colShortcut;
        private GridColumn colActive;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkEdit;
        /// <summary>
        /// Gets the current dictionary in PrepareDataSupplierParametersForChildControls, and
        /// MayEdit asks it whether attribute editing is still possible when local editing is
        /// refused.
        /// </summary>
        private DictionaryAttributesControl attributesControl;
        private DaltedorGroupControl groupControl;

        /// <summary>
        /// Delegates with TomatoMode.NoTomato, so a parameterless instance behaves like an explicit
        /// NoTomato one.
        /// </summary>
        public DictionaryDetailControl()
            : this(TomatoMode.NoTomato)
        {
        }

        public DictionaryDetailControl( TomatoMode tomatoMode )
        {
            // Has to run first, because SetupGridView uses the designer-created columns and text
            // editors.
            InitializeComponent();

            DataSupplier = new DictionaryDetailDataSupplier();
            TomatoMode = tomatoMode;
            Label = "Właściwości słownika";
            IsMainDetailControl = true;
            DeepSearchEnterEditMode = true;
            // Save and cancel sit outside this control, while the embedded attributes control
            // keeps its buttons internal.
            SaveCancelButtonsLocation = DaltedorToolStripItemLocation.External;
            SetupGridView();
            Disposed += DictionaryDetailControl_Disposed;
        }

        void DictionaryDetailControl_Disposed( object sender, EventArgs e )
        {
        }

        public TomatoMode TomatoMode
        {
            get
            {
                return m_TomatoMode;
            }

            set
            {
                m_TomatoMode = value;
            }
        }

        #region internal stuff
        /// <summary>
        /// Yields the dictionary only when the list holds exactly one entry. An empty list, a list
        /// of two, or a data object that is not a DictBindingList gives null.
        /// </summary>
        private CDict Dictionary
        {
            get
            {
                DictBindingList bl = ControlDataObject as DictBindingList;
                if ( ( bl != null ) && ( bl.Count == 1 ) )
                {
                    return bl[ 0 ];
                }
                return null;
            }
        }

        private void SetupGridView()
        {
            // Limits come from the element kinds table columns, so the editors reject text the
            // store cannot hold.
            DataSetStruct.ElementKindsDataTable tbl = new DataSetStruct.ElementKindsDataTable();
            nameTextEdit.MaxLength = tbl.NameColumn.MaxLength;
            shortcutTextEdit.MaxLength = tbl.ShortcutColumn.MaxLength;

            // One chooser editor serves all three element columns, so every column lists elements
            // of the same kind.
            elementEdit = new RepositoryItemChooseDialogEditContainer( "Wybór elementu", new DictionaryElementsMasterControlDrop() );
            // The three handlers load the chooser for the current element kind, show an element's
            // title in place of its id, and block the chooser for a new dictionary.
            elementEdit.ReloadingMasterData += new EventHandler<ReloadMasterControlDataEventArgs>( elementEdit_ReloadingMasterData );
            elementEdit.DisplayingText += new EventHandler<DisplayTextControlDataEventArgs>( elementEdit_DisplayingText );
            elementEdit.ShowingChooseDialog += new EventHandler<CancelEventArgs>( elementEdit_ShowingChooseDialog );
            Add( elementEdit );

            colDefaultElement.ColumnEdit = elementEdit;
            colSuggestedElement.ColumnEdit = elementEdit;
            colEmptyElement.ColumnEdit = elementEdit;


            // Carries the name into the shortcut for a dictionary that is not yet saved.
            View.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler( View_CellValueChanged );
            // CellValueChanging fires only for user edits, so it marks a typed shortcut, while the
            // shortcut set from the name goes through CellValueChanged and leaves the flag
            // unchanged.
            View.CellValueChanging += new CellValueChangedEventHandler( View_CellValueChanging );
        }

        void elementEdit_ShowingChooseDialog( object sender, CancelEventArgs e )
        {
            // While newDict is true the element chooser does not open.
            e.Cancel = newDict;
        }

        private void View_CellValueChanging( object sender, CellValueChangedEventArgs e )
        {
            if ( e.Column == colShortcut )
            {
                colShortcutUserModified = true;
            }
        }

        /// <summary>
        /// Only bl[0] is used, and only while its Id is empty. For example, with a shortcut
        /// MaxLength of 10 and a 12-character name, the shortcut gets the name's first 10
        /// characters.
        /// </summary>
        private void View_CellValueChanged( object sender, CellValueChangedEventArgs e )
        {
            DictBindingList bl = ControlDataObject as DictBindingList;

            if ( ( bl == null ) || ( bl.Count == 0 ) )
            {
                return;
            }

            IDict dict = bl[ 0 ];

            // Only a dictionary without an Id yet gets its shortcut derived from the name.
            if ( ( dict == null ) || !CIdentifier.IsNullOrEmpty( dict.Id ) )
            {
                return;
            }

            if ( e.Column == colName )
            {
                if ( !colShortcutUserModified )
                {
                    string Name = e.Value as string;

                    if ( ( Name != null ) && ( Name.Length > 0 ) )
                    {
                        // Shortcut auto-fill only runs for a dictionary with no Id yet, and stops
                        // once the user has typed in the shortcut column.
                        if ( Name.Length > shortcutTextEdit.MaxLength )
                            Name = Name.Substring ( 0, shortcutTextEdit.MaxLength );
                        // This raises CellValueChanged again, this time for colShortcut, and that
                        // call falls through the colName test without doing anything.
                        View.SetRowCellValue ( e.RowHandle, colShortcut, Name );
                    }
                }
            }
        }

        private void elementEdit_DisplayingText( object sender, DisplayTextControlDataEventArgs e )
        {
            // Cleared first so that an empty id, a failed lookup or a null element shows blank
            // text.
            e.DisplayingText = string.Empty;
            IElement element;
            // The id check comes before the lookup, so FElements is never asked for an empty id. A
            // lookup that fails leaves the text blank.
            if ( !CIdentifier.IsNullOrEmpty( e.EditValue as IIdentifier ) && FElements.GetElement( e.EditValue as IIdentifier, out element ).Success )
            {
                if ( element != null )
                {
                    e.DisplayingText = element.Title;
                }
            }
        }

        private void elementEdit_ReloadingMasterData( object sender, ReloadMasterControlDataEventArgs e )
        {
            // Without an element kind the chooser is left unloaded; the event is cancelled in
            // every case.
            if ( elementKindId != null )
            {
                DictionaryElementsMasterControl ctrl = e.Master as DictionaryElementsMasterControl;
                if ( ctrl != null )
                {
                    // The list is reread only on a first read, a different element kind, or when
                    // the master asks for it, so reopening for the same kind reuses the loaded
                    // data.
                    if ( !ReadDataMade || !elementKindId.Equals( ctrl.ElementKindId ) || ctrl.ReadDataNeeded )
                    {
                        ctrl.ElementKindId = elementKindId;
                        ctrl.ReadDataHR();
                    }
                }
                // Set whenever an element kind is known, even when the master is not a
                // DictionaryElementsMasterControl and nothing was reloaded.
                e.Read = true;
            }
            e.Cancel = true;
        }
        #endregion

        #region edit methods
        /// <summary>
        /// Local editing needs exactly one dictionary in the list and no edit block on it; the
        /// block's message is passed back.
        /// </summary>
        public override bool MayEditLocal( out string outMsg )
        {
            // A refusal from the base returns right away, with whatever message the base produced.
            if ( !base.MayEditLocal( out outMsg ) )
            {
                return false;
            }

            DictBindingList bl = ControlDataObject as DictBindingList;
            if ( ( bl == null ) || ( bl.Count != 1 ) )
            {
                return false;
            }
            // When the block is set, its message becomes the refusal reason and the result is
            // false. Otherwise outMsg stays as the base left it.
            if ( bl.EditBlocked )
            {
                outMsg = bl.EditBlockedMsg;
            }
            return !bl.EditBlocked;
        }

        /// <summary>
        /// Checks run in a fixed order: base permission, exactly one dictionary, the UI lock, then
        /// local editing with the attributes control as the fallback. For example, an edit-blocked
        /// but unlocked dictionary is still editable if attributesControl.MayEdit returns true.
        /// </summary>
        public override bool MayEdit( out string outMsg )
        {
            if ( !base.MayEdit( out outMsg ) )
            {
                return false;
            }

            // Covers an empty list or one with several entries; outMsg keeps the base's value.
            if ( Dictionary == null )
            {
                return false;
            }
            // The UI lock is checked before the local check, so a locked dictionary stays
            // read-only even if its attributes could change.
            if ( !Dictionary.EditableInUI )
            {
                outMsg = string.Format( "Modyfikowanie słownika '{0}' z interfejsu użytkownika jest zablokowane.", Dictionary.Name );
                return false;
            }
            // If the dictionary fields cannot be edited locally, editing is still allowed when its
            // attributes may be edited, and the local refusal message is then dropped.
            if ( !MayEditLocal( out outMsg ) )
            {
                string attributesMsg;
                if ( !attributesControl.MayEdit( out attributesMsg ) )
                {
                    // When both checks refuse, outMsg keeps the local refusal message and
                    // attributesMsg is thrown away.
                    return false;
                }
                outMsg = null;
            }
            return true;
        }

        public override void ManageToolStripState()
        {
            base.ManageToolStripState();
        }
        #endregion
        #region DaltedorDetailControl methods

        /// <summary>
        /// Starts empty, so Dictionary stays null and MayEdit refuses until data has been loaded
        /// into the list.
        /// </summary>
        protected override object PrepareDataObject()
        {
            return new DictBindingList();
        }

        /// <summary>
        /// Exceptions are caught and added to the returned result, so callers have to inspect it
        /// rather than rely on an exception being thrown.
        /// </summary>
        public override IResult PrepareDataSupplierParametersForChildControls( DataSupplierParameters dataParams )
        {
            CResult result = new CResult( "PrepareDataSupplierParametersForChildControls" );
            try
            {
                result.CheckAndVerify( base.PrepareDataSupplierParametersForChildControls( dataParams ) );
                // Child controls get the current dictionary here, so the attribute grid's checks
                // refer to the loaded one or to null.
                attributesControl.Dictionary = Dictionary;
            }
            catch ( Exception e )
            {
                result.Add( e );
            }
            return result;
        }

        /// <summary>
        /// Takes the element kind from "SelectedItemId"; a value that is not an IIdentifier leaves
        /// elementKindId null.
        /// </summary>
        private IResult GatherDataSupplierParameters( DataSupplierParameters dataParams )
        {
            // Exceptions are recorded in the result. NewData and ReadData stop before the base
            // call when this result fails its check.
            CResult result = new CResult( "GatherDataSupplierParameters" );
            try
            {
                Object objId;
                if ( dataParams.TryGetValue( "SelectedItemId", out objId ) )
                {
                    IIdentifier idKind = objId as IIdentifier;
                    elementKindId = idKind;
                }
            }
            catch ( Exception e )
            {
                result.Add( e );
            }

            return result;
        }

        public override IResult NewData( NewDataParameters newDataParams )
        {
            CResult result = new CResult( "NewData" );

            try
            {
                // The element kind is gathered before the base call so that it is already set when
                // the chooser reloads.
                if ( !result.Check( GatherDataSupplierParameters( newDataParams ) ) )
                {
                    return result;
                }
                // Set before base.NewData, so the chooser is already blocked while the new row is
                // being prepared.
                newDict = true;
                result.CheckAndVerify( base.NewData( newDataParams ) );
            }
            catch ( Exception e )
            {
                result.Add( e );
            }

            return result;
        }

        public override IResult ReadData( ReadDataParameters readParams )
        {
            CResult result = new CResult( "ReadData" );

            try
            {
                if ( !result.Check( GatherDataSupplierParameters( readParams ) ) )
                {
                    return result;
                }
                // A read always loads an existing dictionary, so the chooser block is lifted
                // before the base read.
                newDict = false;
                result.CheckAndVerify( base.ReadData( readParams ) );
            }
            catch ( Exception e )
            {
                result.Add( e );
            }

            return result;
        }

        #endregion


        #region Designer generated

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposes the designer container first and then the base control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds one card (MaximumCardColumns and MaximumCardRows are both 1) with the columns
        /// ordered name, shortcut, active, default, suggested and empty element, and makes the view
        /// non-editable at start. Below the 155-pixel-high grid it places a group box at y 185 that
        /// holds the attributes control, filled to its size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( DictionaryDetailControl ) );
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colShortcut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.shortcutTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDefaultElement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuggestedElement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmptyElement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl = new Lorvomex.Common.UI.Controls.DaltedorGroupControl();
            this.attributesControl = new Lorvomex.Common.Dictionaries.UI.DictionaryAttributesControl();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortcutTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.attributesControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // daltedorXtraGrid
            // 
            this.daltedorXtraGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.daltedorXtraGrid.Size = new System.Drawing.Size(489, 155);
            // 
            // gridView
            // 
            this.gridView.CardCaptionFormat = "Słownik: {1}";
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,this.colShortcut,this.colActive,this.colDefaultElement,this.colSuggestedElement,this.colEmptyElement});
            this.gridView.MaximumCardColumns = 1;
            this.gridView.MaximumCardRows = 1;
            this.gridView.OptionsBehavior.AllowExpandCollapse = false;
            this.gridView.OptionsBehavior.AutoHorzWidth = true;
            this.gridView.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsBehavior.FieldAutoHeight = true;
            this.gridView.OptionsBehavior.UseTabKey = true;
            this.gridView.OptionsView.ShowCardExpandButton = false;
            this.gridView.OptionsView.ShowHorzScrollBar = false;
            this.gridView.OptionsView.ShowLines = false;
            this.gridView.OptionsView.ShowQuickCustomizeButton = false;
            this.gridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            // 
            // colName
            // 
            this.colName.Caption = "Nazwa";
            this.colName.ColumnEdit = this.nameTextEdit;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // colShortcut
            // 
            this.colShortcut.Caption = "Skrót";
            this.colShortcut.ColumnEdit = this.shortcutTextEdit;
            this.colShortcut.FieldName = "Shortcut";
            this.colShortcut.Name = "colShortcut";
            this.colShortcut.Visible = true;
            this.colShortcut.VisibleIndex = 1;
            // 
            // shortcutTextEdit
            // 
            this.shortcutTextEdit.Name = "shortcutTextEdit";
            // 
            // colActive
            // 
            this.colActive.Caption = "Aktywny";
            this.colActive.ColumnEdit = this.chkEdit;
            this.colActive.FieldName = "Active";
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowEdit = true;
            this.colActive.OptionsColumn.AllowFocus = false;
            this.colActive.OptionsColumn.ReadOnly = false;
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 2;
            // 
            // chkEdit
            // 
            this.chkEdit.AllowFocused = false;
            this.chkEdit.Caption = "";
            this.chkEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.chkEdit.Name = "chkEdit";
            // 
            // colDefaultElement
            // 
            this.colDefaultElement.Caption = "Domyślny element";
            this.colDefaultElement.FieldName = "DefaultElement";
            this.colDefaultElement.Name = "colDefaultElement";
            this.colDefaultElement.Visible = true;
            this.colDefaultElement.VisibleIndex = 3;
            // 
            // colSuggestedElement
            // 
            this.colSuggestedElement.Caption = "Proponowany element";
            this.colSuggestedElement.FieldName = "SuggestedElement";
            this.colSuggestedElement.Name = "colSuggestedElement";
            this.colSuggestedElement.Visible = true;
            this.colSuggestedElement.VisibleIndex = 4;
            // 
            // colEmptyElement
            // 
            this.colEmptyElement.Caption = "Pusty element";
            this.colEmptyElement.FieldName = "EmptyElement";
            this.colEmptyElement.Name = "colEmptyElement";
            this.colEmptyElement.Visible = true;
            this.colEmptyElement.VisibleIndex = 5;
            // 
            // groupControl
            // 
            this.groupControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.groupControl.AutoSize = true;
            this.groupControl.Controls.Add( this.attributesControl );
            this.groupControl.Location = new System.Drawing.Point(0, 185);
            this.groupControl.Margin = new System.Windows.Forms.Padding(5);
            this.groupControl.Name = "groupControl";
            this.groupControl.Padding = new System.Windows.Forms.Padding(12, 12, 20, 12);
            this.groupControl.Size = new System.Drawing.Size(489, 364);
            this.groupControl.TabIndex = 1;
            this.groupControl.Text = "Atrybuty dodatkowe";
            // 
            // attributesControl
            // 
            this.attributesControl.AddDeleteButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
            this.attributesControl.CloseButtonLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
            this.attributesControl.ColumnsStates = ( (System.Collections.Generic.Dictionary<string,Lorvomex.Common.UI.Controls.DaltedorStoredColumnState>)( resources.GetObject("dictionaryDetailAttrControl.ColumnsStates") ) );
            this.attributesControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.attributesControl.DetailsButtonLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
            this.attributesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributesControl.EditMode = Lorvomex.Common.UI.Controls.EditModeType.Default;
            this.attributesControl.ExplicitEditMode = true;
            this.attributesControl.Icon = null;
            this.attributesControl.ImageIndex = 0;
            this.attributesControl.ImageKey = null;
            this.attributesControl.IsMainDetailControl = false;
            this.attributesControl.IsMasterControl = false;
            this.attributesControl.ItemSelectionDelay = 50;
            this.attributesControl.Label = "Atrybuty słownika";
            this.attributesControl.LoadOnEnter = false;
            this.attributesControl.Location = new System.Drawing.Point(12, 30);
            this.attributesControl.MaximumSize = new System.Drawing.Size(2048, 2048);
            this.attributesControl.MinimumSize = new System.Drawing.Size(200, 200);
            this.attributesControl.Name = "dictionaryDetailAttrControl";
            this.attributesControl.PreferredSize = new System.Drawing.Size(0, 0);
            this.attributesControl.ReadOnLoad = false;
            this.attributesControl.ReadOnly = false;
            this.attributesControl.SaveCancelButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
            this.attributesControl.SelectButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
            this.attributesControl.Size = new System.Drawing.Size(457, 322);
            this.attributesControl.TabIndex = 0;
            this.attributesControl.UseButtonLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.Internal;
            this.attributesControl.Verbose = true;
            this.attributesControl.WorkAsSelectionWindow = Lorvomex.Common.UI.Controls.WorkAsSelectionWindowMode.No;
            // 
            // DictionaryDetailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add( this.groupControl );
            this.MinimumSize = new System.Drawing.Size(200, 400);
            this.Name = "DictionaryDetailControl";
            this.Size = new System.Drawing.Size(489, 549);
            this.Controls.SetChildIndex( this.groupControl, 0 );
            this.Controls.SetChildIndex( this.daltedorXtraGrid, 0 );
            ((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortcutTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.attributesControl.ResumeLayout(false);
            this.attributesControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
