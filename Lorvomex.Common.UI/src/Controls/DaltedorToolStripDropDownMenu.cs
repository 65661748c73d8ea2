/*
 * Keeps an obsolete drop-down menu type that adds one public flag to ToolStripDropDownMenu and is
 * hidden from the toolbox, the designer and property browsing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Lorvomex.Common.UI.Controls
{
  #region DaltedorToolStripDropDownMenu

  /// <summary>
  /// Obsolete without the error flag, so existing uses still compile, with a warning pointing to
  /// DaltedorToolStripComboBox or DaltedorToolStripDropDownButton.
  /// </summary>
  [ToolboxBitmap(typeof(ToolStripDropDownMenu)), System.ComponentModel.Browsable(false), ToolboxItem(false)]
  [DesignTimeVisible(false)]
  [Obsolete("Użycie klasy zostało wyłączone. Proszę używać klasy DaltedorToolStripComboBox lub DaltedorToolStripDropDownButton."), Lorvomex.Common.Defs.ObsoleteFrom("15.0.990.0")]
  public class DaltedorToolStripDropDownMenu : ToolStripDropDownMenu 
  {
    #region Fields

    //Marker, czy w trakcie dzialania kontrola bylo wykonana zmiana koloru
    public bool InformAboutColorSchemeChange;

    #endregion
  }

  #endregion

}
