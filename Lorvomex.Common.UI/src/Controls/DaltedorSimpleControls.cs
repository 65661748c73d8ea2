using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Pasek narzędzi Daltedor (ToolStrip).
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorToolStrip : ToolStrip
    {
        private bool hasFrame = true;

        public DaltedorToolStrip()
        {
            Renderer = new DaltedorToolStripRenderer();
        }

        /// <summary>
        /// Czy pasek jest rysowany z ramką.
        /// </summary>
        [DefaultValue(true)]
        public bool HasFrame
        {
            get { return hasFrame; }
            set
            {
                hasFrame = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Czy pasek jest powiadamiany o zmianie schematu kolorów.
        /// </summary>
        [DefaultValue(false)]
        public bool InformAboutColorSchemeChange { get; set; }
    }

    /// <summary>
    /// Rozdzielacz Daltedor (Splitter).
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorSplitter : Splitter
    {
        private int markLength;

        /// <summary>
        /// Długość znacznika (uchwytu) rysowanego na środku rozdzielacza; 0 - bez znacznika.
        /// </summary>
        [DefaultValue(0)]
        public int MarkLength
        {
            get { return markLength; }
            set
            {
                markLength = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (markLength <= 0)
                return;
            bool horizontal = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            int length = System.Math.Min(markLength, horizontal ? Width : Height);
            System.Drawing.Point center = new System.Drawing.Point(Width / 2, Height / 2);
            if (horizontal)
                e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, center.X - length / 2, center.Y, center.X + length / 2, center.Y);
            else
                e.Graphics.DrawLine(System.Drawing.SystemPens.ControlDark, center.X, center.Y - length / 2, center.X, center.Y + length / 2);
        }
    }

    /// <summary>
    /// Podpowiedzi Daltedor (kontroler podpowiedzi DevExpress).
    /// </summary>
    public class DaltedorToolTip : ToolTipController
    {
    }

    /// <summary>
    /// Węzeł drzewa Daltedor.
    /// </summary>
    public class DaltedorTreeNode : TreeNode
    {
    }

    /// <summary>
    /// Pole daty Daltedor.
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// Zmiana wartości (jak w edytorach DevExpress).
        /// </summary>
        public event System.EventHandler EditValueChanged;

        protected override void OnValueChanged(System.EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            EditValueChanged?.Invoke(this, eventargs);
        }
    }

    /// <summary>
    /// Ramka grupy Daltedor (GroupControl).
    /// </summary>
    [ToolboxItem(true)]
    public class DaltedorGroupControl : GroupControl
    {
    }
}
