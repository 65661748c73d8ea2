/*
 * Shows one record at a time as a DevExpress CardView card, bound to the data object through a
 * BindingSource, and maps the base detail control's edit commands onto the view and the binding
 * source. The constructor builds the grid, hooks the cell-change, focus and double-click handlers,
 * then sets the data object. The ControlDataObject setter feeds both the binding source and the
 * base class. The first cell change marks the control as edited and refreshes the tool strip
 * state. ManageToolStripState keeps the copy button and a "Copy to clipboard" menu entry in step
 * with whether the view has rows.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.Resources;


namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Detail grid.
  /// </summary>
  public class DaltedorDetailGrid : DaltedorDetailControl
  {
    #region Designer fields.
    protected DaltedorXtraGrid daltedorXtraGrid;
    protected CardView gridView;
    private IContainer components;
    protected System.Windows.Forms.BindingSource m_BindingSource;
    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public DaltedorDetailGrid()
    {
      // InitializeComponent must run first, because it creates View, Grid and m_BindingSource,
      // which the handler wiring and the ControlDataObject setter below rely on.
      InitializeComponent();
      if (View != null)
      {
        View.CellValueChanging += View_CellValueChanging;
        View.GotFocus += View_GotFocus;
        Grid.MouseDoubleClick += Grid_MouseDoubleClick;
      }
      ControlDataObject = PrepareDataObject();
    }

    private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      // Only a left-button double click counts, and edit mode starts only when the hit lands on a
      // field of a valid card while the edit button is enabled, so clicks on captions or empty
      // space are ignored.
      if (e.Button == MouseButtons.Left && e.Clicks == 2)
      {
        CardHitInfo hit = View.CalcHitInfo(e.Location);
        if (hit.IsValid && hit.InField && m_ButtonEdit.Enabled)
        {
          EnterEditMode();
        }
      }
    }

    /// <summary>
    /// Data object bound to the grid through the binding source.
    /// </summary>
    protected override object ControlDataObject
    {
      // The getter reads back from the binding source, and the setter writes to both it and the
      // base, so the grid and the base class see the same object.
      get { return m_BindingSource.DataSource; }
      set { m_BindingSource.DataSource = value; base.ControlDataObject = value; }
    }

    public override void ManageToolStripState()
    {
      base.ManageToolStripState();
      if (CopyToClipboardAllowed && View != null)
      {
        // The context menu is created on first need, only when copying is allowed.
        if (Grid.ContextMenu == null) Grid.ContextMenu = new ContextMenu();
        bool hasRows = View.RowCount > 0;
        if (m_ButtonCopyToClipboard != null) m_ButtonCopyToClipboard.Enabled = hasRows;
        // The entry is found by its text, so at most one is kept: with RowCount going from 3 to 0
        // it is removed, and going from 0 to 2 it is added again.
        bool menuFound = false;
        foreach (MenuItem i in Grid.ContextMenu.MenuItems)
          if (string.Equals(i.Text, ControlsResources.CopyToClipboard))
          {
            menuFound = true;
            if (!hasRows) Grid.ContextMenu.MenuItems.Remove(i);
            break;
          }
        if (!menuFound && hasRows)
          Grid.ContextMenu.MenuItems.Add(new MenuItem(ControlsResources.CopyToClipboard, OnMenuCopyToClipboard));
      }
    }

    public override string GetClipboardText()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      object currRow = CurrentRow;
      // CurrentRow is a boxed int row handle or null; any other type yields an empty string, which
      // CopyToClipboard does not put on the clipboard.
      if (currRow == null || currRow.GetType() != typeof(int)) return sb.ToString();

      // The card caption becomes a header indented by three tabs, followed by one "Caption: value"
      // line for each visible column.
      sb.AppendLine("\t\t\t" + View.GetCardCaption((int)currRow));
      foreach (GridColumn c in View.Columns)
      {
        if (!c.Visible) continue;
        string caption = c.Caption;
        string val = View.GetRowCellDisplayText((int)currRow, c.FieldName);
        sb.AppendLine(caption + ": " + val);
      }
      return sb.ToString();
    }
    
    /// <summary>
    /// Grid.
    /// </summary>
    public DaltedorXtraGrid Grid
    {
      get { return daltedorXtraGrid; }
    }

    /// <summary>
    /// Card view.
    /// </summary>
    protected CardView View
    {
      get { return gridView; }
    }

    /// <summary>
    /// Wywołane w momencie zmiany parametru Editable.
    /// </summary>
    public override bool Editable
    {
      get
      {
        return base.Editable;
      }
      protected set
      {
        base.Editable = value;
        // base.Editable is always updated, but the view becomes editable only when MayEditLocal
        // allows it, while switching editing off always reaches the view.
        if (value) { string ret; if (!MayEditLocal(out ret)) return; }
        if (View != null) View.OptionsBehavior.Editable = value;
      }
    }

    /// <summary>
    /// Gets selected row, if any.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual object CurrentRow
    {
      get
      {
        if (View.FocusedRowHandle != GridControl.InvalidRowHandle)
          return View.FocusedRowHandle;
        else
          return null;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object CurrentRowData
    {
      get
      {
        object row = null;
        try
        {
          if (CurrentRow != null)
          {
            // DataRow is tried first for table sources, then the plain list object; any exception
            // is swallowed and null is returned.
            row = View.GetDataRow((int)CurrentRow);
            if (row == null)
              row = View.GetRow((int)CurrentRow);
          }
        }
        catch (Exception)
        {
          // Do nothing
        }
        return row;
      }
    }

    /// <summary>
    /// Ends editor without saving changes.
    /// </summary>
    protected override void CancelEditor()
    {
      // The active editor is hidden without posting its value, then the row is reverted, error
      // marks are cleared and the binding source edit is cancelled.
      View.HideEditor();
      View.CancelUpdateCurrentRow();
      View.ClearColumnErrors();
      m_BindingSource.CancelEdit();
    }

    /// <summary>
    /// Ends editor, saving changes.
    /// </summary>
    protected override void EndEditor()
    {
      // The editor is closed first so its value is posted to the row before the row is committed
      // and the binding source edit ends.
      View.CloseEditor();
      View.ClearColumnErrors();
      View.UpdateCurrentRow();
      m_BindingSource.EndEdit();
    }

    /// <summary>
    /// Update displayed data.
    /// </summary>
    protected override void RefreshView()
    {
      Grid.RefreshDataSource();
    }

    /// <summary>
    /// Enters first editable field.
    /// </summary>
    protected override void EnterFirstEditableField()
    {
      if (View != null)
      {
        // An already focused column is kept; otherwise the first column that is not ReadOnly gets
        // focus.
        if (View.FocusedColumn == null)
        {
          foreach (GridColumn c in View.Columns)
          {
            if (!c.OptionsColumn.ReadOnly)
            {
              View.FocusedColumn = c;
              break;
            }
          }
        }
        View.ShowEditor();
      }
    }

    /// <summary>
    /// Wywołane w momencie utraty fokusu przez widok.
    /// </summary>
    private void View_LostFocus(object sender, EventArgs e)
    {
      EndEditor();
    }

    /// <summary>
    /// Wywoływane, gdy jakakolwiek kolumna zmienia wartość.
    /// </summary>
    private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
      // Only the first change after Edited is cleared refreshes the tool strip, not every
      // keystroke.
      if (!Edited)
      {
        Edited = true;
        ManageToolStripState();
      }
    }

    private void View_GotFocus(object sender, EventArgs e)
    {
    }

    private void View_KeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl+C is marked handled and copies the focused card; other keys pass through unchanged.
      e.Handled = e.Control && e.KeyCode == Keys.C;
      if (e.Handled)
        CopyToClipboard();
    }
    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.daltedorXtraGrid = new DaltedorXtraGrid();
      this.m_BindingSource = new BindingSource(this.components);
      this.gridView = new DevExpress.XtraGrid.Views.Card.CardView();
      ((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      this.SuspendLayout();
      // 
      // daltedorXtraGrid
      // 
      this.daltedorXtraGrid.DataSource = this.m_BindingSource;
      this.daltedorXtraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.daltedorXtraGrid.Location = new System.Drawing.Point(0, 0);
      this.daltedorXtraGrid.MainView = this.gridView;
      this.daltedorXtraGrid.Name = "daltedorXtraGrid";
      this.daltedorXtraGrid.ShowCustomToolTips = false;
      this.daltedorXtraGrid.Size = new System.Drawing.Size(299, 258);
      this.daltedorXtraGrid.TabIndex = 0;
      this.daltedorXtraGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {this.gridView});
      // 
      // gridView
      // 
      this.gridView.FocusedCardTopFieldIndex = 0;
      this.gridView.GridControl = this.daltedorXtraGrid;
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.AllowExpandCollapse = false;
      this.gridView.OptionsBehavior.AutoHorzWidth = true;
      this.gridView.OptionsBehavior.AutoPopulateColumns = false;
      this.gridView.OptionsBehavior.UseTabKey = true;
      this.gridView.OptionsView.ShowCardExpandButton = false;
      this.gridView.OptionsView.ShowHorzScrollBar = false;
      this.gridView.OptionsView.ShowLines = false;
      this.gridView.OptionsView.ShowQuickCustomizeButton = false;
      this.View.KeyDown += new System.Windows.Forms.KeyEventHandler(this.View_KeyDown);
      // 
      // DaltedorDetailGrid
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.daltedorXtraGrid);
      this.Name = "DaltedorDetailGrid";
      this.Size = new System.Drawing.Size(299, 258);
      ((System.ComponentModel.ISupportInitialize)(this.daltedorXtraGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_BindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
