using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.UI.Controls
{
  /// <summary>
  /// Detail control supporting editing operations.
  /// </summary>
  public class DaltedorDetailControl : DaltedorManagedControl, IDaltedorDetailControl
  {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Constructor.
    /// </summary>
    public DaltedorDetailControl()
    {
      InitializeComponent();
      VisibleChanged += _VisibleChanged;
      CopyToClipboardAllowed = true;
    }

    /// <summary>
    /// Tells whether data in the control can be edited. An empty ControlDataObject makes this return False.
    /// </summary>
    public override bool MayEdit(out string outMsg)
    {
      outMsg = null;
      var data = ControlDataObject as System.ComponentModel.IBindingList;
      // An empty binding list or table blocks editing before the base checks run; outMsg stays
      // null in that case.
      if(data != null && data.Count == 0) return false;
      var dataTable = ControlDataObject as System.Data.DataTable;
      if(dataTable != null && dataTable.Rows.Count == 0) return false;
      return base.MayEdit( out outMsg );
    }

    private bool readDataOnlyIfVisible;
    /// <summary>
    /// Gets/Sets whether data should be read only if control is visible. If control is made visible afterwards (using VisibleChanged event) and ReadData has been called earlier, the latest ReadData parameters are used to read data.
    /// </summary>
    protected bool ReadDataOnlyIfVisible
    {
      get { return readDataOnlyIfVisible; }
      set { readDataOnlyIfVisible = value; }
    }

    private void _VisibleChanged(object sender, EventArgs args)
    {
      // Deferred parameters are used once: they are cleared even when ReadData fails or Verify
      // throws.
      if(ReadDataOnlyIfVisible && Visible && lastUnusedReadParams != null)
      {
        try
        {
          EVRIVIKUtility.Verify(ReadData(lastUnusedReadParams));
        }
        finally
        {
          lastUnusedReadParams = null;
        }
      }
    }

    ReadDataParameters lastUnusedReadParams = null;

    /// <summary>
    /// Reads data. If data should be read only when the control is visible and it is hidden, the parameters are stored for later.
    /// </summary>
    public override IResult ReadData(ReadDataParameters readParams)
    {
      var ret = CResult.New(ControlsResources.ReadData);
      if( ReadDataOnlyIfVisible )
      {
        if( Visible == false )
        {
          // While hidden, only the latest parameters are kept and a new result is returned without
          // reading; earlier deferred calls are overwritten.
          lastUnusedReadParams = readParams;
          return ret;
        }
        lastUnusedReadParams = null;
      }
      return base.ReadData( readParams );
    }

    /// <summary>
    /// Kopiowanie do schowka za pomocą menu kontekstowego "Copy to clipboard".
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void OnMenuCopyToClipboard(object sender, EventArgs e)
    {
      CopyToClipboard();
    }

    /// <summary>
    /// Kopiuje aktualny wiersz do schowka.
    /// </summary>
    protected override void CopyToClipboard()
    {
      if(CopyToClipboardAllowed)
      {
        string ret = GetClipboardText();
        // An empty text leaves the clipboard as it was.
        if (!string.IsNullOrEmpty(ret))
          Clipboard.SetText( ret );
      }
    }

    /// <summary>
    /// Pobiera tekst do skopiowania do schowka.
    /// </summary>
    /// <returns>Domyślnie pusty tekst.</returns>
    public virtual string GetClipboardText()
    {
      return "";
    }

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

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
  }
}
