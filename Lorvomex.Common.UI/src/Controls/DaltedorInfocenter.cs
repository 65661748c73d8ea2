/*
 * Wraps DevExpress bar items so callers can use them through a WinForms ToolStripItem-style API
 * (Text, Image, Checked, Visible, DisplayStyle, ToolTipText), and provides extension methods that
 * turn ToolStrip items, bar items, menu tree nodes and context menus into such wrappers. The large
 * button can wrap a source ToolStripItem or BarItem: it copies caption, glyph and state, then
 * forwards its own ItemClick back to the source. A wrapped DaltedorToolStripMenuItem also keeps
 * the button's pressed state in step through its CheckedChanged and EventUncheckAll events. The
 * tooltip is derived from the caption, and every large-button constructor finishes by calling
 * InternalConstruct.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Resources;
using Lorvomex.Common.UI.OGS;


namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// FreezeEventArgs
    /// </summary>
    public class FreezeEventArgs : EventArgs
    {
 		/// <summary>
 		/// Defaults to false until a handler sets Confirmed.
 		/// </summary>
 		private bool confirmed = false;

		public bool Confirmed
		{
			get { return this.confirmed; }
			set { this.confirmed = value; }
		}
   }

    /// <summary>
    /// DaltedorContextMenuItem
    /// </summary>
    [ToolboxBitmap(typeof(ToolStripLabel))]
    public class DaltedorContextMenuItem : DaltedorToolStripButton, IDaltedorToolStripItemExt, IDaltedorToolStripItem
    {
        /// <summary>
        /// Maps each WinForms handler passed to Click to the ItemClickEventHandler built for it, so
        /// remove can detach the same wrapper instance. Adding the same handler twice makes
        /// Dictionary.Add throw, and removing a handler that was never added throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<EventHandler, DevExpress.XtraBars.ItemClickEventHandler> clickHandlers = new Dictionary<EventHandler, DevExpress.XtraBars.ItemClickEventHandler>();

        public DaltedorContextMenuItem()
            : base()
        { }
        public DaltedorContextMenuItem(ToolStripItem item)
            : base(item)
        { }

        public DaltedorContextMenuItem(DevExpress.XtraBars.BarItem item)
            : base(item)
        { }

        public DaltedorContextMenuItem(String text)
            : base(text)
        { }

        public DaltedorContextMenuItem(Image image)
            : base(image)
        { }

        public DaltedorContextMenuItem(String text, Image image)
            : base(text, image)
        { }

        public DaltedorContextMenuItem(String text, Image image, EventHandler onClick)
            : base(text, image, onClick)
        { }

        public DaltedorContextMenuItem(String text, Image image, EventHandler onClick, Keys keys)
            : base(text, image, onClick, keys)
        { }

        public DaltedorContextMenuItem(String text, Image image, EventHandler onClick, String name)
            : base(text, image, onClick, name)
        { }

        public DaltedorContextMenuItem(String text, DaltedorStandardIcons icon, EventHandler onClick)
            : base(text, icon, onClick)
        { }

        public DaltedorContextMenuItem(String text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys)
            : base(text, icon, onClick, keys)
        { }

        public DaltedorContextMenuItem(String text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden)
            : base(text, icon, onClick, hidden)
        { }

        public DaltedorContextMenuItem(String text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden, bool enabled)
            : base(text, icon, onClick, hidden, enabled)
        { }
        public DaltedorContextMenuItem(String text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys, bool hidden, bool enabled)
            : base(text, icon, onClick, keys, hidden, enabled)
        { }

        /// <summary>
        /// Adapts an EventHandler subscription to the DevExpress ItemClick event. The wrapper is
        /// bound to value.Invoke, so the original handler receives the ItemClickEventArgs as its
        /// EventArgs.
        /// </summary>
        public event EventHandler Click
        {
            add
            {
                DevExpress.XtraBars.ItemClickEventHandler handler = new DevExpress.XtraBars.ItemClickEventHandler(value.Invoke);
                clickHandlers.Add(value, handler);
                base.ItemClick += handler;
            }
            remove
            {
                DevExpress.XtraBars.ItemClickEventHandler handler = clickHandlers[value];
                clickHandlers.Remove(value);
                base.ItemClick -= handler;
            }
        }

        string IDaltedorToolStripItem.Name
        {
            get { return base.Name; }
        }
    }

    /// <summary>
    /// DaltedorToolStripLargeButton
    /// </summary>
    [ToolboxBitmap(typeof(DevExpress.XtraBars.BarLargeButtonItem))]
    public class DaltedorToolStripLargeButton : DevExpress.XtraBars.BarLargeButtonItem, IDaltedorToolStripItemExt, IDaltedorToolStripItem
    {
        /// <summary>
        /// Holds the non-public ToolStripItem.OnClick method, looked up by reflection only in the
        /// ToolStripItem constructor. It stays null in every other constructor.
        /// </summary>
        private System.Reflection.MethodInfo onClickHandler;
        private DaltedorToolStripItemLocation location = DaltedorToolStripItemLocation.Internal;

        /// <summary>
        /// Set only by the ToolStripItem constructor. OnClick forwards clicks to it.
        /// </summary>
        private ToolStripItem toolStripItem;
        /// <summary>
        /// Set only by the BarItem constructor. OnClick forwards clicks to it through PerformClick.
        /// </summary>
        private DevExpress.XtraBars.BarItem barButtonItem;
        /// <summary>
        /// Backing value for the explicit BeginGroup, kept even when the item has no links yet.
        /// </summary>
        private bool beginGroup;

        #region IDaltedorToolStripItem Members
        /// <summary>
        /// The tooltip text is the first item of SuperTip. Outside runtime (for example in the
        /// designer), the getter returns "" and the setter does nothing. The getter creates an
        /// empty SuperTip when none exists, in either mode.
        /// </summary>
        public new string ToolTipText
        {
            get 
            {
                if (SuperTip == null)
                    SuperTip = new DevExpress.Utils.SuperToolTip();
                if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
                {
                    DevExpress.Utils.ToolTipItem item = SuperTip.Items.Count > 0 ? SuperTip.Items[0] : null;
                    if (item != null)
                        return item.Text;
                    else
                        return "";
                }
                else
                    return "";
            }

            set 
            {
                if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
                {
                    if (SuperTip == null)
                        SuperTip = new DevExpress.Utils.SuperToolTip();
                    SuperTip.Items.Clear();
                    SuperTip.Items.Add(value);
                }
            }
        }

        /// <summary>
        /// Every visibility other than Never counts as visible. Setting true forces Always, so any
        /// other earlier visibility value is replaced.
        /// </summary>
        public new bool Visible
        {
            get { return Visibility.Equals(DevExpress.XtraBars.BarItemVisibility.Never) == false; }
            set
            {
                if (value)
                    Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                else
                    Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

		/// <summary>
		/// Setting switches ButtonStyle to Check first, then sets Down. Reading returns Down
		/// regardless of style.
		/// </summary>
		public bool Checked
		{
			get { return Down; }

			set
			{
				if (ButtonStyle != DevExpress.XtraBars.BarButtonStyle.Check)
					ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
				Down = value;
			}
		}

		public new Image Image
		{
			get { return Glyph; }
			set { Glyph = value; }
		}

		/// <summary>
		/// Every caption change rebuilds the tooltip from the caption, which overwrites any custom
		/// ToolTipText set earlier.
		/// </summary>
		public new string Text
		{
			get { return Caption; }
			set { Caption = value;
                  SetDefaultToolTipText();
                }
		}

		/// <summary>
		/// Caption maps to Text and CaptionGlyph to ImageAndText; any other paint style reads as
		/// Image. Setting Image or None both store Standard, so setting None and reading it back
		/// returns Image.
		/// </summary>
		public new ToolStripItemDisplayStyle DisplayStyle
		{
			get 
			{
				switch (PaintStyle)
				{
					case DevExpress.XtraBars.BarItemPaintStyle.Caption: return ToolStripItemDisplayStyle.Text;
					case DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph: return ToolStripItemDisplayStyle.ImageAndText;
					default: return ToolStripItemDisplayStyle.Image;
				}
			}

			set 
			{
				if (value == ToolStripItemDisplayStyle.Text)
					PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
				else if (value == ToolStripItemDisplayStyle.ImageAndText)
					PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
				else
					PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Standard;
			}
		}

        /// <summary>
        /// Only stores the value; nothing here applies it to the bar item.
        /// </summary>
        public override Size Size { get; set; }

        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        #endregion

        /// <summary>
        /// Runs last in every constructor. It fills a missing shortcut display string from the key
        /// name, forces PaintStyle to CaptionGlyph, and at runtime ensures a SuperTip exists.
        /// Because of this, DisplayStyle always starts as ImageAndText, whatever the source item
        /// had.
        /// </summary>
        private void InternalConstruct()
        {
			if (ItemShortcut.IsExist && ItemShortcut.DisplayString == null)
				ItemShortcut.DisplayString = ItemShortcut.Key.ToString();
			PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime &&
                SuperTip == null)
				SuperTip = new DevExpress.Utils.SuperToolTip();
        }

 		public DaltedorToolStripLargeButton()
		{
			InternalConstruct();
		}

		/// <summary>
		/// A DaltedorToolStripMenuItem takes its glyph from the 32x32 standard icon list by
		/// ImageKey. Only when the key is "NoImage" does it fall back to its own Image. It also
		/// copies Hidden and the shortcut, and takes check style only if it is already checked. Any
		/// other ToolStripItem contributes just its Image. Caption, Enabled and Name are copied in
		/// both cases.
		/// </summary>
		public DaltedorToolStripLargeButton(ToolStripItem toolStripItem)
		{
			Caption = toolStripItem.Text;
            SetDefaultToolTipText();


			var toolStripMenuItem = toolStripItem as DaltedorToolStripMenuItem;
			if (toolStripMenuItem != null)
			{
				if (toolStripMenuItem.ImageKey != "NoImage")
					Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), MenuImageSize.Large32x32).Images[toolStripMenuItem.ImageKey];
				else if (toolStripMenuItem.Image != null)
					Glyph = toolStripMenuItem.Image;
				Hidden = toolStripMenuItem.Hidden;
				ItemShortcut = new DevExpress.XtraBars.BarShortcut(toolStripMenuItem.ShortcutKeys);

				if (toolStripMenuItem.Checked == true)
				{
					ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
					Down = toolStripMenuItem.Checked;
				}

				// These subscriptions keep the button's pressed state in step with later changes
				// on the source menu item.
				toolStripMenuItem.CheckedChanged += OnCheckedChanged;
				toolStripMenuItem.EventUncheckAll += OnUncheckAll;

			}
			else
				Glyph = toolStripItem.Image;

			Enabled = toolStripItem.Enabled;
			Name = toolStripItem.Name;

			this.toolStripItem = toolStripItem;
			// Resolved once here so OnClick can raise the source item's own Click logic without a
			// public entry point.
			onClickHandler = typeof(ToolStripItem).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

			ItemClick += OnClick;

            InternalConstruct();
		}

		/// <summary>
		/// Copies glyph, caption, visibility, enabled state and shortcut from the bar item. The
		/// source keeps its own click handlers, which OnClick reaches through PerformClick.
		/// </summary>
		public DaltedorToolStripLargeButton(DevExpress.XtraBars.BarItem barItem)
		{
			Glyph = barItem.Glyph;
			Caption = barItem.Caption;
            SetDefaultToolTipText();            
            Visibility = barItem.Visibility;
			Enabled = barItem.Enabled;
			ItemShortcut = new DevExpress.XtraBars.BarShortcut(barItem.ItemShortcut);
			barButtonItem = barItem;

			ItemClick += OnClick;
            InternalConstruct();
        }

        public DaltedorToolStripLargeButton(String text)
        {
			Caption = text;
            SetDefaultToolTipText();
            InternalConstruct();
		}

        public DaltedorToolStripLargeButton(Image image)
        {
			Glyph = image;
            InternalConstruct();
        }

        public DaltedorToolStripLargeButton(String text, Image image)
        {
			Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
            InternalConstruct();
        }

		public DaltedorToolStripLargeButton(String text, Image image, EventHandler onClick)
		{
			Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
			// onClick must be non-null, since its Invoke method is bound into the
			// ItemClickEventHandler here.
			ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(onClick.Invoke);
            InternalConstruct();
		}

		public DaltedorToolStripLargeButton(String text, Image image, EventHandler onClick, Keys shortcutKeys)
		{
			Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
			ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(onClick.Invoke);
			ItemShortcut = new DevExpress.XtraBars.BarShortcut(shortcutKeys);
            InternalConstruct();
        }

		public DaltedorToolStripLargeButton(String text, Image image, EventHandler onClick, String name)
		{
			Caption = text;
            SetDefaultToolTipText();
            Glyph = image;
			ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(onClick.Invoke);
			Name = name;
            InternalConstruct();
		}

		/// <summary>
		/// Chains (text, icon, onClick) to the hidden=false overload, then to the enabled=true
		/// overload, then to the full overload with Keys.None. The full overload already loads the
		/// glyph and runs InternalConstruct, so each chained body repeats both steps once more.
		/// </summary>
		public DaltedorToolStripLargeButton(String text, DaltedorStandardIcons icon, EventHandler onClick)
			: this(text, icon, onClick, false)
			
		{
			if (icon.ToString() != "NoImage")
				Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), MenuImageSize.Large32x32).Images[icon.ToString()];
            InternalConstruct();
		}

		public DaltedorToolStripLargeButton(String text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys)
			: this(text, icon, onClick, keys, false, true)
		{
			if (icon.ToString() != "NoImage")
				Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), MenuImageSize.Large32x32).Images[icon.ToString()];
            InternalConstruct();
        }

		public DaltedorToolStripLargeButton(String text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden)
			: this(text, icon, onClick, hidden, true)
		{
			if (icon.ToString() != "NoImage")
				Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), MenuImageSize.Large32x32).Images[icon.ToString()];
            InternalConstruct();
        }

		public DaltedorToolStripLargeButton(String text, DaltedorStandardIcons icon, EventHandler onClick, bool hidden, bool enabled)
			: this(text, icon, onClick, Keys.None, hidden, enabled)
		{
			if (icon.ToString() != "NoImage")
				Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), MenuImageSize.Large32x32).Images[icon.ToString()];
            InternalConstruct();
        }

		/// <summary>
		/// The icon name "NoImage" means no glyph is loaded; any other name is looked up in the
		/// 32x32 standard icon list.
		/// </summary>
		public DaltedorToolStripLargeButton(String text, DaltedorStandardIcons icon, EventHandler onClick, Keys keys, bool hidden, bool enabled)
		{
			if (icon.ToString() != "NoImage")
				Glyph = FResources.GetImageList(typeof(DaltedorStandardIcons), MenuImageSize.Large32x32).Images[icon.ToString()];
			Caption = text;
            SetDefaultToolTipText();
            Hidden = hidden;
			Enabled = enabled;
			ItemShortcut = new DevExpress.XtraBars.BarShortcut(keys);
			ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(onClick.Invoke);
            InternalConstruct();
        }

		#region IDaltedorToolStripItem Members

		public DaltedorToolStripItemLocation Location
		{
			get { return location; }
			set { location = value; }
		}

		public int Order { get; set; }

		/// <summary>
		/// The exact inverse of Visible: only Never reads as hidden, and clearing Hidden sets
		/// Always.
		/// </summary>
		public  bool Hidden
		{
			get { return Visibility.Equals(DevExpress.XtraBars.BarItemVisibility.Never); }

			set
			{
				if (value)
					Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				else
					Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			}
		}

		string IDaltedorToolStripItem.Name
		{
			get { return base.Name; }
		}
		#endregion

		#region IDaltedorToolStripItemExt Members

		/// <summary>
		/// The value is stored and also pushed to every existing link, inside BeginUpdate/EndUpdate
		/// so they refresh once. Links created later are not updated by this setter.
		/// </summary>
		bool IDaltedorToolStripItemExt.BeginGroup
		{
			get { return beginGroup; }

			set
			{
				beginGroup = value;
				if (Links.Count > 0)
				{
					BeginUpdate();
					try
					{
						foreach (object entry in Links)
							((DevExpress.XtraBars.BarItemLink)entry).BeginGroup = value;
					}
					finally
					{
						EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Only stored; nothing in this class reads it.
		/// </summary>
		bool IDaltedorToolStripItemExt.EndGroup { get; set; }

		#endregion

		/// <summary>
		/// The button is forced into check style on any change. Down is copied only when the sender
		/// is a ToolStripMenuItem; other senders just change the style.
		/// </summary>
		protected virtual void OnCheckedChanged(object sender, EventArgs e)
		{
			if (ButtonStyle != DevExpress.XtraBars.BarButtonStyle.Check)
				ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem item = sender as ToolStripMenuItem;

				Down = item.Checked;
			}
		}

		/// <summary>
		/// Clears Down on every DaltedorToolStripButton that sits beside this item in any container it
		/// is linked into, so only one stays checked.
		/// </summary>
		private void OnUncheckAll()
		{
			foreach (DevExpress.XtraBars.BarItemLink link in Links)
			{
				// Only links whose owner is a container item are scanned. The scan clears the
				// siblings listed in that container's ItemLinks.
				if (link.OwnerItem != null && link.OwnerItem is DevExpress.XtraBars.BarLinkContainerItem)
				{
					foreach (DevExpress.XtraBars.BarItemLink innerLink in (link.OwnerItem as DevExpress.XtraBars.BarLinkContainerItem).ItemLinks)
					{
						if (innerLink.Item is DaltedorToolStripButton &&
								(innerLink.Item as DaltedorToolStripButton).Down)
							(innerLink.Item as DaltedorToolStripButton).Down = false;
					}
				}
			}
		}

		/// <summary>
		/// The ItemClickEventArgs is passed as the EventArgs argument of ToolStripItem.OnClick. If
		/// both sources were set, both would be notified, but each constructor sets at most one.
		/// </summary>
		protected virtual void OnClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (toolStripItem != null && onClickHandler != null)
				onClickHandler.Invoke(toolStripItem, new object[] { e });
			if (barButtonItem != null)
				barButtonItem.PerformClick();
		}

        /// <summary>
        /// Strips mnemonic ampersands from the caption, so "&amp;Save" becomes "Save"; a doubled
        /// "&amp;&amp;" is removed entirely. A null Caption makes Replace throw.
        /// </summary>
        private void SetDefaultToolTipText()
        {
            this.ToolTipText = Caption.Replace("&", "");
        }
    }

    /// <summary>
    /// DaltedorToolStripItemExtensionMethods
    /// </summary>
    public static class DaltedorToolStripItemExtensionMethods
    {
        /// <summary>
        /// Maps each WinForms item type to its wrapper. ToolStripMenuItem and any unlisted type
        /// return null; callers such as ConvertContextMenuStripToPopupMenu handle menu items
        /// separately.
        /// </summary>
        public static IDaltedorToolStripItem ConvertItemToDaltedorToolStripItem(this ToolStripItem node)
        {
            if (node is ToolStripButton)
                return new DaltedorToolStripButton(node);
            else if (node is ToolStripComboBox)
                return new DaltedorToolStripComboBox(node);
            else if (node is ToolStripDropDownButton)
                return new DaltedorToolStripDropDownButton(node);
            else if (node is ToolStripLabel)
                return new DaltedorToolStripLabel(node);
            else if (node is ToolStripSeparator)
                return new DaltedorToolStripSeparator(node);
            else
                return null;
        }

        /// <summary>
        /// Checks run in order, so any BarButtonItem subclass takes the first branch and becomes a
        /// DaltedorToolStripButton. Unmatched bar item types return null.
        /// </summary>
        public static IDaltedorToolStripItem ConvertItemToDaltedorToolStripItem(this DevExpress.XtraBars.BarItem node)
        {
            if (node is DevExpress.XtraBars.BarButtonItem)
                return new DaltedorToolStripButton(node);
            else if (node is DevExpress.XtraBars.BarSubItem)
                return new DaltedorToolStripDropDownButton(node);
            else if (node is DevExpress.XtraBars.BarStaticItem)
                return new DaltedorToolStripLabel(node);
            else if (node is DevExpress.XtraBars.BarEditItem)
                return new DaltedorToolStripComboBox(node);
            else
                return null;
        }

        /// <summary>
        /// Converts in place: a ToolStripItem stored on the node is replaced by its bar wrapper.
        /// Later calls find a BarItem and return it without converting again. A node with children
        /// becomes a drop-down button; otherwise it becomes a plain button. Returns null for a null
        /// node, a missing instance, or an instance that is neither a BarItem nor a ToolStripItem.
        /// </summary>
        public static DevExpress.XtraBars.BarItem ConvertItemToDaltedorToolStripItem(this XNode menuNode)
        {
            if (menuNode != null && menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] != null)
            {
                if (!(menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] is DevExpress.XtraBars.BarItem))
                {
                    ToolStripItem toolStripItem = menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as ToolStripItem;
                    if (toolStripItem == null)
                        return null;
                    else if (menuNode.NodesCount > 0)
                        menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = new DaltedorToolStripDropDownButton(toolStripItem);
                    else
                        menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] = new DaltedorToolStripButton(toolStripItem);
                }
                return menuNode[FOGSResource.MENU_ATTR_ITEM_INSTANCE] as DevExpress.XtraBars.BarItem;
            }
            else
                return null;
        }

        /// <summary>
        /// Menu items become DaltedorContextMenuItem. Other types go through the type map, and items
        /// with no mapping are left out of the popup.
        /// </summary>
        public static DevExpress.XtraBars.PopupMenu ConvertContextMenuStripToPopupMenu(this ContextMenuStrip contextMenuStrip, DevExpress.XtraBars.BarManager barManager)
        {
            DevExpress.XtraBars.PopupMenu result = new DevExpress.XtraBars.PopupMenu(barManager);

            foreach (ToolStripItem item in contextMenuStrip.Items)
            {
                DevExpress.XtraBars.BarItem itemAz = null;

                if (item is ToolStripMenuItem)
                    itemAz = new DaltedorContextMenuItem(item);
                else
                    itemAz = ConvertItemToDaltedorToolStripItem(item) as DevExpress.XtraBars.BarItem;

                // Items that no branch could convert are skipped rather than added as empty links.
                if (itemAz != null)
                    result.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, itemAz, false, false));
            }
            // Runs after all links are added, so every link in the popup ends up with
            // MostRecentlyUsed cleared.
            foreach (object entry in result.LinksPersistInfo)
            {
                ((DevExpress.XtraBars.LinkPersistInfo)entry).MostRecentlyUsed = false;
            }
            return result;
        }
    }
}
