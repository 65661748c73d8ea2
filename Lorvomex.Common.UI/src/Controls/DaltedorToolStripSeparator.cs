/*
 * Extends the WinForms separator with the IDaltedorToolStripItem members. Hidden keeps its own
 * flag and drives base Visible. One constructor copies the hidden state from another ToolStripItem
 * by inverting its Visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lorvomex.Common.Defs;
using System.ComponentModel;

namespace Lorvomex.Common.UI.Controls
{
	[ToolboxBitmapAttribute(typeof(System.Windows.Forms.ToolStripMenuItem))] 
	[System.ComponentModel.ToolboxItem(true)]
	public class DaltedorToolStripSeparator : System.Windows.Forms.ToolStripSeparator, IDaltedorToolStripItem
	{
		[System.Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
		[ObsoleteFrom("15.0.990.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InformAboutColorSchemeChange = false;

        DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;
        public DaltedorToolStripItemLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public int Order { get; set; }

        private bool hidden;
        public bool Hidden
        {
            get { return hidden; }
            set 
            { 
                hidden = value;
                base.Visible = !hidden;
            }
        }

		public DaltedorToolStripSeparator() {}
        public DaltedorToolStripSeparator(bool hidden)
        {
            Hidden = hidden;
        }
		/// <summary>
		/// ToolStripItem.Visible also reads false while the source's owner is not shown, so a
		/// separator copied from such an item starts hidden.
		/// </summary>
		public DaltedorToolStripSeparator(ToolStripItem separator) : this(!separator.Visible) {}

		#region IDaltedorToolStripItem Members

		string IDaltedorToolStripItem.Name
		{
			get 
			{
				return base.Name; 
			}
		}

		#endregion
	}
}
