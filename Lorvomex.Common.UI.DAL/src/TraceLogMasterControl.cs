/*
 * Shows the operation log in a read-only, multi-select grid with Refresh and Settings buttons. The
 * constructor creates the OperationLogBindingList and lays out the columns. It binds the list
 * through traceLogRecordBindingSource, while PrepareDataObject installs an OperationLogSupplier as
 * DataSupplier. The Refresh button and the settings dialog's LogsRefresh event both clear the rows
 * and call ReadDataHR. Errors raised by the dialog, or thrown while opening it, go to
 * HandleResult. EventType cells show the enum's description instead of the raw value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Kontrolka która jako MasterControl, czyli głowna cześć widoków wyświetla listę operacji z logu
    /// i pozwala odczytać dodatkowe informacje (w polu Message).
    /// </summary>
    public class TraceLogMasterControl : DaltedorMasterGrid
    {
        #region Private variables
        #region Controls

        /// <summary>
        /// The supplier created by PrepareDataObject; the same object is assigned to DataSupplier.
        /// </summary>
        protected OperationLogSupplier _OperationLogSupplier;
        private DaltedorToolStripButton m_ButtonRefresh;
        private DaltedorToolStripButton m_ButtonSettings;

        #endregion
        #endregion Private variables

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent gives it typeof(TraceLogRecord) as DataSource; the constructor then
        /// replaces that with the bound list.
        /// </summary>
        private System.Windows.Forms.BindingSource traceLogRecordBindingSource;
        private GridColumn colDateTimeStamp;
        private GridColumn colEventType;
        private GridColumn colEventID;
        private GridColumn colMachineName;
        private GridColumn colUserName;
        private GridColumn colEventSource;
        private GridColumn colMessage;
        private GridColumn colXmlExtraInfo;
        private GridColumn colIcon;
        private GridColumn colDataName;

        #endregion
        #region Constructors

		/// <summary>
		/// Konstruktor
		/// </summary>
        public TraceLogMasterControl()
        {
            // This must come before PrepareDataObject below, which returns this field; if it were
            // created later, the binding source would receive null.
            m_OperationLogBindingList = new OperationLogBindingList();

            InitializeComponent();
            // Runs after InitializeComponent so that the binding source exists. PrepareDataObject
            // also sets DataSupplier as a side effect.
            traceLogRecordBindingSource.DataSource = PrepareDataObject();

            //Zdefiniowanie przycisków w toolStripie
            m_ButtonRefresh = CreateToolStripButton("&Odśwież", DaltedorStandardIcons.Refresh, 
                DaltedorToolStripItemLocation.External, new EventHandler(OnButtonRefresh));
            AddToolStripItems(m_ButtonRefresh);

            m_ButtonSettings = CreateToolStripButton("&Ustawienia", DaltedorStandardIcons.Directory, 
                DaltedorToolStripItemLocation.External, new EventHandler(OnButtonSettings));
            AddToolStripItems(m_ButtonSettings);

            // kolumna Icon jest na czas wywołania SetupColumnsMenu usuwana ze zbioru kolumn
            // robimy sobie referencję do pola Icon które będziemy potem chcieli przywrócić i ustawić jako pierwsze
            GridColumn colIcon = gridView.Columns["Icon"];
            // Jeżeli to pole istnieje to "usuwamy" je
            if (colIcon != null)
            {
                // The local shadows the colIcon field. The removed object is kept so that the same
                // column, with its designer settings, is added back below.
                gridView.Columns.Remove(colIcon);                
            }

            SetupColumnsMenu();

            // jeżeli pole Icon istnieje to:
            if (colIcon != null)
            {
                // przywracamy pole Icon - tworzymy dla niego repozytorium
                RepositoryItemPictureEdit iconPictureEdit = CreateIconPictureEdit();
                
                // dodajemy repozytorium do kontrolki
                daltedorGrid.RepositoryItems.AddRange(new RepositoryItem[] { iconPictureEdit });

                // skojarzenie zdefiniowanego wyżej repozytorium z kolumną Icon
                colIcon.ColumnEdit = iconPictureEdit;

                //ustawienie widoczności kolumny
                colIcon.Visible = true;
                // Index 0 puts the icon before DateTimeStamp, which the designer placed at index
                // 1.
                colIcon.VisibleIndex = 0;

                // przywrócenie tej kolumny na listę kolumn widoku
                gridView.Columns.Add(colIcon);
            }
            

            SetupFilterPopup(true);
            Width = 400;
        

            //Zdarzenia kontrolki
            gridView.SelectionChanged += new SelectionChangedEventHandler(View_SelectionChanged);

            //Właściwości kontrolki
            View.OptionsView.ColumnAutoWidth = true;
            View.FixedLineWidth = 1;
            // umożliwiamy zaznaczenie kilku wierszy ('multiselect')
            View.OptionsSelection.MultiSelect = true;

            // zdarzenie pozwalające wyświetlić opis rodzaju zdarzenia
            gridView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(OnCustomColumnDisplayText);

            //Przyporzadkowanie przycisków do toolstripa
            AddToolStripItems(m_ButtonRefresh);

            //Inicjalizacja etykieta kontrolki
            Label = "Lista operacji";

            // Registers the same list the binding source shows, so ClearRows empties the displayed
            // rows through ControlDataObject.
            ControlDataObject = this.m_OperationLogBindingList;
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Created in the constructor, returned by PrepareDataObject and used as ControlDataObject.
        /// </summary>
        protected OperationLogBindingList m_OperationLogBindingList;

        #region Other
        /// <summary>
        /// Builds a read-only picture editor for the Icon column. Zoom scales the image to the
        /// 20-wide column, and a NullText of one space leaves cells without an icon blank.
        /// </summary>
        private RepositoryItemPictureEdit CreateIconPictureEdit()
        {
            RepositoryItemPictureEdit res = new RepositoryItemPictureEdit();
            res.ErrorImage = null;
            res.InitialImage = null;
            res.Name = "iconRepositoryItemPictureEdit";
            res.NullText = " ";
            res.ReadOnly = true;
            
            res.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;

            return res;
        }
        #endregion //Other
        #region Events
        #region Grid
        /// <summary>
        /// Zdarzenie posłuży nam do wyświetlenia EventType w postaci łańcucha znaków z enuma.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only values defined in EVRIVIKTraceEventType get a description; any other value keeps
            // the grid's default text.
            if (e.Column.FieldName == colEventType.FieldName && Enum.IsDefined(typeof(EVRIVIKTraceEventType), e.Value))
            {
                // The cast follows the IsDefined check, so only defined enum values reach
                // GetDescription.
                e.DisplayText = EVRIVIKEnumDescription.GetDescription((EVRIVIKTraceEventType)e.Value);
            }
        }
        /// <summary>
        /// Zdarzenie wywoływane przy zmianie zaznaczenia wierszy; włącza przyciski.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both buttons are enabled on every selection change, whichever rows are selected;
            // nothing here disables them.
            m_ButtonRefresh.Enabled = true;
            m_ButtonSettings.Enabled = true;
        }
        #endregion

        #region ToolStrip
        /// <summary>
        /// Uses the same clear-and-read path as the settings dialog's LogsRefresh event.
        /// </summary>
        private void OnButtonRefresh(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void OnButtonSettings(object sender, EventArgs e)
        {
            // Collects an exception thrown while creating or showing the dialog, then reports it
            // through ShowFailMessage with no message or title.
            CResult res = CResult.New("ShowTraceLogSettings");
            try
            {
                TraceLogSettings settingsForm = new TraceLogSettings();
                settingsForm.ShowFailMessage += new TraceLogSettings.FailEventHandler(settingsForm_ShowFailMessage);
                settingsForm.LogsRefresh += new Action(settingsForm_LogsChanged);

                // ShowDialog blocks until the form closes, so the handlers are attached for the
                // dialog's whole lifetime. Any refresh or error it raises is handled while it is
                // open.
                settingsForm.ShowDialog();

                // Detaching with new delegate instances works because delegate removal compares
                // target and method, not the delegate instance.
                settingsForm.ShowFailMessage -= new TraceLogSettings.FailEventHandler(settingsForm_ShowFailMessage);
                settingsForm.LogsRefresh -= new Action(settingsForm_LogsChanged);
            }
            catch (Exception ex)
            {
                res.Add(ex);
                ShowFailMessage(res, null, null);
            }
        }

        /// <summary>
        /// Zdarzenie przechodzące o dwie "poziomy" informujące o wystąpieniu nowego błędu.
        /// </summary>
        /// <param name="res"></param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        void settingsForm_ShowFailMessage(CResult res, string message, string title)
        {
            ShowFailMessage(res, message, title);
        }

        /// <summary>
        /// Zdarzenie przechodzące o dwie "poziomy" informujące o wystąpieniu zmiany w logach.
        /// </summary>
        void settingsForm_LogsChanged()
        {
            RefreshData();
        }
        /// <summary>
        /// Metoda dla odbioru propagowanego zdarzenia wystąpienia błędu.
        /// </summary>
        /// <param name="res"></param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        private void ShowFailMessage(CResult res, string message, string title)
        {
            // The three-argument HandleResult is used only when both texts are present. If either
            // one is null, both are dropped and HandleResult(res) is called, as the catch in
            // OnButtonSettings does.
            if (message != null && title != null)
            {
                HandleResult(res, message, title);
            }
            else
            {
                HandleResult(res);
            }

        }

        #endregion
        #endregion event handlers
        #endregion
        #region Protected methods
        private void RefreshData()
        {
            // Rows are cleared before ReadDataHR is called with a new, empty ReadDataParameters.
            ClearRows();
            ReadDataHR(new ReadDataParameters());
        }
        /// <summary>
        /// Metoda służąca do czyszczenia wyniku wywołania OperationLogBindingList z danymi.
        /// </summary>
        private void ClearRows()
        {
            // BeginDataUpdate and EndDataUpdate wrap the clear so the view reloads once rather
            // than on each change; RefreshData then redraws it.
            View.BeginDataUpdate();
            (ControlDataObject as System.ComponentModel.IBindingList).Clear();
            View.EndDataUpdate();
           
            View.RefreshData();
            View.TopRowIndex = -1;
        }

        #endregion
        #region Public methods

        #region Overrides
        /// <summary>
        /// Przygotowuje obiekt(XXXBindingList) i DataSupplier kontrolki 
        /// </summary>
        /// <returns></returns>
        protected override object PrepareDataObject()
        {
            // Each call creates a new OperationLogSupplier and stores it both as DataSupplier and
            // in _OperationLogSupplier. It returns the existing list rather than a new one.
            DataSupplier = _OperationLogSupplier = new OperationLogSupplier();
            return m_OperationLogBindingList; ;
        }


        #region Disposing
        /// <summary>
        /// Techniczna metoda używana przy powoleniu controlki.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit Dispose, not during finalization, and it
            // may be null.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
        #endregion //Overrides

        #endregion //Public methods

        #region Private methods
        /// <summary>
		/// Method required for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        public virtual void InitializeComponent()
        {
            this.traceLogRecordBindingSource = new System.Windows.Forms.BindingSource();
            this.colDateTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEventType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEventID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMachineName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEventSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXmlExtraInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.traceLogRecordBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // daltedorGrid
            // 
            this.daltedorGrid.DataSource = this.traceLogRecordBindingSource;
            this.daltedorGrid.MainView = this.gridView;
            this.daltedorGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIcon,
            this.colDateTimeStamp,
            this.colEventType,
            this.colEventID,
            this.colMachineName,
            this.colUserName,
            this.colEventSource,
            this.colMessage});
            this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // traceLogRecordBindingSource
            // 
            this.traceLogRecordBindingSource.DataSource = typeof(TraceLogRecord);
            // 
            // colIcon
            // 
            this.colIcon.Caption = " ";
            this.colIcon.FieldName = "Icon";
            this.colIcon.MaxWidth = 20;
            this.colIcon.Name = "colIcon";
            this.colIcon.OptionsColumn.AllowEdit = false;
            this.colIcon.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colIcon.OptionsColumn.AllowMove = false;
            this.colIcon.OptionsColumn.AllowShowHide = false;
            this.colIcon.OptionsColumn.AllowSize = false;
            this.colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIcon.OptionsColumn.ReadOnly = true;
            this.colIcon.Visible = true;
            this.colIcon.VisibleIndex = 0;
            this.colIcon.Width = 20;
            // 
            // colDateTimeStamp
            // 
            this.colDateTimeStamp.Caption = "Czas wystąpienia";
            this.colDateTimeStamp.FieldName = "DateTimeStamp";
            this.colDateTimeStamp.Name = "colDateTimeStamp";
            this.colDateTimeStamp.OptionsColumn.AllowEdit = false;
            this.colDateTimeStamp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDateTimeStamp.OptionsColumn.ReadOnly = true;
            this.colDateTimeStamp.Visible = true;
            this.colDateTimeStamp.VisibleIndex = 1;
            this.colDateTimeStamp.Width = 45;
            this.colDateTimeStamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDateTimeStamp.DisplayFormat.FormatString = "G";
            // 
            // colEventType
            // 
            this.colEventType.Caption = "Rodzaj";
            this.colEventType.FieldName = "EventType";
            this.colEventType.Name = "colEventType";
            this.colEventType.OptionsColumn.AllowEdit = false;
            this.colEventType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEventType.OptionsColumn.ReadOnly = true;
            this.colEventType.Visible = true;
            this.colEventType.VisibleIndex = 2;
            this.colEventType.Width = 45;
            this.colEventType.AppearanceCell.Options.UseTextOptions = true;
            this.colEventType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            // 
            // colEventID
            // 
            this.colEventID.Caption = "Identyfikator";
            this.colEventID.FieldName = "EventID";
            this.colEventID.Name = "colEventID";
            this.colEventID.OptionsColumn.AllowEdit = false;
            this.colEventID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEventID.OptionsColumn.ReadOnly = true;
            this.colEventID.Visible = true;
            this.colEventID.VisibleIndex = 3;
            this.colEventID.Width = 45;
            // 
            // colMachineName
            // 
            this.colMachineName.Caption = "Nazwa komputera";
            this.colMachineName.FieldName = "MachineName";
            this.colMachineName.Name = "colMachineName";
            this.colMachineName.OptionsColumn.AllowEdit = false;
            this.colMachineName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colMachineName.OptionsColumn.ReadOnly = true;
            this.colMachineName.Visible = true;
            this.colMachineName.VisibleIndex = 4;
            this.colMachineName.Width = 45;
            // 
            // colUserName
            // 
            this.colUserName.Caption = "Użytkownik";
            this.colUserName.FieldName = "UserName";
            this.colUserName.Name = "colUserName";
            this.colUserName.OptionsColumn.AllowEdit = false;
            this.colUserName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colUserName.OptionsColumn.ReadOnly = true;
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 5;
            this.colUserName.Width = 45;
            // 
            // colEventSource
            // 
            this.colEventSource.Caption = "Źródło";
            this.colEventSource.FieldName = "EventSource";
            this.colEventSource.Name = "colEventSource";
            this.colEventSource.OptionsColumn.AllowEdit = false;
            this.colEventSource.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEventSource.OptionsColumn.ReadOnly = true;
            this.colEventSource.Visible = true;
            this.colEventSource.VisibleIndex = 6;
            this.colEventSource.Width = 53;
            // 
            // colMessage
            // 
            this.colMessage.Caption = "Komunikat";
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.OptionsColumn.AllowEdit = false;
            this.colMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colMessage.OptionsColumn.ReadOnly = true;
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 7;
            this.colMessage.Width = 53;
            // 
            // colXmlExtraInfo
            // 
            this.colXmlExtraInfo.FieldName = "XmlExtraInfo";
            this.colXmlExtraInfo.Name = "colXmlExtraInfo";
            this.colXmlExtraInfo.OptionsColumn.ReadOnly = true;
            this.colXmlExtraInfo.Visible = true;
            this.colXmlExtraInfo.VisibleIndex = 8;
            // 
            // colDataName
            // 
            this.colDataName.FieldName = "DataName";
            this.colDataName.Name = "colDataName";
            this.colDataName.OptionsColumn.ReadOnly = true;
            this.colDataName.Visible = true;
            this.colDataName.VisibleIndex = 9;
            // 
            // TraceLogMasterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TraceLogMasterControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.traceLogRecordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.daltedorGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion //Private methods
        #region Private properties
        #endregion //Private properties
        #region Public properties
        #endregion //Public properties
        #region Protected properties
        #endregion //Protected properties
    }
}
