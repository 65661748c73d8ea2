/*
 * Adapts a DevExpress MDI children list bar item to the Daltedor tool strip interfaces by mapping
 * their text, tooltip, visibility and grouping onto BarItem members. The constructor sets the
 * caption, glyph, click handler and name, and creates the SuperToolTip that ToolTipText reads and
 * rewrites.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.Utils;
using System.Windows.Forms;

namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Custom barItems and subclasses
    /// </summary>

    [ToolboxItem(false)]
    public class DaltedorToolStripMdiChildrenListItem : BarMdiChildrenListItem, IDaltedorToolStripItemExt, IDaltedorToolStripItem
    {
        #region Variables
        /// <summary>
        /// Kept in a field because the setter only updates links that exist when it runs.
        /// </summary>
        private bool beginGroup = false;
        #endregion Variables
        #region Constructor
		public DaltedorToolStripMdiChildrenListItem(string text) : this(text, null, null, null)
        { }

        DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;
        public DaltedorToolStripMdiChildrenListItem(string text, Image image, EventHandler onClick, string name)
        {
            this.Caption = text;
            this.Glyph = image;
            // A null onClick attaches no handler.
            if (onClick != null)
            {
                this.ItemClick += new ItemClickEventHandler(onClick);
            }
            this.Name = name;
            this.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;

            // Created here so ToolTipText can use SuperTip.Items without a null check.
            SuperTip = new SuperToolTip();
        }
        #endregion Constructor
        #region Properties
        #region IDaltedorToolStripItem Members
        public DaltedorToolStripItemLocation Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        public int Order { get; set; }

        public bool Hidden
        {
            get
            {
                // Only Never counts as hidden; any other Visibility value reads as false.
                return Visibility.Equals(BarItemVisibility.Never);
            }
            set
            {
                // Setting false always restores Always, even if another visibility value was set
                // before.
                this.Visibility = (value) ? BarItemVisibility.Never : BarItemVisibility.Always;
            }
        }
        #endregion IDaltedorToolStripItem Members

        #region IDaltedorToolStripItemExt Members

        bool IDaltedorToolStripItemExt.BeginGroup
        {
            get { return beginGroup; }
            set 
            {
                beginGroup = value;
                // BeginUpdate and EndUpdate bracket the loop so the link changes apply as one
                // update, and the finally block still calls EndUpdate if a link throws.
                this.BeginUpdate();
                try
                {
                    foreach (BarItemLink link in this.Links)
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

        /// <summary>
        /// Only stored; no link is changed here.
        /// </summary>
        bool IDaltedorToolStripItemExt.EndGroup { get; set; }

        #endregion

        #region IDaltedorToolStripItem Members


        public string ToolTipText
        {
            get
            {
                // With no tooltip items the getter returns an empty string.
                ToolTipItem item = this.SuperTip.Items.Count > 0 ? this.SuperTip.Items[0] : null;
                return item != null ? item.Text : string.Empty;
            }
            set
            {
                // Clearing first keeps a single item, so setting "Save" twice leaves one entry.
                SuperTip.Items.Clear();
                SuperTip.Items.Add(value);
            }
        }

        public string Text
        {
            get
            {
                return this.Caption;
            }
            set
            {
                this.Caption = value;
            }
        }

        string IDaltedorToolStripItem.Name
        {
            get { return base.Name; }
        }

        #endregion
        #endregion Properties

    }
}
