/*
 * Shows a set of option items as rows in a single-column list view and hands the chosen item on to
 * its editor. ReadData lets the base class load the data. It then rebuilds the rows from the
 * loaded list and stores each item in its row's Tag. Selecting a row copies that item into
 * CurrentRow. Activating a row, or entering the view once a row has been chosen, calls
 * SynchronizeClients.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Modules.Options
{
  [DaltedorDataSupplierParametersAttribute(new string[] { "CurrentRow" })]
  public class DaltedorOptionsMaster : DaltedorMasterControl
  {
    private System.ComponentModel.IContainer components;
    private DaltedorListView theView;
    private System.Windows.Forms.ColumnHeader ch;

    public DaltedorOptionsMaster()
    {
      this.InitializeComponent();
      // One DaltedorOptionsEditor is registered as the only detail editor of this master.
      this.Editors = new IDaltedorDetailControl[] { new DaltedorOptionsEditor() };
      this.ImageKey = DaltedorStandardIcons.Options.ToString();

      //Inicjalizacja obrazków
      this.theView.StateImageList = this.theView.SmallImageList = FResources.GetImageList(typeof(DaltedorStandardIcons), 16);
    }

    protected override string GetDataName(object data)
    {
      // The data argument is ignored, so every call returns the interface name IOptionsItem.
      return typeof(IOptionsItem).Name;
    }

    public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
    {
      return base.IsDataChanged(isChangedParams);
    }

    protected override object PrepareDataObject()
    {
      // An empty BindingList is the starting data object, and ReadData later casts
      // ControlDataObject to IList<IOptionsItem>, which this type satisfies.
      return new BindingList<IOptionsItem>();
    }

    public override IResult ReadData(ReadDataParameters readParams)
    {
      //Odczytanie stanowiska ze źródła danych
      IResult result = base.ReadData(readParams);

      // Rows are rebuilt only after a successful read, so a failed read leaves the rows as they
      // were.
      if (result.Success)
      {
        //Wypełnienie listy
        this.ReloadItems(this.ControlDataObject as IList<IOptionsItem>);
      }

      //Koniec metodu - zwrócenie rezultatu
      return result;
    }

    private void ReloadItems(IList<IOptionsItem> list)
    {
      // A null list also covers a ControlDataObject that is not an IList<IOptionsItem>, and in
      // both cases the current rows stay untouched.
      if (list == null)
      {
        return;
      }

      //Rozpoczęcie modyfikacji listy
      this.theView.BeginUpdate();
      // Clearing first makes each reload replace the rows instead of appending to them.
      this.theView.Items.Clear();

      // The finally block makes EndUpdate run even if building a row throws, so the view is not
      // left frozen.
      try
      {
        foreach (IOptionsItem item in list)
        {
          //Stworzenie elementu listy
          ListViewItem lvi = new ListViewItem(item.Title);

          // Every entry uses the same icon, whose key must exist in the image list built from
          // DaltedorStandardIcons.
          lvi.ImageKey = DaltedorStandardIcons.Options.ToString();

          //Dane
          lvi.Tag = item;
          //Wstawienie elementu do listy
          this.theView.Items.Add(lvi);
        }
      }
      finally
      {
        //Zakończenie modyfikacji listy
        this.theView.EndUpdate();
      }
    }

    private void theView_SelectedIndexChanged(object sender, EventArgs e)
    {
      // With MultiSelect off at most one row is selected, and when the selection is cleared
      // CurrentRow keeps its previous value.
      if (this.theView.SelectedItems.Count == 0)
      {
        return;
      }

      //Przepisanie danych do CurrentRow
      this.CurrentRow = this.theView.SelectedItems[0].Tag;
    }

    private void theView_Resize(object sender, EventArgs e)
    {
      // Keeps the single column 20 pixels narrower than the view, so a 354-pixel-wide view gives a
      // 334-pixel column.
      this.ch.Width = this.theView.Width - 20;
    }

    private void theView_ItemActivate(object sender, EventArgs e)
    {
      this.SynchronizeClients();
    }

    private void theView_Enter(object sender, EventArgs e)
    {
      // Entering the view before any row has been chosen skips synchronization.
      if (this.CurrentRow != null)
        this.SynchronizeClients();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.theView = new DaltedorListView();
      this.ch = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // theView
      // 
      this.theView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.theView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
           this.ch});
      this.theView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.theView.FullRowSelect = true;
      this.theView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.theView.HideSelection = false;
      this.theView.Location = new System.Drawing.Point(0, 25);
      this.theView.MultiSelect = false;
      this.theView.Name = "theView";
      this.theView.ShowItemToolTips = true;
      this.theView.Size = new System.Drawing.Size(354, 403);
      this.theView.TabIndex = 0;
      this.theView.UseCompatibleStateImageBehavior = false;
      this.theView.View = System.Windows.Forms.View.Details;
      this.theView.ItemActivate += new System.EventHandler(this.theView_ItemActivate);
      this.theView.Resize += new System.EventHandler(this.theView_Resize);
      this.theView.Enter += new System.EventHandler(this.theView_Enter);
      this.theView.SelectedIndexChanged += new System.EventHandler(this.theView_SelectedIndexChanged);
      // 
      // ch
      // 
      this.ch.Width = 257;

      //Wstawienie głównego widoku do kolekcji kontrolek
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.theView);
      this.Name = "DaltedorOptionsMaster";
      this.Size = new System.Drawing.Size(354, 428);
      this.Controls.SetChildIndex(this.theView, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
