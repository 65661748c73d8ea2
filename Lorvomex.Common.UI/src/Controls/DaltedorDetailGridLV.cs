/*
 * Shows a bound data object as cards in a DevExpress layout view, adding editing, focused-row
 * access and clipboard copying to the base detail control. Data flows from ControlDataObject
 * through m_BindingSource into the grid. The edit methods act on the view first and then on the
 * binding source. The first cell change sets Edited and refreshes toolstrip state, which keeps the
 * grid's context menu copy item in step with the copy button.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Lorvomex.Common.UI.Platform;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace Lorvomex.Common.UI.Controls
{
	public class DaltedorDetailGridLV : DaltedorDetailControl
	{
		#region DaltedorUIBase Overrides

		protected override object ControlDataObject
		{
			get { return m_BindingSource.DataSource; }
			// Rebinds the grid through m_BindingSource, then passes the same object on to the base
			// property.
			set
			{
				m_BindingSource.DataSource = value;
				base.ControlDataObject = value;
			}
		}

		#endregion

		public DaltedorDetailGridLV()
		{
			InitializeComponent();

			if (View != null)
			{
				View.CellValueChanging += new CellValueChangedEventHandler(View_CellValueChanging);
				View.GotFocus += View_GotFocus;
				Grid.MouseDoubleClick += Grid_MouseDoubleClick;
			}

			// Must come after InitializeComponent, because the setter writes to m_BindingSource,
			// which is created there.
			ControlDataObject = PrepareDataObject();
		}

		private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				// Edit mode is entered only on a left double click that lands on a card field, and
				// only while the edit button exists and is enabled.
				LayoutViewHitInfo hi = View.CalcHitInfo(e.Location);
				if (hi.IsValid && hi.InField)
				{
					if (m_ButtonEdit != null && m_ButtonEdit.Enabled)
					{
						EnterEditMode();
					}
				}
			}
		}

		public override void ManageToolStripState()
		{
			base.ManageToolStripState();

			// Obsluga menu kontekstowego grida potrzebnego do utworzenia czegos w stylu etykiety etykiet na marginesie.
			if (CopyToClipboardAllowed && View != null)
			{
				if (Grid.ContextMenu == null)
				{
					Grid.ContextMenu = new ContextMenu();
				}

				// Zapewnia, ze w menu jest wylacznie funkcjonalnosc zwiazana z etykietami etykiet.
				// Z drugiej strony uzytkownik nie widzi, ze mozna cos podlaczyc pod prawy przycisk myszy.

				bool hasRows = (View.RowCount > 0) || (View != null);

				if (m_ButtonCopyToClipboard != null)
				{
					m_ButtonCopyToClipboard.Enabled = hasRows;
				}

				// Looks for the copy item by its text and removes it when there are no rows. It is
				// added only when it is missing and rows exist, so at most one copy item is kept.
				bool hasCopyMI = false;
				foreach (MenuItem item in Grid.ContextMenu.MenuItems)
				{
					if (String.Equals(item.Text, ControlsResources.CopyToClipboard))
					{
						hasCopyMI = true;

						if (hasRows)
							break;

						Grid.ContextMenu.MenuItems.Remove(item);
						break;
					}
				}
				
				if (!hasCopyMI && hasRows)
				{
					Grid.ContextMenu.MenuItems.Add(new MenuItem(ControlsResources.CopyToClipboard, OnMenuCopyToClipboard));
				}
			}
		}

		// Linked to copy button in control menu bar
		public override string GetClipboardText()
		{
			// Builds the focused card as text: its caption line, then one "Caption: value" line
			// per visible non-Icon column; for example, a Name column showing Smith gives "Name:
			// Smith". With no focused row the result is empty.
			StringBuilder clipboardText = new StringBuilder();
			object row = this.CurrentRow;

			if (row == null || row.GetType() != typeof(int))
			{
				return clipboardText.ToString();
			}
			clipboardText.AppendLine(View.GetCardCaption((int)row));
			foreach (GridColumn column in View.Columns)
			{
				// Zbieranie informacji o etykietach dotyczy wszystkich widocznych kolumn oprocz Icon. 
				if (column.ColumnType != typeof(Icon) & column.Visible)
				{
					string caption = column.GetCaption();
					string value = View.GetRowCellDisplayText((int)row, column.FieldName);
					clipboardText.AppendLine(caption + ": " + value);
				}
			}
			return clipboardText.ToString();
		}

		#region Dynamic Properties

		public DaltedorXtraGrid Grid
		{
			get { return this.daltedorXtraGrid; }
		}

		protected LayoutView View
		{
			get { return this.layoutView; }
		}

		#endregion
		#region Editing

		public override bool Editable
		{
			get { return (View != null) ? View.OptionsBehavior.Editable : false; }
			protected set { if (View != null) View.OptionsBehavior.Editable = value; }
		}

		#endregion
		#region Row skipping support

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object CurrentRow
		{
			// Returns the focused row handle boxed as an int, or null when no row is focused.
			get { return (View.FocusedRowHandle != DevExpress.Data.CurrencyDataController.InvalidRow) ? View.FocusedRowHandle : (int?)null; }
		}

		/// <summary>
		/// Pobiera dane aktualnie edytowanego/wyświetlanego wiersza.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object CurrentRowData
		{
			get
			{
				object rowData = null;

				try
				{
					if (CurrentRow != null)
					{
						// GetDataRow serves DataTable-backed sources, and other list sources fall
						// back to GetRow; any exception leaves the result null.
						rowData = View.GetDataRow((int)CurrentRow);
						if (rowData == null)
							rowData = View.GetRow((int)CurrentRow);
					}
				}
				catch (Exception)
				{
				}

				return rowData;
			}
		}
		#endregion
		#region Message handling

		/// <summary>
		/// Cofa zmiany dokonane przez użytkownika w edytowanym obiekcie.
		/// </summary>
		protected override void CancelEditor()
		{
			// Discards changes in order: the open editor, the row's pending update, column errors,
			// then the binding source's edit.
			View.HideEditor();
			View.CancelUpdateCurrentRow();
			View.ClearColumnErrors();

			m_BindingSource.CancelEdit();
		}

		/// <summary>
		/// Próbuje potwierdzić zmiany w edytowanym obiekcie poprzez aktywny w danej chwili kontekst.
		/// </summary>
		protected override void EndEditor()
		{
			// Posts the editor value into the row before UpdateCurrentRow, and only then ends the
			// binding source edit, so each layer commits what the layer above it has just
			// received.
			View.CloseEditor();
			View.ClearColumnErrors();
			View.UpdateCurrentRow();

			m_BindingSource.EndEdit();
		}

		protected override void RefreshView()
		{
			Grid.RefreshDataSource();
		}

		#endregion

		protected override void EnterFirstEditableField()
		{
			if (View != null)
			{
				// An existing focused column is kept; otherwise the first visible, writable column
				// in Columns order is focused. ShowEditor runs even when no such column exists.
				if (View.FocusedColumn == null)
				{
					foreach (GridColumn col in View.Columns)
					{
						if (!col.OptionsColumn.ReadOnly && col.Visible)
						{
							View.FocusedColumn = col;
							break;
						}
					}
				}
				View.ShowEditor();
			}
		}

		private void View_KeyDown(object sender, KeyEventArgs e)
		{
			// CTRL+C = copy to clipboard
			e.Handled = e.Control && e.KeyCode == Keys.C;
			if (e.Handled)
				CopyToClipboard();
		}

		private void View_LostFocus(object sender, EventArgs e)
		{
			this.EndEditor();
		}

		private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			// Only the first change sets Edited and refreshes the toolstrip; later changes do
			// nothing while Edited stays true.
			if (!Edited)
			{
				Edited = true;

				ManageToolStripState();
			}
		}

		private void View_GotFocus(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Binds the grid to m_BindingSource and shows it through a layout view with header panel
		/// buttons and runtime customization turned off. AutoPopulateColumns is off, so columns are
		/// not created from the data automatically.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.daltedorXtraGrid = new DaltedorXtraGrid();
			this.m_BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.layoutView = new DevExpress.XtraGrid.Views.Layout.LayoutView();
			this.layoutViewCard = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
			((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).BeginInit();
			this.SuspendLayout();
			// 
			// daltedorXtraGrid
			// 
			this.daltedorXtraGrid.DataSource = this.m_BindingSource;
			this.daltedorXtraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.daltedorXtraGrid.Location = new System.Drawing.Point(0, 0);
			this.daltedorXtraGrid.MainView = this.layoutView;
			this.daltedorXtraGrid.Name = "daltedorXtraGrid";
			this.daltedorXtraGrid.ShowCustomToolTips = false;
			this.daltedorXtraGrid.Size = new System.Drawing.Size(310, 236);
			this.daltedorXtraGrid.TabIndex = 0;
			this.daltedorXtraGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutView});
			// 
			// layoutView
			// 
			this.layoutView.CardCaptionFormat = "Rekord {0}";
			this.layoutView.GridControl = this.daltedorXtraGrid;
			this.layoutView.Name = "layoutView";
			this.layoutView.OptionsBehavior.AllowExpandCollapse = false;
			this.layoutView.OptionsBehavior.AllowPanCards = false;
			this.layoutView.OptionsBehavior.AllowRuntimeCustomization = false;
			this.layoutView.OptionsBehavior.AutoPopulateColumns = false;
			this.layoutView.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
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
			this.layoutView.OptionsView.AllowHotTrackFields = false;
			this.layoutView.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
			this.layoutView.OptionsView.ShowCardExpandButton = false;
			this.layoutView.OptionsView.ShowCardFieldBorders = true;
			this.layoutView.OptionsView.ShowHeaderPanel = false;
			this.layoutView.TemplateCard = this.layoutViewCard;
			// 
			// layoutViewCard
			// 
			this.layoutViewCard.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
			this.layoutViewCard.CustomizationFormText = "layoutViewCard1";
			this.layoutViewCard.Name = "layoutViewCard1";
			this.layoutViewCard.Text = "layoutViewCard1";
			// 
			// DaltedorDetailGridLV
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.daltedorXtraGrid);
			this.Name = "DaltedorDetailGridLV";
			this.Size = new System.Drawing.Size(310, 236);
			this.layoutView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.View_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).EndInit();
			this.ResumeLayout(false);

		}

		protected DaltedorXtraGrid daltedorXtraGrid;

		protected System.Windows.Forms.BindingSource m_BindingSource;

		protected DevExpress.XtraGrid.Views.Layout.LayoutView layoutView;

		protected DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard;

		private System.ComponentModel.IContainer components;
	}
}
