/*
 * Shows one trace record as a single read-only card in a DevExpress layout view. The constructor
 * creates the list, builds the designer layout and points the card's binding source at that list.
 * It then moves the icon and event type fields and hooks a handler that rewrites the event type
 * text. PrepareDataObject returns that same list every time. ReadData forwards to the base read
 * and turns exceptions into entries in its returned result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.UI.DAL
{
  /// <summary>
  /// Single read-only card showing one trace record; every column disallows editing and filtering.
  /// </summary>
  public class TraceLogDetailControl : DaltedorDetailGridLV
  {
    /// <summary>
    /// Konstruktor
    /// </summary>
    public TraceLogDetailControl()
    {
      // Created before InitializeComponent so that PrepareDataObject never returns null when the
      // binding source is assigned.
      m_OperationLogDetailBindingList = new OperationLogBindingList();

      // InitializeComponent creates the columns and layout fields that the constructor moves and
      // resizes below, so those layout steps must follow it.
      InitializeComponent();
      DataSupplier = new OperationLogDetailSupplier();
      Label = "Szczegóły operacji";
      IsMainDetailControl = true;

      // Replaces the type-only DataSource set in InitializeComponent with the live list, so it
      // must run after InitializeComponent.
      this.traceLogRecordBindingSource.DataSource = PrepareDataObject();

      //Kwestie graficzne

      colIcon.LayoutViewField.TextVisible = false;
      // The icon is docked to the right of the timestamp and fixed at 40x40 so it sits beside the
      // first row instead of taking a full-width row at the bottom of the card.
      colIcon.LayoutViewField.Move(new LayoutItemDragController(colIcon.LayoutViewField, colDateTimeStamp.LayoutViewField, InsertLocation.After, LayoutType.Horizontal));
      colIcon.LayoutViewField.MinSize = colIcon.LayoutViewField.MaxSize = new Size(40, 40);
      // Runs after the icon move: the event type is placed above the timestamp, so it becomes the
      // top row and the timestamp with its icon follows.
      colEventType.LayoutViewField.Move(new LayoutItemDragController(colEventType.LayoutViewField, colDateTimeStamp.LayoutViewField, InsertLocation.Before, LayoutType.Vertical));

      // Every cell the view draws goes through OnCustomColumnDisplayText, and cells from other
      // columns leave it unchanged.
      layoutView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(OnCustomColumnDisplayText);
    }

    /// <summary>
    /// This is the one list instance shared by traceLogRecordBindingSource and PrepareDataObject.
    /// It is set only in the constructor, so both always refer to the same object.
    /// </summary>
    OperationLogBindingList m_OperationLogDetailBindingList;

    /// <summary>
    /// Matches the column by FieldName. A defined EVRIVIKTraceEventType value shows the text from
    /// EVRIVIKEnumDescription instead of the enum member's name.
    /// </summary>
    private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
      //Tłumaczenie typu zdarzenia przy użyciu atrybutów EVRIVIKEnumDescription
      if(e.Column.FieldName == colEventType.FieldName && Enum.IsDefined(typeof(EVRIVIKTraceEventType), e.Value))
      { 
        // The cast runs only for values IsDefined accepts; undefined numbers keep the grid's
        // default text instead of throwing.
        e.DisplayText = EVRIVIKEnumDescription.GetDescription((EVRIVIKTraceEventType)e.Value);
      }
    }

    /// <summary>
    /// Utworzenie obiektu danych
    /// </summary>
    /// <returns></returns>
    protected override object PrepareDataObject()
    {
      // Returns the same instance on every call, so anything bound to an earlier result keeps
      // seeing this list.
      return m_OperationLogDetailBindingList;
    }

    public override IResult ReadData(ReadDataParameters readParams)
    {
      // Failures from the base read are collected into the result rather than thrown, so callers
      // must inspect the returned IResult.
      CResult result = CResult.New("ReadData", new object[0]);
      try
      {
        // Check merges the base result into this one. An exception from the base read, or from
        // Check itself, jumps to the catch below.
        result.Check(base.ReadData(readParams));

      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      // Both the success path and the exception path return the same CResult.
      return result;
    }


    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // When disposing is false, the container is not disposed; base.Dispose is still called.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.traceLogRecordBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.colDateTimeStamp = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.layoutViewField_colDateTimeStamp = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colEventType = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.layoutViewField_colEventType = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colEventID = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.layoutViewField_colEventID = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colMachineName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.layoutViewField_colMachineName = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colUserName = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.layoutViewField_colUserName = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colEventSource = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.layoutViewField_colEventSource = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colMessage = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.messageRichTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
      this.layoutViewField_colMessage = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colXmlExtraInfo = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.xmlExtraInfoRichTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
      this.layoutViewField_colXmlExtraInfo = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      this.colIcon = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
      this.iconPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
      this.layoutViewField_colIcon = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
      ((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.traceLogRecordBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTimeStamp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colEventType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colEventID)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colMachineName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colUserName)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colEventSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.messageRichTextEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xmlExtraInfoRichTextEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colXmlExtraInfo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.iconPictureEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // daltedorXtraGrid
      // 
      this.daltedorXtraGrid.DataSource = this.traceLogRecordBindingSource;
      this.daltedorXtraGrid.MinimumSize = new System.Drawing.Size(0, 600);
      // 
      // daltedorXtraGrid.EmbeddedNavigator
      // 
      this.daltedorXtraGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.messageRichTextEdit,
            this.xmlExtraInfoRichTextEdit,
            this.iconPictureEdit});
      this.daltedorXtraGrid.Size = new System.Drawing.Size(312, 600);
      // 
      // layoutView
      // 
      this.layoutView.CardCaptionFormat = "Szczegóły operacji";
      this.layoutView.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colDateTimeStamp,
            this.colEventType,
            this.colEventID,
            this.colMachineName,
            this.colUserName,
            this.colEventSource,
            this.colMessage,
            this.colXmlExtraInfo,
            this.colIcon});
      this.layoutView.OptionsBehavior.AllowExpandCollapse = false;
      this.layoutView.OptionsBehavior.AllowPanCards = false;
      this.layoutView.OptionsBehavior.AllowRuntimeCustomization = false;
      this.layoutView.OptionsBehavior.AutoPopulateColumns = false;
      this.layoutView.OptionsBehavior.Editable = false;
      this.layoutView.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Vertical;
      this.layoutView.OptionsHeaderPanel.EnableCarouselModeButton = false;
      this.layoutView.OptionsHeaderPanel.EnableColumnModeButton = false;
      this.layoutView.OptionsHeaderPanel.EnableCustomizeButton = false;
      this.layoutView.OptionsHeaderPanel.EnableMultiColumnModeButton = false;
      this.layoutView.OptionsHeaderPanel.EnableMultiRowModeButton = false;
      this.layoutView.OptionsHeaderPanel.EnablePanButton = false;
      this.layoutView.OptionsHeaderPanel.EnableRowModeButton = false;
      this.layoutView.OptionsHeaderPanel.EnableSingleModeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowCarouselModeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowColumnModeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowCustomizeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowMultiColumnModeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowMultiRowModeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowPanButton = false;
      this.layoutView.OptionsHeaderPanel.ShowRowModeButton = false;
      this.layoutView.OptionsHeaderPanel.ShowSingleModeButton = false;
      this.layoutView.OptionsSingleRecordMode.CardAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
      this.layoutView.OptionsSingleRecordMode.StretchCardToViewWidth = true;
      this.layoutView.OptionsView.AllowHotTrackFields = false;
      this.layoutView.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
      this.layoutView.OptionsView.ShowCardExpandButton = false;
      this.layoutView.OptionsView.ShowCardFieldBorders = true;
      this.layoutView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.layoutView.OptionsView.ShowHeaderPanel = false;
      this.layoutViewCard.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colDateTimeStamp,
            this.layoutViewField_colEventType,
            this.layoutViewField_colEventID,
            this.layoutViewField_colMachineName,
            this.layoutViewField_colUserName,
            this.layoutViewField_colEventSource,
            this.layoutViewField_colMessage,
            this.layoutViewField_colXmlExtraInfo,
            this.layoutViewField_colIcon});
      this.layoutViewCard.Name = "layoutViewTemplateCard";
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.Size = new System.Drawing.Size(312, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 600);
      this.barDockControlBottom.Size = new System.Drawing.Size(312, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 600);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.Location = new System.Drawing.Point(312, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 600);
      // 
      // traceLogRecordBindingSource
      // 
      this.traceLogRecordBindingSource.DataSource = typeof(Lorvomex.Common.UI.DAL.TraceLogRecord);
      // 
      // colDateTimeStamp
      // 
      this.colDateTimeStamp.FieldName = "DateTimeStamp";
      this.colDateTimeStamp.LayoutViewField = this.layoutViewField_colDateTimeStamp;
      this.colDateTimeStamp.Name = "colDateTimeStamp";
      this.colDateTimeStamp.OptionsColumn.AllowEdit = false;
      this.colDateTimeStamp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colDateTimeStamp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colDateTimeStamp.OptionsColumn.ReadOnly = true;
      this.colDateTimeStamp.OptionsFilter.AllowAutoFilter = false;
      this.colDateTimeStamp.OptionsFilter.AllowFilter = false;
      this.colDateTimeStamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.colDateTimeStamp.DisplayFormat.FormatString = "G";
      // 
      // layoutViewField_colDateTimeStamp
      // 
      this.layoutViewField_colDateTimeStamp.EditorPreferredWidth = 105;
      this.layoutViewField_colDateTimeStamp.Location = new System.Drawing.Point(0, 0);
      this.layoutViewField_colDateTimeStamp.Name = "layoutViewField_colDateTimeStamp";
      this.layoutViewField_colDateTimeStamp.Size = new System.Drawing.Size(203, 20);
      this.layoutViewField_colDateTimeStamp.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colEventType
      // 
      this.colEventType.FieldName = "EventType";
      this.colEventType.LayoutViewField = this.layoutViewField_colEventType;
      this.colEventType.Name = "colEventType";
      this.colEventType.OptionsColumn.AllowEdit = false;
      this.colEventType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colEventType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colEventType.OptionsColumn.ReadOnly = true;
      this.colEventType.OptionsFilter.AllowAutoFilter = false;
      this.colEventType.OptionsFilter.AllowFilter = false;
      this.colEventType.AppearanceCell.Options.UseTextOptions = true;
      this.colEventType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      // 
      // layoutViewField_colEventType
      // 
      this.layoutViewField_colEventType.EditorPreferredWidth = 105;
      this.layoutViewField_colEventType.Location = new System.Drawing.Point(0, 20);
      this.layoutViewField_colEventType.Name = "layoutViewField_colEventType";
      this.layoutViewField_colEventType.Size = new System.Drawing.Size(203, 20);
      this.layoutViewField_colEventType.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colEventID
      // 
      this.colEventID.FieldName = "EventID";
      this.colEventID.LayoutViewField = this.layoutViewField_colEventID;
      this.colEventID.Name = "colEventID";
      this.colEventID.OptionsColumn.AllowEdit = false;
      this.colEventID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colEventID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colEventID.OptionsColumn.ReadOnly = true;
      this.colEventID.OptionsFilter.AllowAutoFilter = false;
      this.colEventID.OptionsFilter.AllowFilter = false;
      // 
      // layoutViewField_colEventID
      // 
      this.layoutViewField_colEventID.EditorPreferredWidth = 105;
      this.layoutViewField_colEventID.Location = new System.Drawing.Point(0, 40);
      this.layoutViewField_colEventID.Name = "layoutViewField_colEventID";
      this.layoutViewField_colEventID.Size = new System.Drawing.Size(203, 20);
      this.layoutViewField_colEventID.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colMachineName
      // 
      this.colMachineName.FieldName = "MachineName";
      this.colMachineName.LayoutViewField = this.layoutViewField_colMachineName;
      this.colMachineName.Name = "colMachineName";
      this.colMachineName.OptionsColumn.AllowEdit = false;
      this.colMachineName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colMachineName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colMachineName.OptionsColumn.ReadOnly = true;
      this.colMachineName.OptionsFilter.AllowAutoFilter = false;
      this.colMachineName.OptionsFilter.AllowFilter = false;
      // 
      // layoutViewField_colMachineName
      // 
      this.layoutViewField_colMachineName.EditorPreferredWidth = 105;
      this.layoutViewField_colMachineName.Location = new System.Drawing.Point(0, 60);
      this.layoutViewField_colMachineName.Name = "layoutViewField_colMachineName";
      this.layoutViewField_colMachineName.Size = new System.Drawing.Size(203, 20);
      this.layoutViewField_colMachineName.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colUserName
      // 
      this.colUserName.FieldName = "UserName";
      this.colUserName.LayoutViewField = this.layoutViewField_colUserName;
      this.colUserName.Name = "colUserName";
      this.colUserName.OptionsColumn.AllowEdit = false;
      this.colUserName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colUserName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colUserName.OptionsColumn.ReadOnly = true;
      this.colUserName.OptionsFilter.AllowAutoFilter = false;
      this.colUserName.OptionsFilter.AllowFilter = false;
      // 
      // layoutViewField_colUserName
      // 
      this.layoutViewField_colUserName.EditorPreferredWidth = 105;
      this.layoutViewField_colUserName.Location = new System.Drawing.Point(0, 80);
      this.layoutViewField_colUserName.Name = "layoutViewField_colUserName";
      this.layoutViewField_colUserName.Size = new System.Drawing.Size(203, 20);
      this.layoutViewField_colUserName.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colEventSource
      // 
      this.colEventSource.FieldName = "EventSource";
      this.colEventSource.LayoutViewField = this.layoutViewField_colEventSource;
      this.colEventSource.Name = "colEventSource";
      this.colEventSource.OptionsColumn.AllowEdit = false;
      this.colEventSource.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colEventSource.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colEventSource.OptionsColumn.ReadOnly = true;
      this.colEventSource.OptionsFilter.AllowAutoFilter = false;
      this.colEventSource.OptionsFilter.AllowFilter = false;
      // 
      // layoutViewField_colEventSource
      // 
      this.layoutViewField_colEventSource.EditorPreferredWidth = 105;
      this.layoutViewField_colEventSource.Location = new System.Drawing.Point(0, 100);
      this.layoutViewField_colEventSource.Name = "layoutViewField_colEventSource";
      this.layoutViewField_colEventSource.Size = new System.Drawing.Size(203, 20);
      this.layoutViewField_colEventSource.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colMessage
      // 
      this.colMessage.ColumnEdit = this.messageRichTextEdit;
      this.colMessage.FieldName = "Message";
      this.colMessage.LayoutViewField = this.layoutViewField_colMessage;
      this.colMessage.Name = "colMessage";
      this.colMessage.OptionsColumn.AllowEdit = false;
      this.colMessage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colMessage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colMessage.OptionsColumn.ReadOnly = true;
      this.colMessage.OptionsFilter.AllowAutoFilter = false;
      this.colMessage.OptionsFilter.AllowFilter = false;
      // 
      // messageRichTextEdit
      // 
      this.messageRichTextEdit.EncodingWebName = "iso-8859-2";
      this.messageRichTextEdit.Name = "messageRichTextEdit";
      this.messageRichTextEdit.ReadOnly = true;
      this.messageRichTextEdit.ShowCaretInReadOnly = false;
      // 
      // layoutViewField_colMessage
      // 
      this.layoutViewField_colMessage.EditorPreferredWidth = 105;
      this.layoutViewField_colMessage.Location = new System.Drawing.Point(0, 120);
      this.layoutViewField_colMessage.Name = "layoutViewField_colMessage";
      this.layoutViewField_colMessage.Size = new System.Drawing.Size(203, 24);
      this.layoutViewField_colMessage.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colXmlExtraInfo
      // 
      this.colXmlExtraInfo.ColumnEdit = this.xmlExtraInfoRichTextEdit;
      this.colXmlExtraInfo.FieldName = "XmlExtraInfo";
      this.colXmlExtraInfo.LayoutViewField = this.layoutViewField_colXmlExtraInfo;
      this.colXmlExtraInfo.Name = "colXmlExtraInfo";
      this.colXmlExtraInfo.OptionsColumn.AllowEdit = false;
      this.colXmlExtraInfo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colXmlExtraInfo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colXmlExtraInfo.OptionsColumn.ReadOnly = true;
      this.colXmlExtraInfo.OptionsFilter.AllowAutoFilter = false;
      this.colXmlExtraInfo.OptionsFilter.AllowFilter = false;
      // 
      // xmlExtraInfoRichTextEdit
      // 
      this.xmlExtraInfoRichTextEdit.EncodingWebName = "iso-8859-2";
      this.xmlExtraInfoRichTextEdit.Name = "xmlExtraInfoRichTextEdit";
      this.xmlExtraInfoRichTextEdit.ReadOnly = true;
      this.xmlExtraInfoRichTextEdit.ShowCaretInReadOnly = false;
      // 
      // layoutViewField_colXmlExtraInfo
      // 
      this.layoutViewField_colXmlExtraInfo.EditorPreferredWidth = 105;
      this.layoutViewField_colXmlExtraInfo.Location = new System.Drawing.Point(0, 144);
      this.layoutViewField_colXmlExtraInfo.Name = "layoutViewField_colXmlExtraInfo";
      this.layoutViewField_colXmlExtraInfo.Size = new System.Drawing.Size(203, 24);
      this.layoutViewField_colXmlExtraInfo.TextSize = new System.Drawing.Size(90, 13);
      // 
      // colIcon
      // 
      this.colIcon.ColumnEdit = this.iconPictureEdit;
      this.colIcon.FieldName = "Icon";
      this.colIcon.LayoutViewField = this.layoutViewField_colIcon;
      this.colIcon.Name = "colIcon";
      this.colIcon.OptionsColumn.AllowEdit = false;
      this.colIcon.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
      this.colIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      this.colIcon.OptionsColumn.ReadOnly = true;
      this.colIcon.OptionsFilter.AllowAutoFilter = false;
      this.colIcon.OptionsFilter.AllowFilter = false;
      // 
      // iconPictureEdit
      // 
      this.iconPictureEdit.Name = "iconPictureEdit";
      this.iconPictureEdit.ReadOnly = true;
      // 
      // layoutViewField_colIcon
      // 
      this.layoutViewField_colIcon.EditorPreferredWidth = 105;
      this.layoutViewField_colIcon.Location = new System.Drawing.Point(0, 168);
      this.layoutViewField_colIcon.Name = "layoutViewField_colIcon";
      this.layoutViewField_colIcon.Size = new System.Drawing.Size(203, 26);
      this.layoutViewField_colIcon.TextSize = new System.Drawing.Size(90, 13);
      // 
      // TraceLogDetailControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "TraceLogDetailControl";
      this.Size = new System.Drawing.Size(312, 350);
      ((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.traceLogRecordBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDateTimeStamp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colEventType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colEventID)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colMachineName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colUserName)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colEventSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.messageRichTextEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xmlExtraInfoRichTextEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colXmlExtraInfo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.iconPictureEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colIcon)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// traceLogRecordBindingSource was constructed with this container, so disposing the container
    /// also disposes that binding source.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The designer gives it the TraceLogRecord type; the constructor replaces that with the live
    /// list, and daltedorXtraGrid binds to it.
    /// </summary>
    private System.Windows.Forms.BindingSource traceLogRecordBindingSource;
    /// <summary>
    /// Each column is linked to the layout field declared after it through LayoutViewField. The
    /// constructor moves the icon and event type fields through those links.
    /// </summary>
    private LayoutViewColumn colDateTimeStamp;
    private LayoutViewField layoutViewField_colDateTimeStamp;
    private LayoutViewColumn colEventType;
    private LayoutViewField layoutViewField_colEventType;
    private LayoutViewColumn colEventID;
    private LayoutViewField layoutViewField_colEventID;
    private LayoutViewColumn colMachineName;
    private LayoutViewField layoutViewField_colMachineName;
    private LayoutViewColumn colUserName;
    private LayoutViewField layoutViewField_colUserName;
    private LayoutViewColumn colEventSource;
    private LayoutViewField layoutViewField_colEventSource;
    private LayoutViewColumn colMessage;
    private LayoutViewField layoutViewField_colMessage;
    private LayoutViewColumn colXmlExtraInfo;
    private LayoutViewField layoutViewField_colXmlExtraInfo;
    private LayoutViewColumn colIcon;
    private LayoutViewField layoutViewField_colIcon;
    /// <summary>
    /// These editors are registered with daltedorXtraGrid and used as ColumnEdit for the message,
    /// extra info and icon columns. All three are read-only.
    /// </summary>
    private RepositoryItemRichTextEdit messageRichTextEdit;
    private RepositoryItemRichTextEdit xmlExtraInfoRichTextEdit;
    private RepositoryItemPictureEdit iconPictureEdit;



    #endregion
  }
}
