using System.Drawing;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Renderer pasków Daltedor; pasek DaltedorToolStrip z HasFrame == false jest rysowany bez ramki.
    /// </summary>
    public class DaltedorToolStripRenderer : ToolStripProfessionalRenderer
    {
        public DaltedorToolStripRenderer()
        {
        }

        public DaltedorToolStripRenderer(ProfessionalColorTable colorTable)
            : base(colorTable)
        {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            DaltedorToolStrip toolStrip = e.ToolStrip as DaltedorToolStrip;
            if (toolStrip != null && !toolStrip.HasFrame)
                return;
            base.OnRenderToolStripBorder(e);
        }
    }

    /// <summary>
    /// Kolory pasków Daltedor.
    /// </summary>
    public class DaltedorProfessionalColorTable : ProfessionalColorTable
    {
    }
}
