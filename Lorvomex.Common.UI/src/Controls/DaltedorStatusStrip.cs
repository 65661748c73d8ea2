/*
 * Status strip whose drawing is done by DaltedorToolStripRenderer, which the constructor assigns
 * to every instance. The class is marked obsolete.
 */
using Lorvomex.Common.Defs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Controls
{
    [Browsable(true)]
    [ToolboxItem(true)]
    [Obsolete("Użycie klasy zostało wyłączone. Klasa paska stanu okna głównego nie zostanie udostępniona.")]
    [ObsoleteFrom("14.3.103.0")]
    [ToolboxBitmap(typeof(StatusStrip))]
    [DesignTimeVisible(true)]
    public class DaltedorStatusStrip : StatusStrip
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
        [ObsoleteFrom("15.0.990.0")]
        public bool InformAboutColorSchemeChange;

        public DaltedorStatusStrip()
        {
            _ = LicenseManager.UsageMode;
            // The renderer is set at construction, so each instance, including ones created in the
            // designer, paints with it from the start.
            this.Renderer = new DaltedorToolStripRenderer();
        }
    }
}
