/*
 * Extends the WinForms menu item with the Location, Order and Hidden members of
 * IDaltedorToolStripItem, and adds constructors that take a standard icon enum instead of an
 * Image. Every constructor ends in InternalConstruct, which makes a set shortcut visible and
 * labelled. Sub-menus it creates get the shared 16-pixel standard icon list, so child items built
 * from icon enums resolve their ImageKey against it. UncheckAll only raises an internal event, and
 * the unchecking is left to its subscribers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
	[ToolboxBitmapAttribute(typeof(System.Windows.Forms.ToolStripMenuItem))] 
	[System.ComponentModel.ToolboxItem(true)]
	public class DaltedorToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem, IDaltedorToolStripItem
	{
		[System.Obsolete("Proszę nie używać tego property. Kontrolka jest kolorowana skórką DevExpress.")]
		[ObsoleteFrom("15.0.990.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InformAboutColorSchemeChange = false;

		/// <summary>
		/// With a shortcut set, this forces it to show and labels it with its Keys name when no
		/// display text exists. For example, Keys.Control | Keys.O shows "O, Control".
		/// </summary>
		private void InternalConstruct()
		{
			if(ShortcutKeys != Keys.None)
			{
				if(ShowShortcutKeys == false)
					ShowShortcutKeys = true;
				if(ShortcutKeyDisplayString == null)
					ShortcutKeyDisplayString = ShortcutKeys.ToString();
			}
		}

        DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;
        public DaltedorToolStripItemLocation Location
        {
            get { return location; }
            set { location = value; }
        }

        public int Order { get; set; }

        /// <summary>
        /// The flag is kept separately because ToolStripItem.Visible reads false while the owner is
        /// not shown, so Visible cannot report the requested state.
        /// </summary>
        private bool hidden = false;
        public bool Hidden
        {
            get { return hidden; }
            set
            {
                hidden = value;
                base.Visible = !hidden;
            }
        }

		public DaltedorToolStripMenuItem(string text) : base(text)
		{
			InternalConstruct();
		}
		public DaltedorToolStripMenuItem(Image image) : base(image)
		{
			InternalConstruct();
		}
		public DaltedorToolStripMenuItem(string text, Image image) : base(text, image)
		{
			InternalConstruct();
		}
		public DaltedorToolStripMenuItem(string text, Image image, EventHandler onClick) : base(text, image, onClick)
		{
			InternalConstruct();
		}
		public DaltedorToolStripMenuItem(string text, Image image, EventHandler onClick, Keys shortcutKeys) : base(text, image, onClick, shortcutKeys)
		{
			InternalConstruct();
		}
		public DaltedorToolStripMenuItem(string text, Image image, EventHandler onClick, string name) : base(text, image, onClick, name)
		{
			InternalConstruct();
		}
		public DaltedorToolStripMenuItem(string text, Image image, params ToolStripItem[] dropDownItems) : base(text, image, dropDownItems)
		{
			InternalConstruct();
		}
        public DaltedorToolStripMenuItem(string text, DaltedorStandardIcons icon, EventHandler onClick) : this (text, icon, onClick, false) { }
        public DaltedorToolStripMenuItem(string text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys) : this(text, icon, onClick, keys, false, true) { }
        public DaltedorToolStripMenuItem(string text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden) : this(text, icon, onClick, hidden, true) { }
        public DaltedorToolStripMenuItem(string text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden, bool enabled) : this(text, icon, onClick, Keys.None, hidden, enabled) { }
        /// <summary>
        /// The base gets no image. The enum name becomes ImageKey and is resolved against the
        /// owner's ImageList, with magenta treated as transparent.
        /// </summary>
        public DaltedorToolStripMenuItem(string text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys, bool hidden, bool enabled) : base(text, null, onClick) 
        {
            if (icon.ToString() != "NoImage")
            {
                ImageKey = icon.ToString();
            }
            ImageTransparentColor = Color.Magenta;
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Hidden = hidden;
            Enabled = enabled;
            ShortcutKeys = keys;
            InternalConstruct();
        }
        /// <summary>
        /// Every drop-down created for sub-items shares the standard icon list, so ImageKey values
        /// of child items find their icons.
        /// </summary>
        protected override ToolStripDropDown CreateDefaultDropDown()
        {
            ToolStripDropDown ret = base.CreateDefaultDropDown();
            ret.ImageList = FResources.GetImageList(typeof(DaltedorStandardIcons), 16);
            return ret;
        }
		/// <summary>
		/// Internal, so only code in this assembly can subscribe. Calling UncheckAll with no
		/// subscriber does nothing.
		/// </summary>
		internal event Action EventUncheckAll;
		public void UncheckAll()
		{
			if(EventUncheckAll != null)
				EventUncheckAll();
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
