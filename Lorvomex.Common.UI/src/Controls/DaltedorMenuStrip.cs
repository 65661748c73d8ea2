/*
 * Menu strip that differs from MenuStrip only in its constructor, which installs a
 * DaltedorToolStripRenderer and turns on double buffering.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls;

/// <summary>
/// Menu strip rendered by DaltedorToolStripRenderer; marked obsolete, so new code is flagged at compile
/// time.
/// </summary>
[ToolboxItem(true)]
[ToolboxBitmap(typeof(MenuStrip))]
[Obsolete("Użycie klasy zostało wyłączone. Klasa paska menu okna głównego nie zostanie udostępniona.")]
[ObsoleteFrom("14.3.103.0")]
public class DaltedorMenuStrip : MenuStrip
{
    #region Przestarzałe

    #region Zmienne wewnętrzne

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
    [ObsoleteFrom("15.0.990.0")]
    public bool InformAboutColorSchemeChange;

    #endregion

    #endregion

    #region Metody fabryki konstrukcji

    /// <summary>
    /// The renderer is assigned before the first paint, so every item is drawn by it. Double
    /// buffering paints each frame off screen, which reduces flicker while the menu redraws.
    /// </summary>
    public DaltedorMenuStrip()
    {
        Renderer = new DaltedorToolStripRenderer();
        DoubleBuffered = true;
    }

    #endregion
}
