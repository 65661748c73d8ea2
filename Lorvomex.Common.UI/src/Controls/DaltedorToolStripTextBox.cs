/*
 * Wraps a DevExpress bar edit item with a text editor so it can stand in for a ToolStrip text box
 * through IDaltedorToolStripItemExt. Every constructor first runs the default one, which installs
 * a RepositoryItemTextEdit and a SuperTip. The other constructors then copy state from a WinForms
 * ToolStripTextBox or from another bar edit item. Text is read-only and comes from EditValue.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace Lorvomex.Common.UI.Controls
{
    [ToolboxBitmapAttribute(typeof(DevExpress.XtraBars.BarEditItem))] 
    [System.ComponentModel.ToolboxItem(true)]
    public class DaltedorToolStripTextBox : BarEditItem, IDaltedorToolStripItemExt
    {
        public DaltedorToolStripTextBox()
        {
            Edit = new RepositoryItemTextEdit();
            SuperTip = new DevExpress.Utils.SuperToolTip();
        }
        public DaltedorToolStripTextBox(ToolStripItem toolStripItem) : this()
        {
            // Any other ToolStripItem keeps the defaults from the parameterless constructor.
            if (toolStripItem is ToolStripTextBox)
            {
                ToolStripTextBox textBox = toolStripItem as ToolStripTextBox;

				// The tooltip goes into DropDownSuperTip, not into the SuperTip created by the
				// default constructor.
				DropDownSuperTip.Items.Clear();
				DropDownSuperTip.Items.Add(textBox.ToolTipText);

                // The source's Visible also reads false while its owner is not shown, which makes
                // this item hidden.
                Hidden = !textBox.Visible;
                Enabled = textBox.Enabled;
            }
        }
        public DaltedorToolStripTextBox(BarItem barItem) : this()
        {
            if (barItem is BarEditItem)
            {
                // The same repository object is assigned, so both items share one editor
                // definition. A bar item of any other type keeps the new text editor.
                Edit = (barItem as BarEditItem).Edit;
            }
        }
        DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;
        public DaltedorToolStripItemLocation Location
        {
            get { return location; }
            set { location = value; }
        }
        public int Order { get; set; }

        public bool Hidden
        {
            // Only Never counts as hidden, and setting false always gives Always.
            get { return Visibility == BarItemVisibility.Never; }
            set { Visibility = value ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }
        bool beginGroup;
        /// <summary>
        /// Stores the value and applies it to every current link within one update batch. Links
        /// added later do not receive it.
        /// </summary>
        bool IDaltedorToolStripItemExt.BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                this.BeginUpdate();
                try
                {
                    foreach(BarItemLink link in Links)
                    {
                        link.BeginGroup = value;
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }

        bool IDaltedorToolStripItemExt.EndGroup { get; set; }

        /// <summary>
        /// Returns null when EditValue is null, which holds until a value has been entered or set.
        /// </summary>
        public string Text 
        {
            get { return EditValue == null ? null : EditValue.ToString(); }
        }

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
