/*
 * Wraps a DevExpress sub-menu bar item so callers can drive it like a ToolStrip item. Text maps to
 * Caption, ImageKey and DisplayStyle map to Glyph and PaintStyle, and Hidden maps to Visibility.
 * Once a WinForms ToolStripDropDown is assigned, its ItemAdded and ItemRemoved events copy each
 * added ToolStripItem into a new DaltedorToolStripButton link in this item's ItemLinks. A
 * dictionary tracks these wrappers so that removal can unlink and dispose them. Every constructor
 * ends in InternalConstruct, which sets caption-plus-glyph painting and creates the SuperTip that
 * ToolTipText reads and writes. The abstract DaltedorToolStripItem below gives other bar items the
 * same property mapping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.Utils;
using System.Drawing;
using System.Drawing.Design;
using Lorvomex.Common.Resources;
using DevExpress.XtraEditors;

namespace Lorvomex.Common.UI.Controls
{
    [ToolboxBitmapAttribute(typeof(DevExpress.XtraBars.BarSubItem))] 
    public class DaltedorToolStripDropDownButton : BarSubItem, IDaltedorToolStripItemExt
    {
        /// <summary>
        /// Keeps the last assigned key even when no icon matches it. The default "NoImage" means no
        /// glyph lookup is done.
        /// </summary>
        private string imageKey = "NoImage";
        public string Text
        {
            get { return Caption; }
            set { Caption = value; }
        }
        public string ImageKey
        {
            get { return imageKey; }
            set
            {
                imageKey = value;
                // The glyph changes only when the key is not "NoImage" and exists in the 16-pixel
                // standard icon list. An unknown key changes the stored key but leaves the
                // previous Glyph in place.
                if (value != "NoImage" && 
                    FResources.GetImageList(typeof(DaltedorStandardIcons), 16).Images.ContainsKey(value))
                {
                    Glyph = FResources.GetImageList(typeof (DaltedorStandardIcons), 16).Images[value]; 
                }
            }
        }
        public ToolStripItemDisplayStyle DisplayStyle 
        { 
            get 
            {
                // Standard painting, and any style not listed, reads back as Image. Setting
                // DisplayStyle to None therefore reads back as Image.
                switch (this.PaintStyle) 
                {
                    case BarItemPaintStyle.Caption:
                        return ToolStripItemDisplayStyle.Text;
                    case BarItemPaintStyle.CaptionGlyph:
                        return ToolStripItemDisplayStyle.ImageAndText;
                    default:
                        return ToolStripItemDisplayStyle.Image;
                }
            }
            set 
            {
                switch (value) 
                {
                    case ToolStripItemDisplayStyle.Text:
                        this.PaintStyle = BarItemPaintStyle.Caption;
                        break;
                    case ToolStripItemDisplayStyle.ImageAndText:
                        this.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                        break;
                    // None and Image both land here and become Standard painting.
                    default:
                        this.PaintStyle = BarItemPaintStyle.Standard;
                        break;
                }
            } 
        }

        /// <summary>
        /// Keys are the ToolStripItems of the assigned DropDown, and values are the bar buttons
        /// OnDropDownItemAdded built for them. OnDropDownItemRemoved uses this map to find which
        /// links to drop and which wrapper to dispose.
        /// </summary>
        private Dictionary<ToolStripItem, DaltedorToolStripButton> dropDownToItemsLinksDictionary = new Dictionary<ToolStripItem, DaltedorToolStripButton>();

        private ToolStripDropDown dropDown;
        /// <summary>
        /// Assigning subscribes to the drop-down's item events, so only items added afterwards are
        /// copied. Items already present are not wrapped. The value must not be null, because the
        /// setter reads its events.
        /// </summary>
        public ToolStripDropDown DropDown
        {
            get { return dropDown; }
            set
            {
                dropDown = value;
                dropDown.ItemAdded += OnDropDownItemAdded;
                dropDown.ItemRemoved += OnDropDownItemRemoved;
            }
        }
        /// <summary>
        /// Returns a new array of the wrappers made from drop-down items, in dictionary enumeration
        /// order. Changing the array does not change the mapping.
        /// </summary>
        public DaltedorToolStripButton[] Items
        {
            get
            {
                List<DaltedorToolStripButton> tmpList = new List<DaltedorToolStripButton>();
                foreach (DaltedorToolStripButton daltedorButton in dropDownToItemsLinksDictionary.Values)
                    tmpList.Add(daltedorButton);

                return tmpList.ToArray();
            }
        }
        /// <summary>
        /// Unlike Items, this reads the live bar links. It therefore also includes
        /// DaltedorToolStripButton items added through AddDropDownItem, and it skips links to any
        /// other BarItem type.
        /// </summary>
        public List<DaltedorToolStripButton> DropDownItems
        {
            get
            {
                List<DaltedorToolStripButton> res = new List<DaltedorToolStripButton>();
                foreach (BarItemLink link in ItemLinks)
                {
                    DaltedorToolStripButton control = link.Item as DaltedorToolStripButton;
                    if (control != null)
                        res.Add(control);
                }

                return res;
            }
        }
        /// <summary>
        /// The item must be a BarItem. Links added here are not recorded in the dictionary, so
        /// OnDropDownItemRemoved never touches them. Each new link is added with MostRecentlyUsed
        /// cleared.
        /// </summary>
        public void AddDropDownItem(IDaltedorToolStripItem item)
        {
            BarItem barItem = item as BarItem;

            ItemLinks.Add(barItem).MostRecentlyUsed = false;
        }
        public void RemoveDropDownItem(IDaltedorToolStripItem item)
        {
            BarItem barItem = item as BarItem;
            // The links are copied into a list first, so the loop does not enumerate barItem.Links
            // while the removals may be changing it.
            List<BarItemLink> removedLinks = new List<BarItemLink>();
            foreach (BarItemLink link in barItem.Links)
                removedLinks.Add(link);
            foreach (BarItemLink link in removedLinks)
                ItemLinks.Remove(link);
        }
        void OnDropDownItemAdded(object sender, ToolStripItemEventArgs e)
        {
            // Each ToolStripItem gets its own wrapper built from it. Adding the same ToolStripItem
            // twice makes Dictionary.Add throw.
            DaltedorToolStripButton button = new DaltedorToolStripButton(e.Item);
            dropDownToItemsLinksDictionary.Add(e.Item, button);
            ItemLinks.Add(button).MostRecentlyUsed = false;
        }
        void OnDropDownItemRemoved(object sender, ToolStripItemEventArgs e)
        {
            // Items missing from the dictionary, such as ones present before DropDown was
            // assigned, are ignored.
            if (dropDownToItemsLinksDictionary.ContainsKey(e.Item))
            {
                List<BarItemLink> removedLinks = new List<BarItemLink>();
                foreach (BarItemLink link in dropDownToItemsLinksDictionary[e.Item].Links)
                    removedLinks.Add(link);
                foreach (BarItemLink link in removedLinks)
                {
                    // Only links held in this item's ItemLinks are removed. Links of the wrapper
                    // in other containers are skipped.
                    if (ItemLinks.Contains(link))
                        ItemLinks.Remove(link);
                }
                // Dispose runs before Remove because the wrapper is reached through the dictionary
                // indexer.
                dropDownToItemsLinksDictionary[e.Item].Dispose();
                dropDownToItemsLinksDictionary.Remove(e.Item);
            }
        }


        DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;
        public DaltedorToolStripDropDownButton() 
        {
            InternalConstruct();
        }
        /// <summary>
        /// Takes the caption from any ToolStripItem. For a DaltedorToolStripMenuItem, a real
        /// ImageKey from the standard icon list wins over its Image, and Hidden, Enabled and
        /// shortcut keys are copied too. Other items supply only their Image.
        /// </summary>
        public DaltedorToolStripDropDownButton(ToolStripItem toolStripItem)
        {
            Caption = toolStripItem.Text;
            if (toolStripItem is DaltedorToolStripMenuItem)
            {
                DaltedorToolStripMenuItem menuItem = toolStripItem as DaltedorToolStripMenuItem;
                if (!string.IsNullOrEmpty(menuItem.ImageKey) && menuItem.ImageKey != "NoImage")
                {
                    Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), 16).Images[menuItem.ImageKey];
                }
                else if (menuItem.Image != null)
                {
                    Glyph = menuItem.Image;
                }
                Hidden = menuItem.Hidden;
                Enabled = menuItem.Enabled;
                ItemShortcut = new BarShortcut(menuItem.ShortcutKeys);
            }
            else
            {
                Glyph = toolStripItem.Image;
            }
            InternalConstruct();
        }
        /// <summary>
        /// Copies caption, glyph, visibility, enabled state and shortcut from another bar item. The
        /// shortcut is rebuilt as a new BarShortcut from the source's.
        /// </summary>
        public DaltedorToolStripDropDownButton(BarItem barItem)
        {
            Caption = barItem.Caption;
            Glyph = barItem.Glyph;
            Visibility = barItem.Visibility;
            Enabled = barItem.Enabled;
            ItemShortcut = new BarShortcut(barItem.ItemShortcut);
            InternalConstruct();
        }
        public DaltedorToolStripDropDownButton(string text)
        {
            Caption = text;
            InternalConstruct();
        }
        public DaltedorToolStripDropDownButton(Image image) 
        {
            Glyph = image;
            InternalConstruct();
        }
        public DaltedorToolStripDropDownButton(string text, Image image) 
        {
            Caption = text;
            Glyph = image;
            InternalConstruct();
        }
        /// <summary>
        /// onClick must not be null here, because onClick.Invoke is read to build the handler.
        /// ItemClick's arguments reach it as plain EventArgs through method-group conversion.
        /// </summary>
        public DaltedorToolStripDropDownButton(string text, Image image, EventHandler onClick) 
        {
            Caption = text;
            Glyph = image;
            ItemClick += onClick.Invoke;
            InternalConstruct();
        }
		public DaltedorToolStripDropDownButton(string text, Image image, EventHandler onClick, Keys shortcutKeys)
        {
            Caption = text;
            Glyph = image;
            ItemClick += onClick.Invoke;
			ItemShortcut = new BarShortcut(shortcutKeys);
            InternalConstruct();
        }
		public DaltedorToolStripDropDownButton(string text, Image image, EventHandler onClick, string name)
        {
            Caption = text;
            Glyph = image;
            ItemClick += onClick.Invoke;
            Name = name;
            InternalConstruct();
        }
        /// <summary>
        /// The icon overloads chain to the six-argument constructor. Missing values default to no
        /// shortcut, not hidden and enabled.
        /// </summary>
        public DaltedorToolStripDropDownButton(string text, DaltedorStandardIcons icon, EventHandler onClick) : this(text, icon, onClick, false) { }
        public DaltedorToolStripDropDownButton(string text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys) : this(text, icon, onClick, keys, false, true) { }
        public DaltedorToolStripDropDownButton(string text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden) : this(text, icon, onClick, hidden, true) { }
        public DaltedorToolStripDropDownButton(string text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden, bool enabled) : this(text, icon, onClick, Keys.None, hidden, enabled) { }        
        public DaltedorToolStripDropDownButton(string text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys, bool hidden, bool enabled)
        {
            // The enum member name is used as the image key. NoImage leaves Glyph unset.
            if (icon.ToString() != "NoImage")
            {
                Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), 16).Images[icon.ToString()];
            }
            Caption = text;
            Hidden = hidden;
            Enabled = enabled;
            ItemShortcut = new BarShortcut(keys);
            // Unlike the Image-based constructors, a null onClick is allowed here and attaches no
            // handler.
            if (onClick != null)
                ItemClick += onClick.Invoke;            
            InternalConstruct();
        }
        /// <summary>
        /// Runs last in every constructor, so it sees the shortcut each one set. A shortcut without
        /// display text shows its Keys name; for example, Keys.Control | Keys.S shows "S, Control".
        /// </summary>
        private void InternalConstruct()
		{
			if(ItemShortcut.IsExist && ItemShortcut.DisplayString == null)
			{
				ItemShortcut.DisplayString = ItemShortcut.Key.ToString();
			}
            // Every instance starts with caption plus glyph, so DisplayStyle reads ImageAndText
            // until changed.
            PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // ToolTipText reads and fills SuperTip.Items, so a SuperTip must exist from
            // construction.
            this.SuperTip = new SuperToolTip();
        }
        #region IDaltedorToolStripItemExt Members
        public DaltedorToolStripItemLocation Location
        {
            get { return location; }
            set { location = value; }
        }
        public int Order { get; set; }

        /// <summary>
        /// Only Never counts as hidden. Setting false always gives Always, even if the item was set
        /// to some other visibility.
        /// </summary>
        public bool Hidden
        {
            get { return Visibility.Equals(BarItemVisibility.Never); }
            set { this.Visibility = value ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }
        bool beginGroup;
        /// <summary>
        /// The value is stored and pushed to every existing link inside BeginUpdate/EndUpdate, so
        /// the changes are applied as one batch. Links created later do not get it from here.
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

        public string ToolTipText
        {
            get
            {
                // Tooltip text is the first SuperTip item. With no items, the getter returns an
                // empty string.
                ToolTipItem item = SuperTip.Items.Count > 0 ? SuperTip.Items[0] : null;
                return item != null ? item.Text : string.Empty;
            }
            set
            {
				// Setting replaces all tooltip items with one item that holds the new text.
				SuperTip.Items.Clear();
				SuperTip.Items.Add(value);
            }
        }

        /// <summary>
        /// Exposes the bar item's Name as read-only through the interface.
        /// </summary>
        string IDaltedorToolStripItem.Name
        {
            get
            {
        	    return base.Name;
            }
        }
        
        #endregion
    }
    /// <summary>
    /// Kapsulacja dla <c>BarItem</c>
    /// wymagana ze względu na kolorowanie skórką
    /// można zastąpić dowolne ToolStripButton-y
    /// </summary>    
    [ToolboxItem(false)]
    public abstract class DaltedorToolStripItem : BarItem, IDaltedorToolStripItemExt
    {
        public System.Drawing.Image Image
        {
            get { return Glyph; }
            set { Glyph = value; }
        }
        public string Text
        {
            get { return Caption; }
            set { Caption = value; }
        }
        public ToolStripItemDisplayStyle DisplayStyle
        {
            get
            {
                switch (this.PaintStyle)
                {
                    case BarItemPaintStyle.Caption:
                        return ToolStripItemDisplayStyle.Text;
                    case BarItemPaintStyle.CaptionGlyph:
                        return ToolStripItemDisplayStyle.ImageAndText;
                    default:
                        return ToolStripItemDisplayStyle.Image;
                }
            }
            set
            {
                switch (value)
                {
                    case ToolStripItemDisplayStyle.Text:
                        PaintStyle = BarItemPaintStyle.Caption;
                        break;
                    case ToolStripItemDisplayStyle.ImageAndText:
                        PaintStyle = BarItemPaintStyle.CaptionGlyph;
                        break;
                    default:
                        PaintStyle = BarItemPaintStyle.Standard;
                        break;
                }
            }
        }
        /// <summary>
        /// Visible is the inverse of Hidden with the same rule: only Never reads as invisible.
        /// </summary>
        public bool Visible
        {
            get { return !Visibility.Equals(BarItemVisibility.Never); }
            set { Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never; }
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
            get { return Visibility.Equals(BarItemVisibility.Never); }
            set { Visibility = value ? BarItemVisibility.Never : BarItemVisibility.Always; }
        }
        bool beginGroup;
        bool IDaltedorToolStripItemExt.BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                // Unlike the drop-down button, this skips the update batch when the item has no
                // links yet. The value is still stored.
                if (Links.Count > 0)
                {
					BeginUpdate();
					try
					{
						foreach(BarItemLink link in Links)
						{
							link.BeginGroup = value;
						}
					}
					finally
					{
						EndUpdate();
					}
                }
            }
        }

        bool IDaltedorToolStripItemExt.EndGroup { get; set; }

        public string ToolTipText
        {
            get
            {
                // Same lookup as the drop-down button: the first SuperTip item, or an empty string
                // when there is none.
                ToolTipItem item = SuperTip.Items.Count > 0 ? SuperTip.Items[0] : null;
                return item != null ? item.Text : string.Empty;
            }
            set
            {
				SuperTip.Items.Clear();
				SuperTip.Items.Add(value);
            }
        }

        string IDaltedorToolStripItem.Name
        {
            get
            {
                return base.Name;
            }
        }
	}
}
