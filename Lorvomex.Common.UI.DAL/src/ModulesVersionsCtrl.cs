/*
 * Shows a read-only grid of module database versions. On load it either fetches the enabled
 * modules from the database, leaving out those whose code is in the hidden-module list, or takes
 * the list given to the constructor. Each module is wrapped in a CModuleDataBaseVersion and bound
 * through a BindingSource. The CustomDrawCell handler then rewrites only the text shown in each
 * column. The context menu copies through the same grid view copy as the CopyToClipboard override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace Lorvomex.Common.UI.DAL
{
	/// <summary>
	/// Informacje o wersjach i stanach modułów
	/// </summary>
	[DaltedorADMHelp(HelpKeyWord = "176220")]
	public class ModulesVersionsCtrl : DaltedorManagedControl
	{
		/// <summary>
		/// Set once by the constructor and read only in OnLoad, so the choice between the database
		/// query and a given list is fixed for the control's lifetime.
		/// </summary>
		private readonly IEnumerable<IModuleDataBaseVersion> modulesToShow = null;

		/// <summary>
		/// Tworzy instancję kontrolki do wyświetlenia wszystkich modułów
		/// </summary>
		public ModulesVersionsCtrl() : this(null) { }

		/// <summary>
		/// Tworzy instancję kontrolki do wyświetlenia wybranych modułów
		/// </summary>
		public ModulesVersionsCtrl(IEnumerable<IModuleDataBaseVersion> modules)
		{
			InitializeComponent();

			// The context menu and the CopyToClipboardAllowed flag both route to the same grid
			// copy.
			this.ContextMenu = new ContextMenu();
			this.ContextMenu.MenuItems.Add(new MenuItem(ControlsResources.CopyToClipboard, OnMenuCopyToClipboard));

			CopyToClipboardAllowed = true;

			modulesToShow = modules;
		}

		#region CopyToClipboard

		/// <summary>
		/// The copy reads from gridView1, so it covers the grid's rows rather than the title label.
		/// </summary>
		protected override void CopyToClipboard()
		{
			gridView1.CopyToClipboard();
		}

		private void OnMenuCopyToClipboard(object sender, EventArgs e)
		{
			CopyToClipboard();
		}


		#endregion

		/// <summary>
		/// Pobranie/ustawienie tytułu okna
		/// </summary>
		public string Title
		{
			get { return _labelTitle.Text; }
			set { _labelTitle.Text = value; }
		}

		/// <summary>
		/// This exposes the title label itself, so callers can restyle it beyond the text set
		/// through Title.
		/// </summary>
		public DaltedorLabel LabelCtrl
		{
			get {return _labelTitle ;}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The list is built fresh on every load and bound once at the end. If fetching fails,
			// it stays empty, and the grid shows no rows after the error is displayed.
			var modulesInfo = new List<CModuleDataBaseVersion>();

			// A null list, as from the parameterless constructor, means loading every enabled
			// module from the database. A given list is shown as-is, with no hidden-module
			// filtering.
			if (modulesToShow == null)
			{
				IList<IModuleDataBaseVersion2> modules;
				// The returned result is wrapped so that its truth test below decides between
				// filling the list and showing the error to the user.
				var r = new CResult(FModulesVersions.GetEnabledModules(out modules));

				if (r)
				{
					foreach (var m in modules)
					{
						// nie pokazujemy ukrytych modułów - np. modułu, na który nie ma licencji
						try
						{
							// A failure while reading the hidden-module list is swallowed, so the
							// module is shown rather than breaking the whole list.
							if (FResources.HiddenModulesLicencePrefixes.Contains(m.Code))
								continue;
						}
						catch { }

						modulesInfo.Add(new CModuleDataBaseVersion(m));
					}
				}
				else
					UserInteraction.ShowResult(r);
			}
			else
			{
				foreach (var m in modulesToShow)
				{
					modulesInfo.Add(new CModuleDataBaseVersion(m));
				}
			}

			// This replaces the designer's type-only DataSource, which supplies just the column
			// schema, with the real rows.
			cModuleDataBaseVersionBindingSource.DataSource = modulesInfo;
		}

		/// <summary>
		/// Only the displayed text changes, not the bound values. Text copied from the grid may
		/// therefore carry raw values, depending on the grid's copy settings.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// A row handle that does not map to a CModuleDataBaseVersion gives null, and that cell
			// keeps the grid's default text.
			CModuleDataBaseVersion dbversion = gridView1.GetRow(e.RowHandle) as CModuleDataBaseVersion;

			if (dbversion != null)
			{
				if (e.Column == colName)
				{
					// The readable module name is looked up whether or not the module is
					// installed.
					e.DisplayText = FResources.GetModuleNameForAboutWindow(dbversion.Name);
				}
				if (e.Column == colVersion)
				{
					// Version fields of a module that is not installed are not meaningful, so
					// every column except code and additional info shows "Brak".
					if (dbversion.Installed)
					{
						// The numeric version is followed by its readable form in brackets.
						e.DisplayText = EVRIVIKUtility.FormatString("{0} ({1})", dbversion.Version.ToString(), dbversion.ReadableVersion);
					}
					else
					{
						e.DisplayText = "Brak";
					}
				}
				if (e.Column == colSystemVersion)
				{
					if (dbversion.Installed)
					{
						e.DisplayText = EVRIVIKUtility.FormatString("{0} ({1})", dbversion.SystemVersion.ToString(), dbversion.ReadableSystemVersion);
					}
					else
					{
						e.DisplayText = "Brak";
					}
				}

				if (e.Column == colInstallDate)
				{
					if (dbversion.Installed)
					{
						e.DisplayText = dbversion.InstallDate.ToString();
					}
					else
					{
						e.DisplayText = "Brak";
					}
				}

				if (e.Column == colVersionState)
				{
					if (dbversion.Installed)
					{
						// The enum value is shown through its description text rather than its raw
						// name.
						e.DisplayText = EVRIVIKEnumDescription.GetDescription(dbversion.VersionState);
					}
					else
					{
						e.DisplayText = "Brak";
					}
				}
			}
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each column's FieldName must match a property of CModuleDataBaseVersion for binding to
		/// work. The grid is added before the label, so the top-docked label takes its strip first
		/// and the fill-docked grid gets the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.daltedorXtraGrid = new Lorvomex.Common.UI.Controls.DaltedorXtraGrid();
			this.cModuleDataBaseVersionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVersion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSystemVersion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInstallDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVersionState = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVersionInfo = new DevExpress.XtraGrid.Columns.GridColumn();
			this._labelTitle = new Lorvomex.Common.UI.Controls.DaltedorLabel();
			((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cModuleDataBaseVersionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// daltedorXtraGrid
			// 
			this.daltedorXtraGrid.DataSource = this.cModuleDataBaseVersionBindingSource;
			this.daltedorXtraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.daltedorXtraGrid.Location = new System.Drawing.Point(0, 19);
			this.daltedorXtraGrid.MainView = this.gridView1;
			this.daltedorXtraGrid.Name = "daltedorXtraGrid";
			this.daltedorXtraGrid.ShowCustomToolTips = false;
			this.daltedorXtraGrid.Size = new System.Drawing.Size(702, 277);
			this.daltedorXtraGrid.TabIndex = 0;
			this.daltedorXtraGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// cModuleDataBaseVersionBindingSource
			// 
			this.cModuleDataBaseVersionBindingSource.DataSource = typeof(Lorvomex.Common.DAL.CModuleDataBaseVersion);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCode,
            this.colName,
            this.colVersion,
            this.colSystemVersion,
            this.colInstallDate,
            this.colVersionState,
            this.colVersionInfo});
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.GridControl = this.daltedorXtraGrid;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			// 
			// colCode
			// 
			this.colCode.Caption = "Kod";
			this.colCode.FieldName = "Code";
			this.colCode.MinWidth = 40;
			this.colCode.Name = "colCode";
			this.colCode.OptionsColumn.AllowEdit = false;
			this.colCode.Visible = true;
			this.colCode.VisibleIndex = 0;
			this.colCode.Width = 40;
			// 
			// colName
			// 
			this.colName.Caption = "Nazwa";
			this.colName.FieldName = "Name";
			this.colName.MinWidth = 200;
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 200;
			// 
			// colVersion
			// 
			this.colVersion.Caption = "Wersja modułu";
			this.colVersion.FieldName = "Version";
			this.colVersion.MinWidth = 120;
			this.colVersion.Name = "colVersion";
			this.colVersion.Visible = true;
			this.colVersion.VisibleIndex = 2;
			this.colVersion.Width = 120;
			// 
			// colSystemVersion
			// 
			this.colSystemVersion.Caption = "Wersja systemu";
			this.colSystemVersion.FieldName = "SystemVersion";
			this.colSystemVersion.MinWidth = 120;
			this.colSystemVersion.Name = "colSystemVersion";
			this.colSystemVersion.Visible = true;
			this.colSystemVersion.VisibleIndex = 3;
			this.colSystemVersion.Width = 120;
			// 
			// colInstallDate
			// 
			this.colInstallDate.Caption = "Data instalacji / konwersji";
			this.colInstallDate.FieldName = "InstallDate";
			this.colInstallDate.MinWidth = 90;
			this.colInstallDate.Name = "colInstallDate";
			this.colInstallDate.Visible = true;
			this.colInstallDate.VisibleIndex = 4;
			this.colInstallDate.Width = 90;
			// 
			// colVersionState
			// 
			this.colVersionState.AppearanceCell.Options.UseTextOptions = true;
			this.colVersionState.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.colVersionState.Caption = "Stan wersji";
			this.colVersionState.FieldName = "VersionState";
			this.colVersionState.MinWidth = 120;
			this.colVersionState.Name = "colVersionState";
			this.colVersionState.Visible = true;
			this.colVersionState.VisibleIndex = 5;
			this.colVersionState.Width = 120;
			// 
			// colVersionInfo
			// 
			this.colVersionInfo.Caption = "Informacje dodatkowe";
			this.colVersionInfo.FieldName = "VersionInfo";
			this.colVersionInfo.MinWidth = 150;
			this.colVersionInfo.Name = "colVersionInfo";
			this.colVersionInfo.Visible = true;
			this.colVersionInfo.VisibleIndex = 6;
			this.colVersionInfo.Width = 150;
			// 
			// _labelTitle
			// 
			this._labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
			this._labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this._labelTitle.Location = new System.Drawing.Point(0, 5);
			this._labelTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._labelTitle.Name = "_labelTitle";
			this._labelTitle.Size = new System.Drawing.Size(184, 14);
			this._labelTitle.TabIndex = 1;
			this._labelTitle.Text = "Wersje modułów w bazie danych:";
			this._labelTitle.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ModulesVersionsCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.daltedorXtraGrid);
			this.Controls.Add(this._labelTitle);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MinimumSize = new System.Drawing.Size(200, 100);
			this.Name = "ModulesVersionsCtrl";
			this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.Size = new System.Drawing.Size(702, 296);
			((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cModuleDataBaseVersionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Lorvomex.Common.UI.Controls.DaltedorXtraGrid daltedorXtraGrid;

		#region Components

		private IContainer components;

		private DaltedorLabel _labelTitle;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		#endregion

		/// <summary>
		/// This is the grid's only data path. OnLoad swaps its DataSource, and the grid picks up
		/// the change without being rebound itself.
		/// </summary>
		private System.Windows.Forms.BindingSource cModuleDataBaseVersionBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colInstallDate;
		private DevExpress.XtraGrid.Columns.GridColumn colVersionState;
		private DevExpress.XtraGrid.Columns.GridColumn colVersionInfo;
		private DevExpress.XtraGrid.Columns.GridColumn colCode;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colVersion;
		private DevExpress.XtraGrid.Columns.GridColumn colSystemVersion;
	}
}
