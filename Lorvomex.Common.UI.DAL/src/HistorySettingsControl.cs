/*
 * A grid control that lists the application's tables that support history and lets the user switch
 * history writing on or off for each table. PrepareDataObject builds one row per eligible table
 * from the total data set. The HistorySettingsSupplier then overlays the stored per-table config
 * on those rows, and saves the edited rows back. The defaults button raises SetDefault only for
 * the length of one WriteData call, and SetDefault matches the supplier parameter named in the
 * class attribute. The remove-history button is disabled while FDataHistory reports a removal in
 * progress, and the HistoricalDataRemoved event enables it again; OnClosing removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.DAL;

[DaltedorADMHelp(HelpKeyWord = "176141")]
[DaltedorDataSupplierParameters(new string[] { "SetDefault" })]
public class HistorySettingsControl : DaltedorMasterGrid
{
	#region Fields

	// A single list instance that every PrepareDataObject call clears and refills, so the grid
	// keeps binding to the same object.
	private HistorySettingsBindingList m_HistorySettingsBindingList = new ();
	protected DaltedorToolStripButton m_ButtonSetDefault;
	protected DaltedorToolStripButton m_ButtonRemoveHistoricalData;
	// Backing field for SetDefault. It is true only while the defaults button's write is running.
	private bool setDefault;
	private System.ComponentModel.IContainer components;
	private DevExpress.XtraGrid.Columns.GridColumn colHistoryWritesEnabled;
	private DevExpress.XtraGrid.Columns.GridColumn colNamespace;
	private DevExpress.XtraGrid.Columns.GridColumn colHistoryWritesFixed;
	private DevExpress.XtraGrid.Columns.GridColumn colPrefixedTableName;
	#endregion

	public HistorySettingsControl(
		) : base()
	{
		InitializeComponent();

		// The standard buttons share the external tool strip with the two custom buttons added
		// below.
		AddDeleteButtonsLocation = DaltedorToolStripItemLocation.External;
		SaveCancelButtonsLocation = DaltedorToolStripItemLocation.External;
		SelectButtonsLocation = DaltedorToolStripItemLocation.External;

		// Zmiana CheckListSelector, aby odpowiadał naszej sytuacji
		m_CheckListSelector = new CheckGridSelectorAnyData(Grid, "HistoryWritesEnabled");

		// Standardowy przycisk ustawień domyślnych
		m_ButtonSetDefault = CreateToolStripButton(
			 "Ustawienia &domyślne",
			 Common.Resources.DaltedorStandardIcons.Settings,
			 DaltedorToolStripItemLocation.External,
			 OnButtonSetDefault);

		m_ButtonRemoveHistoricalData = CreateToolStripButton(
			"Usuń dane &historyczne",
			Common.Resources.DaltedorStandardIcons.Settings,
			DaltedorToolStripItemLocation.External,
			OnRemoveHistoricalData);
		// This handler is removed in OnClosing. Without that, it would keep firing on a closed
		// control.
		FDataHistory.HistoricalDataRemoved += EnableRemoveHistoricalDataButton;

		//Disable Button Jeżeli usunięcie danych historycznych jest w toku
		if (FDataHistory.IsRemovingHistoricalData)
		{
			// A removal started before this control opened may still be running, so the button
			// starts disabled.
			m_ButtonRemoveHistoricalData.Enabled = false; 
		}

		AddToolStripItems(m_ButtonSetDefault, m_ButtonRemoveHistoricalData);

		Label = "Konfiguracja historii danych";
		ControlDataObject = null;
		DataSupplier = new HistorySettingsSupplier();

	} //End of constructor

	public override bool OnClosing(CloseReason closeReason)
	{
		FDataHistory.HistoricalDataRemoved -= EnableRemoveHistoricalDataButton;
		return base.OnClosing(closeReason);
	}

	// Asks for confirmation first. On Yes, it writes with SetDefault raised, which makes the
	// supplier store an empty table config.
	private void OnButtonSetDefault(object sender, EventArgs e)
	{
		CResult result = CResult.New();
		try
		{
			if (InteractionResult.Yes
				== UserInteraction.ShowMessage(
						 this,
						 "Czy chcesz przywrócić ustawienia domyślne?",
						 "Ustawienia domyślne",
						 PossibleInteractions.YesNo,
						 InteractionType.Question))
			{
				SetDefault = true;
				result.Check(WriteData(null));
			}
		}
		catch (Exception exc)
		{
			result.Add(exc);
			HandleResult(result);
		}
		finally
		{
			// Reset in finally, so a declined, failed or thrown write never leaves the flag set
			// for later ordinary saves.
			SetDefault = false;
		}
	}

	private void OnRemoveHistoricalData(object sender, EventArgs e)
	{
		CResult result = CResult.New();
		try
		{
			// After the dialog returns, the button is disabled if a removal is now running, and it
			// stays so until HistoricalDataRemoved fires.
			AskAndCleanHistoricalDataMessageControl.Show(this, false);
			if (FDataHistory.IsRemovingHistoricalData)
			{
				RemoveHistoricalDataButtonEnabled = false;
			}
		}
		catch (Exception exc)
		{
			result.Add(exc);
			HandleResult(result);
		}
		
	}

	// Keeps the enabled state and the tooltip together, so a disabled button always explains that
	// a removal is running.
	private bool RemoveHistoricalDataButtonEnabled
	{
		get => m_ButtonRemoveHistoricalData.Enabled;

		set
		{
			m_ButtonRemoveHistoricalData.Enabled = value;
			if (m_ButtonRemoveHistoricalData.Enabled)
			{
				m_ButtonRemoveHistoricalData.ToolTipText = string.Empty;
			}
			else
			{
				m_ButtonRemoveHistoricalData.ToolTipText =
					"Trwa operacja usuwania danych historycznych";
		}
	}
	}
	private void EnableRemoveHistoricalDataButton()
	{
		// The event can be raised off the UI thread, so the call is re-entered through Invoke
		// before the button is touched.
		if (this.InvokeRequired)
		{
			this.Invoke(new Action(() => { EnableRemoveHistoricalDataButton(); }));
			return;
		}
		RemoveHistoricalDataButtonEnabled = true;
	} 

	/// <summary>
	/// Dodaje możliwosć zawarcia właściwości w argumentach write data
	/// </summary>
	public bool SetDefault
	{
		get => setDefault; set => setDefault = value;
	}

	// Loads the total data set and moves table attributes into extended properties, which
	// GetDALExtendedPropAttribute then reads. It keeps only tables that are owned, DAL-managed,
	// persistent and history-capable, and drops the history tables themselves.
	protected override object PrepareDataObject()
	{
		EVRIVIKUtility.Verify(FDALInstaller.GetTotalDataSet(out DataSet dataSet, false));
		// This must run before the loop, because the per-table attributes are read from the
		// extended properties it fills.
		DALMaker.MoveAttrs2ExtendedProp(dataSet);
		m_HistorySettingsBindingList.Clear();

		// Pobieranie listy tabel aplikacji
		foreach (DataTable dataTable in dataSet.Tables)
		{
			DALExtendedPropAttribute extVal =
				DALMaker.GetDALExtendedPropAttribute(dataTable);

			// Odrzucamy tabele które nie są obsługiwane technologicznie przez historię.
			// Tabele niewyszczególnione w dostawcy danych zostaną potraktowane jak tabele
			// bez historii.
			if (extVal.Owner && extVal.DalManaged && extVal.Persistent 
				&& extVal.ProvideHistory != HistoryType.None
				&& !extVal.HistoryTable)	// Jeżeli tabela jest tabelą historii to jej nie wyświetlamy
			{
				//Dodajemy element do m_HistorySettingsBindingList
				HistorySettingsRow o = new HistorySettingsRow(dataTable.TableName, extVal);
				// The row constructor sets HistoryWritesEnabled, and that setter marks the row
				// Modified. Resetting it here keeps the supplier's write from treating untouched
				// rows as edits.
				o.DataState = DataState.Unchanged;

				m_HistorySettingsBindingList.Add(o);
			}
		}

		// The same list instance is reused; it is cleared before the tables are listed again.
		return m_HistorySettingsBindingList;
	}

	#region Reorganizacja wyświetlania tabel
	// Blocks editing of the check column when the focused row is missing, is not a
	// HistorySettingsRow, or has fixed history writes.
	private void gridView_ShowingEditor(object sender, CancelEventArgs e)
	{
		if (gridView.FocusedColumn.FieldName == "HistoryWritesEnabled")
		{
			if (!(gridView.GetFocusedRow() is HistorySettingsRow row)
				||  row.HistoryWritesFixed)
			{
				e.Cancel = true;
			}
		}
	} 
	#endregion

	// Uses the same condition as gridView_ShowingEditor, so locked rows explain why their check
	// box cannot be changed.
	private void daltedorGrid_CellToolTipInfoRequired(object sender, CellToolTipInfoEventArgs e)
	{
		if (!(e.View.GetRow(e.RowHandle) is HistorySettingsRow row)
			|| row.HistoryWritesFixed)
		{
			e.Text = "Nie można zmieniać ustawień zapisu historii dla tej tabeli.";
			e.Title = "Zapis historii";
			e.IconType = DevExpress.Utils.ToolTipIconType.Error;
		}
	}
	#region Kod wygenerowany przez Windows Formy

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	// The format condition grays out whole rows where HistoryWritesFixed is true. GroupCount 1
	// groups by the first sort column, Namespace, with groups expanded, and rows are ordered by
	// table name inside each group.
	private void InitializeComponent()
	{
		DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
		colHistoryWritesFixed = new DevExpress.XtraGrid.Columns.GridColumn();
		colHistoryWritesEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
		colNamespace = new DevExpress.XtraGrid.Columns.GridColumn();
		colPrefixedTableName = new DevExpress.XtraGrid.Columns.GridColumn();
		((System.ComponentModel.ISupportInitialize)daltedorGrid).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_BindingSource).BeginInit();
		SuspendLayout();
		// 
		// daltedorGrid
		// 
		daltedorGrid.ShowCustomToolTips = true;
		daltedorGrid.Size = new Size(400, 250);
		daltedorGrid.CellToolTipInfoRequired += daltedorGrid_CellToolTipInfoRequired;
		// 
		// gridView
		// 
		gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colHistoryWritesEnabled, colNamespace, colHistoryWritesFixed, colPrefixedTableName });
		styleFormatCondition1.Appearance.ForeColor = Color.Gray;
		styleFormatCondition1.Appearance.Options.UseForeColor = true;
		styleFormatCondition1.ApplyToRow = true;
		styleFormatCondition1.Column = colHistoryWritesFixed;
		styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
		styleFormatCondition1.Value1 = true;
		gridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] { styleFormatCondition1 });
		gridView.GroupCount = 1;
		gridView.OptionsBehavior.AllowIncrementalSearch = true;
		gridView.OptionsBehavior.AutoExpandAllGroups = true;
		gridView.OptionsBehavior.Editable = false;
		gridView.OptionsCustomization.AllowFilter = false;
		gridView.OptionsCustomization.AllowGroup = false;
		gridView.OptionsMenu.EnableColumnMenu = false;
		gridView.OptionsMenu.EnableFooterMenu = false;
		gridView.OptionsMenu.EnableGroupPanelMenu = false;
		gridView.OptionsNavigation.AutoFocusNewRow = true;
		gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridView.OptionsSelection.MultiSelect = true;
		gridView.OptionsView.EnableAppearanceEvenRow = true;
		gridView.OptionsView.EnableAppearanceOddRow = true;
		gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
		gridView.OptionsView.ShowGroupPanel = false;
		gridView.OptionsView.ShowIndicator = false;
		gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colNamespace, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colPrefixedTableName, DevExpress.Data.ColumnSortOrder.Ascending) });
		gridView.ShowingEditor += gridView_ShowingEditor;
		// 
		// m_BindingSource
		//
		m_BindingSource.DataSource = typeof(HistorySettingsRow);
		// 
		// daltedorNoResultsControl
		//
		daltedorNoResultsControl.Cursor = Cursors.Default;
		// 
		// colHistoryWritesFixed
		// 
		colHistoryWritesFixed.FieldName = "HistoryWritesFixed";
		colHistoryWritesFixed.Name = "colHistoryWritesFixed";
		// 
		// colHistoryWritesEnabled
		// 
		colHistoryWritesEnabled.AppearanceHeader.Options.UseTextOptions = true;
		colHistoryWritesEnabled.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colHistoryWritesEnabled.FieldName = "HistoryWritesEnabled";
		colHistoryWritesEnabled.Name = "colHistoryWritesEnabled";
		colHistoryWritesEnabled.OptionsColumn.AllowMove = false;
		colHistoryWritesEnabled.OptionsColumn.AllowShowHide = false;
		colHistoryWritesEnabled.OptionsColumn.AllowSize = false;
		colHistoryWritesEnabled.OptionsColumn.FixedWidth = true;
		colHistoryWritesEnabled.Visible = true;
		colHistoryWritesEnabled.VisibleIndex = 1;
		colHistoryWritesEnabled.Width = 125;
		// 
		// colNamespace
		// 
		colNamespace.FieldName = "Namespace";
		colNamespace.Name = "colNamespace";
		colNamespace.OptionsColumn.AllowEdit = false;
		colNamespace.OptionsColumn.AllowMove = false;
		colNamespace.OptionsColumn.AllowShowHide = false;
		colNamespace.OptionsColumn.AllowSize = false;
		colNamespace.OptionsColumn.FixedWidth = true;
		colNamespace.OptionsColumn.ReadOnly = true;
		colNamespace.Visible = true;
		colNamespace.VisibleIndex = 0;
		// 
		// colPrefixedTableName
		// 
		colPrefixedTableName.FieldName = "PrefixedTableName";
		colPrefixedTableName.Name = "colPrefixedTableName";
		colPrefixedTableName.OptionsColumn.AllowEdit = false;
		colPrefixedTableName.OptionsColumn.AllowMove = false;
		colPrefixedTableName.OptionsColumn.AllowShowHide = false;
		colPrefixedTableName.OptionsColumn.ReadOnly = true;
		colPrefixedTableName.Visible = true;
		colPrefixedTableName.VisibleIndex = 0;
		// 
		// HistorySettingsControl
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		Name = "HistorySettingsControl";
		Size = new Size(680, 250);
		((System.ComponentModel.ISupportInitialize)daltedorGrid).EndInit();
		((System.ComponentModel.ISupportInitialize)gridView).EndInit();
		((System.ComponentModel.ISupportInitialize)m_BindingSource).EndInit();
		ResumeLayout(false);
	}

	#endregion
}
