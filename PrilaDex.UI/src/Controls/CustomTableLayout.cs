using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Tabela, której zewnętrzną dolną i górną linię obramowania komórek można ukryć (wiersze grup
    /// parametrów leżą jeden pod drugim, więc sąsiednie linie by się dublowały)
    /// </summary>
    public class CustomTableLayout : TableLayoutPanel
    {
        private bool _removeLowBorder;
        private bool _removeTopBorder;

        public CustomTableLayout()
        {
            DoubleBuffered = true;
        }

        /// <summary>Ukrywa dolną linię obramowania tabeli</summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool RemoveLowBorder
        {
            get { return _removeLowBorder; }
            set
            {
                _removeLowBorder = value;
                Invalidate();
            }
        }

        /// <summary>Ukrywa górną linię obramowania tabeli</summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool RemoveTopBorder
        {
            get { return _removeTopBorder; }
            set
            {
                _removeTopBorder = value;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Obramowanie komórek rysuje tabela razem z tłem; zewnętrzne linie zamalowuje się kolorem tła.
            base.OnPaintBackground(e);
            if (CellBorderStyle == TableLayoutPanelCellBorderStyle.None)
                return;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                if (_removeTopBorder)
                    e.Graphics.FillRectangle(brush, 0, 0, Width, 1);
                if (_removeLowBorder)
                    e.Graphics.FillRectangle(brush, 0, Height - 1, Width, 1);
            }
        }
    }
}
