/*
 * Wraps a DevExpress static bar item so it can stand in for a tool-strip label. Text, TextAlign,
 * Spring, Visible and Hidden are translated onto the bar item's Caption, Alignment, AutoSize and
 * Visibility. Constructors build a label from scratch, from a tool-strip item (copying only its
 * text), or from another bar item. The BeginGroup flag is stored and pushed to the item's current
 * links, and tooltip text is kept as the first entry of the SuperTip.
 */
using System;
using DevExpress.XtraBars;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace Lorvomex.Common.UI.Controls
{
    [ToolboxBitmapAttribute(typeof(DevExpress.XtraBars.BarStaticItem))] 
    [System.ComponentModel.ToolboxItem(true)]
    public class DaltedorToolStripLabel : BarStaticItem, IDaltedorToolStripItemExt
    {
        public ContentAlignment TextAlign 
        {
            get 
            {
                // Any alignment other than Right, including values set directly on the bar item,
                // reads back as MiddleLeft.
                if (Alignment.Equals(BarItemLinkAlignment.Right))
                    return ContentAlignment.MiddleRight;
                else
                    return ContentAlignment.MiddleLeft;
            }
            // Any right-aligned content alignment maps to right; everything else, including
            // center, maps to left, and reads back as MiddleLeft or MiddleRight.
            set 
            {
                if (value.Equals(ContentAlignment.BottomRight) ||
                    value.Equals(ContentAlignment.MiddleRight) ||
                    value.Equals(ContentAlignment.TopRight))
                {
                    Alignment = BarItemLinkAlignment.Right;
                }
                else
                {
                    Alignment = BarItemLinkAlignment.Left;
                }
            }
        }
        /// <summary>
        /// Spring stretches the label to fill free bar space; off means it sizes to its content.
        /// </summary>
        public bool Spring
        {
            get { return AutoSize.Equals(BarStaticItemSize.Spring); }
            set { AutoSize = value ? BarStaticItemSize.Spring : BarStaticItemSize.Content; }
        }
        /// <summary>
        /// Visible and Hidden are two views of the same Visibility value; only Never counts as
        /// hidden, so any value besides Always or Never reads as visible here and not hidden below.
        /// </summary>
        public bool Visible
        {
            get { return !Visibility.Equals(BarItemVisibility.Never); }
            set { Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
        }
        public string Text
        {
            get { return Caption; }
            set { Caption = value; }
        }

        DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;
        /// <summary>
        /// Creating an empty SuperTip here lets the ToolTipText getter read its Items at once;
        /// NoBorder makes the item draw as plain text.
        /// </summary>
        public DaltedorToolStripLabel() 
        {
            SuperTip = new DevExpress.Utils.SuperToolTip();
            Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }
        /// <summary>
        /// Chains to the parameterless constructor so the tooltip and border are set first; only
        /// the text is copied, while the source's visibility, enabled state and image are not.
        /// </summary>
        public DaltedorToolStripLabel(ToolStripItem toolStripItem) : this()
        {
            Text = toolStripItem.Text;
        }
        /// <summary>
        /// Does not chain to the parameterless constructor; the tooltip and border come from the
        /// source item, and the tooltip object is shared with it rather than created new.
        /// </summary>
        public DaltedorToolStripLabel(BarItem barItem)
        {
            Text = barItem.Caption;
            SuperTip = barItem.SuperTip;
            Border = barItem.Border;
            Visibility = barItem.Visibility;
            Enabled = barItem.Enabled;            
        }
        public DaltedorToolStripItemLocation Location
        {
            get { return location; }
            set { location = value; }
        }
        public int Order { get; set; }

        public bool Hidden
        {
            get { return Visibility.Equals(BarItemVisibility.Never); }
            set { Visibility = value ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }
        bool beginGroup;
        bool IDaltedorToolStripItemExt.BeginGroup
        {
            get { return beginGroup; }
            // The flag is written to every link that exists now inside one update batch; links
            // created later do not pick it up from this setter.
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

        public string ToolTipText
        {
            get
            {
                // Returns the first tooltip entry's text, or an empty string when the tooltip has
                // no entries.
                DevExpress.Utils.ToolTipItem item = SuperTip.Items.Count > 0 ? SuperTip.Items[0] : null;
                return item != null ? item.Text : string.Empty;
            }
            set
            {
                // The tooltip may be null when it was copied from a source bar item that had none,
                // so a new one is created before all content is replaced with the single string
                // given.
                if (SuperTip == null)
                    SuperTip = new DevExpress.Utils.SuperToolTip();
                SuperTip.Items.Clear();
                SuperTip.Items.Add(value);
            }
        }

        ToolStripItem toolStripItem;
        /// <summary>
        /// Never assigned in this class, so this returns null unless set elsewhere.
        /// </summary>
        public ToolStripItem ToolStripItem
        {
            get { return toolStripItem; }
        }

        string IDaltedorToolStripItem.Name
        {
            get
            {
        	return base.Name;
            }
        }

        public override DevExpress.Utils.SuperToolTip SuperTip
        {
            get
            {
                return base.SuperTip;
            }
            set
            {
                base.SuperTip = value;
            }
        }
    }
}
