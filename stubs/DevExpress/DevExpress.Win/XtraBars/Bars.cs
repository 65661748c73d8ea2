// Stand-in for DevExpress: DevExpress.XtraBars. A BarManager lays its bars out as ToolStrips in the form's bar
// dock controls; bar items become ToolStrip items (one for each link: a button, a drop-down, a label, a hosted
// editor), popup menus become ContextMenuStrips. Item settings (caption, image, enabled, visibility, shortcut,
// hint) reach every link's ToolStrip item, and clicking one raises ItemClick on the item and its manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

	public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

	public enum BarItemBorderStyle { None, Single, Raised, Lowered }

	public enum BarItemLinkAlignment { Default, Left, Right }

	public enum BarStaticItemSize { None, Content, Spring }

	[Flags]
	public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

	public class BarShortcut
	{
		public static readonly BarShortcut Empty = new BarShortcut(Keys.None);

		public BarShortcut(Keys key) { Key = key; }
		public BarShortcut(BarShortcut shortcut) { Key = shortcut == null ? Keys.None : shortcut.Key; }
		public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }

		public Keys Key { get; }
		public bool IsExist { get { return Key != Keys.None; } }

		/// <summary>The text shown for the shortcut in menus; null when none was set.</summary>
		public string DisplayString { get; set; }
		public override string ToString() { return Key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(Key); }
	}

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link)
		{
			Item = item;
			Link = link;
		}

		public BarItem Item { get; }
		public BarItemLink Link { get; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItemImageOptions
	{
		private readonly BarItem owner;
		private Image image, largeImage;

		internal BarItemImageOptions(BarItem owner) { this.owner = owner; }

		public Image Image { get { return image; } set { image = value; owner.UpdateLinks(); } }
		public Image LargeImage { get { return largeImage; } set { largeImage = value; owner.UpdateLinks(); } }
		public int ImageIndex { get; set; } = -1;
	}

	/// <summary>One appearance of an item in a bar, menu or sub-item; it owns the ToolStrip item shown for it.</summary>
	public class BarItemLink
	{
		private bool beginGroup, visible = true;

		internal BarItemLink(BarItem item, object owner)
		{
			Item = item;
			Owner = owner;
		}

		public BarItem Item { get; }
		internal object Owner { get; }
		public Bar Bar { get { return Owner as Bar; } }
		public BarItem OwnerItem { get { return Owner as BarItem; } }
		public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; OwnerChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; Item.UpdateLinks(); } }
		public bool MostRecentlyUsed { get; set; } = true;
		public string Caption { get { return Item.Caption; } }
		public BarItemPaintStyle PaintStyle { get; set; }
		public bool UserDefinedPaintStyle { get; set; }
		public object Data { get; set; }
		internal ToolStripItem ToolStripItem { get; set; }
		public bool CanVisible { get { return visible && Item.Visibility != BarItemVisibility.Never; } }

		private void OwnerChanged()
		{
			(Owner as ILinksOwner)?.LinksChanged();
		}

		/// <summary>Makes the ToolStrip item of this link (for a menu when inMenu).</summary>
		internal ToolStripItem CreateToolStripItem(bool inMenu)
		{
			ToolStripItem = Item.CreateToolStripItem(this, inMenu);
			Item.UpdateToolStripItem(this);
			return ToolStripItem;
		}

		public void Focus() { ToolStripItem?.Select(); }
	}

	internal interface ILinksOwner
	{
		void LinksChanged();
		BarManager Manager { get; }
	}

	public class BarItemLinkCollection : IEnumerable<BarItemLink>
	{
		private readonly List<BarItemLink> links = new List<BarItemLink>();
		private readonly object owner;

		/// <summary>A list of links that belongs to no bar or menu.</summary>
		public BarItemLinkCollection() : this(null) { }

		internal BarItemLinkCollection(object owner) { this.owner = owner; }

		public BarItemLink Add(BarItem item) { return AddLink(item); }

		public BarItemLink Insert(int index, BarItem item) { return InsertLink(index, item); }

		public int Count { get { return links.Count; } }
		public BarItemLink this[int index] { get { return links[index]; } }

		internal BarItemLink AddLink(BarItem item)
		{
			BarItemLink link = new BarItemLink(item, owner);
			links.Add(link);
			item.Links.links.Add(link);
			Record(link);
			Changed();
			return link;
		}

		/// <summary>Notes a new link in its owner's persist list (designer-loaded links are noted already).</summary>
		private void Record(BarItemLink link)
		{
			LinksInfo infos = owner is Bar ? ((Bar)owner).LinksPersistInfo : owner is BarCustomContainerItem ? ((BarCustomContainerItem)owner).LinksPersistInfo : owner is PopupMenu ? ((PopupMenu)owner).LinksPersistInfo : null;
			if (infos == null)
				return;
			foreach (LinkPersistInfo info in infos)
				if (info.Link == link)
					return;
			if (infos.Cast<LinkPersistInfo>().Any(i => infos.IsLoading(i) && i.Item == link.Item))
				return;
			infos.AddRecorded(new LinkPersistInfo(link.Item) { Link = link });
		}

		internal BarItemLink InsertLink(int index, BarItem item)
		{
			BarItemLink link = new BarItemLink(item, owner);
			links.Insert(Math.Max(0, Math.Min(index, links.Count)), link);
			item.Links.links.Add(link);
			Record(link);
			Changed();
			return link;
		}

		internal void AddItemOwnLink(BarItemLink link)
		{
			links.Add(link);
		}

		public void Remove(BarItemLink link)
		{
			if (links.Remove(link))
			{
				if (link.Item.Links != this)
					link.Item.Links.links.Remove(link);
				Changed();
			}
		}

		public void RemoveAt(int index) { Remove(links[index]); }

		public void Clear()
		{
			foreach (BarItemLink link in links.ToArray())
				if (link.Item.Links != this)
					link.Item.Links.links.Remove(link);
			links.Clear();
			Changed();
		}

		public int IndexOf(BarItemLink link) { return links.IndexOf(link); }
		public bool Contains(BarItemLink link) { return links.Contains(link); }

		private void Changed()
		{
			(owner as ILinksOwner)?.LinksChanged();
		}

		public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo() { }
		public LinkPersistInfo(BarItem item) { Item = item; }
		public LinkPersistInfo(BarItem item, bool beginGroup) : this(item) { BeginGroup = beginGroup; }
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup, bool mostRecentlyUsed) : this(item, beginGroup)
		{
			UserDefine = userDefine;
			MostRecentlyUsed = mostRecentlyUsed;
		}
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item)
		{
			UserDefine = userDefine;
			PaintStyle = paintStyle;
		}
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, BarItemPaintStyle paintStyle)
			: this(userDefine, item, beginGroup, mostRecentlyUsed)
		{
			Caption = caption;
			Visible = visible;
			Width = width;
			PaintStyle = paintStyle;
		}

		private bool beginGroup;

		public BarItem Item { get; set; }

		/// <summary>The link made for this entry.</summary>
		public BarItemLink Link { get; internal set; }

		public bool BeginGroup
		{
			get { return beginGroup; }
			set
			{
				beginGroup = value;
				if (Link != null)
					Link.BeginGroup = value;
			}
		}

		public bool MostRecentlyUsed { get; set; } = true;
		public BarLinkUserDefines UserDefine { get; set; }
		public BarItemPaintStyle PaintStyle { get; set; }
		public string Caption { get; set; }
		public bool Visible { get; set; } = true;
		public int Width { get; set; }
	}

	/// <summary>
	/// The links as designer code lists them. While the manager is being initialized (BeginInit..EndInit) the
	/// listed items become links of the owner; later additions are only kept in the list.
	/// </summary>
	public class LinksInfo : CollectionBase
	{
		private readonly ILinksOwner owner;

		internal LinksInfo(ILinksOwner owner) { this.owner = owner; }

		public LinkPersistInfo this[int index] { get { return (LinkPersistInfo)List[index]; } }

		public int Add(LinkPersistInfo info) { return List.Add(info); }

		public void AddRange(LinkPersistInfo[] infos)
		{
			foreach (LinkPersistInfo i in infos)
				List.Add(i);
		}

		public void Remove(LinkPersistInfo info) { List.Remove(info); }

		private bool recording;
		private readonly HashSet<LinkPersistInfo> loading = new HashSet<LinkPersistInfo>();

		internal void AddRecorded(LinkPersistInfo info)
		{
			recording = true;
			try
			{
				List.Add(info);
			}
			finally
			{
				recording = false;
			}
		}

		internal bool IsLoading(LinkPersistInfo info) { return loading.Contains(info); }

		internal void Loaded(LinkPersistInfo info) { loading.Remove(info); }

		protected override void OnInsertComplete(int index, object value)
		{
			LinkPersistInfo info = (LinkPersistInfo)value;
			BarManager manager = owner.Manager;
			if (recording || info.Item == null || (manager != null && !manager.IsInitializing))
				return;
			loading.Add(info);
		}

		/// <summary>Makes links of the entries listed while the manager was loading, in their order.</summary>
		internal void CreatePendingLinks(BarItemLinkCollection links)
		{
			foreach (LinkPersistInfo info in InnerList.Cast<LinkPersistInfo>().Where(i => loading.Contains(i)).ToList())
			{
				BarItemLink link = links.AddLink(info.Item);
				loading.Remove(info);
				info.Link = link;
				link.BeginGroup = info.BeginGroup;
				link.MostRecentlyUsed = info.MostRecentlyUsed;
				link.Visible = info.Visible;
				// Of the user-defined settings, only PaintStyle is put on the link in this stub. A
				// Caption or Width given in the entry is dropped, while DevExpress shows the link
				// with them.
				if ((info.UserDefine & BarLinkUserDefines.PaintStyle) != 0)
				{
					link.UserDefinedPaintStyle = true;
					link.PaintStyle = info.PaintStyle;
				}
			}
		}
	}

	public class BarItem : Component
	{
		private string caption = string.Empty;
		private bool enabled = true;
		private BarItemVisibility visibility = BarItemVisibility.Always;
		private BarShortcut itemShortcut = BarShortcut.Empty;
		private SuperToolTip superTip;
		private string hint = string.Empty;
		private BarManager manager;

		public BarItem()
		{
			ImageOptions = new BarItemImageOptions(this);
			Links = new BarItemLinkCollection(this);
		}

		public BarItem(BarManager manager, string caption) : this()
		{
			this.caption = caption ?? string.Empty;
			Manager = manager;
		}

		public event ItemClickEventHandler ItemClick;
		public event ItemClickEventHandler ItemPress;
		public event ItemClickEventHandler ItemDoubleClick;

		public string Name { get; set; } = string.Empty;
		public int Id { get; set; } = -1;
		public object Tag { get; set; }
		/// <summary>
		/// Description, Border, AccessibleName and AllowRightClickInMenu are only stored in this
		/// stub and change nothing that is shown or done. DevExpress puts them to use in menus,
		/// painting and accessibility.
		/// </summary>
		public string Description { get; set; }
		public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

		private int updateCount;

		/// <summary>Holds back showing changes on the links until EndUpdate.</summary>
		public void BeginUpdate() { updateCount++; }

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				UpdateLinks();
		}
		public BarItemPaintStyle PaintStyle { get; set; }
		public BarItemImageOptions ImageOptions { get; }
		public BarItemLinkCollection Links { get; }
		public string AccessibleName { get; set; }
		public bool AllowRightClickInMenu { get; set; } = true;
		public virtual Size Size { get; set; }
		public int Width { get; set; }
		public BarLinkContainerItem OwnerContainer { get; internal set; }

		public BarManager Manager
		{
			get { return manager; }
			set
			{
				if (manager == value)
					return;
				manager = value;
				if (manager != null && !manager.Items.Contains(this))
					manager.Items.Add(this);
			}
		}

		public virtual string Caption { get { return caption; } set { caption = value ?? string.Empty; UpdateLinks(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; UpdateLinks(); } }
		public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateLinks(); } }
		public BarShortcut ItemShortcut { get { return itemShortcut; } set { itemShortcut = value ?? BarShortcut.Empty; UpdateLinks(); } }
		public string Hint { get { return hint; } set { hint = value ?? string.Empty; UpdateLinks(); } }
		public virtual SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateLinks(); } }
		public Image Glyph { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
		public Image LargeGlyph { get { return ImageOptions.LargeImage; } set { ImageOptions.LargeImage = value; } }
		public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; UpdateLinks(); } }
		public string ImageKey { get; set; }

		private BarItemLinkAlignment alignment;

		/// <summary>The side of the bar the item's links stand on (Right puts them at the right end).</summary>
		public BarItemLinkAlignment Alignment { get { return alignment; } set { alignment = value; UpdateLinks(); } }

		public bool IsLinkInMenu(BarItemLink link) { return link != null && !(link.Owner is Bar); }

		/// <summary>Raises ItemClick as a click on the item does.</summary>
		public void PerformClick()
		{
			OnClick(Links.FirstOrDefault());
		}

		protected internal virtual void OnClick(BarItemLink link)
		{
			if (!enabled)
				return;
			ItemClickEventArgs e = new ItemClickEventArgs(this, link);
			// Here ItemPress is raised by the click itself, just ahead of ItemClick. In DevExpress
			// it comes when the link is pressed, before the mouse button is released.
			ItemPress?.Invoke(this, e);
			ItemClick?.Invoke(this, e);
			manager?.RaiseItemClick(e);
		}

		internal void RaiseDoubleClick(BarItemLink link)
		{
			ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
		}

		/// <summary>The ToolStrip item shown for a link.</summary>
		protected internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripItem item = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
			item.Click += (s, e) => OnClick(link);
			item.DoubleClick += (s, e) => RaiseDoubleClick(link);
			return item;
		}

		/// <summary>Puts the item's settings on a link's ToolStrip item.</summary>
		protected internal virtual void UpdateToolStripItem(BarItemLink link)
		{
			ToolStripItem t = link.ToolStripItem;
			if (t == null)
				return;
			t.Text = caption;
			t.Name = Name;
			t.Enabled = enabled;
			t.Visible = link.Visible && visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
			t.Alignment = alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
			Image image = ImageOptions.Image ?? ImageOptions.LargeImage;
			// Only a Windows Forms ImageList set as the manager's Images gives a picture by index.
			// Other image collections, LargeImages and ImageKey are not read in this stub, while
			// DevExpress takes images from all of them.
			if (image == null && ImageOptions.ImageIndex >= 0 && manager?.Images is ImageList)
			{
				ImageList list = (ImageList)manager.Images;
				if (ImageOptions.ImageIndex < list.Images.Count)
					image = list.Images[ImageOptions.ImageIndex];
			}
			t.Image = image;
			BarItemPaintStyle style = link.UserDefinedPaintStyle ? link.PaintStyle : PaintStyle;
			if (!(t is ToolStripMenuItem) && !(t is ToolStripLabel) && !(t is ToolStripControlHost))
				t.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text
					: style == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText
					: string.IsNullOrEmpty(caption) || style == BarItemPaintStyle.Standard ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			string tip = superTip != null && !superTip.IsEmpty ? superTip.ToString() : hint;
			t.ToolTipText = string.IsNullOrEmpty(tip) ? caption : tip;
			// Only a link shown as a menu item gets the shortcut here. A toolbar button link
			// carries none, and BarShortcut.DisplayString is never shown. In DevExpress the bar
			// manager answers an item's shortcut wherever its links are, and a set DisplayString
			// is the text shown in menus.
			ToolStripMenuItem mi = t as ToolStripMenuItem;
			if (mi != null)
			{
				try
				{
					mi.ShortcutKeys = itemShortcut.Key;
				}
				catch (InvalidEnumArgumentException)
				{
					mi.ShortcutKeyDisplayString = itemShortcut.ToString();
				}
			}
		}

		/// <summary>Shows the item's current settings on all its links.</summary>
		protected internal void UpdateLinks()
		{
			if (updateCount > 0)
				return;
			foreach (BarItemLink link in Links)
				UpdateToolStripItem(link);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (BarItemLink link in Links.ToArray())
					(link.Owner as ILinksOwner)?.LinksChanged();
			base.Dispose(disposing);
		}
	}

	public class BarBaseButtonItem : BarItem
	{
		private bool down;

		public BarBaseButtonItem() { }
		public BarBaseButtonItem(BarManager manager, string caption) : base(manager, caption) { }

		public event ItemClickEventHandler DownChanged;

		public BarButtonStyle ButtonStyle { get; set; }
		public int GroupIndex { get; set; }
		public bool AllowAllUp { get; set; } = true;
		public PopupMenu DropDownControl { get; set; }
		public bool ActAsDropDown { get; set; }
		public bool DropDownEnabled { get; set; } = true;

		public bool Down
		{
			get { return down; }
			set
			{
				if (down == value)
					return;
				down = value;
				UpdateLinks();
				DownChanged?.Invoke(this, new ItemClickEventArgs(this, Links.FirstOrDefault()));
			}
		}

		protected internal override void OnClick(BarItemLink link)
		{
			if (!Enabled)
				return;
			if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
				Down = !down || (!AllowAllUp && GroupIndex != 0);
			base.OnClick(link);
		}

		protected internal override void UpdateToolStripItem(BarItemLink link)
		{
			base.UpdateToolStripItem(link);
			if (link.ToolStripItem is ToolStripButton)
				((ToolStripButton)link.ToolStripItem).Checked = down;
			else if (link.ToolStripItem is ToolStripMenuItem)
				((ToolStripMenuItem)link.ToolStripItem).Checked = down;
		}

		protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			// ActAsDropDown and DropDownEnabled are not read here. A drop-down is offered only for
			// the DropDown style on a bar, not in a menu. In DevExpress ActAsDropDown makes the
			// whole button open the drop-down, and DropDownEnabled turns the arrow off.
			if (DropDownControl != null && ButtonStyle == BarButtonStyle.DropDown && !inMenu)
			{
				ToolStripSplitButton split = new ToolStripSplitButton();
				split.ButtonClick += (s, e) => OnClick(link);
				split.DropDownOpening += (s, e) => DropDownControl.FillDropDown(split.DropDown);
				split.DropDown = new ToolStripDropDownMenu();
				return split;
			}
			return base.CreateToolStripItem(link, inMenu);
		}
	}

	public class BarButtonItem : BarBaseButtonItem
	{
		public BarButtonItem() { }
		public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
		public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption) { ImageIndex = imageIndex; }
	}

	public class BarLargeButtonItem : BarButtonItem
	{
		public BarLargeButtonItem() { }
		public BarLargeButtonItem(BarManager manager, string caption) : base(manager, caption) { }
		/// <summary>
		/// MinSize and CaptionAlignment are only stored here, so a large button shows as an
		/// ordinary ToolStripButton. DevExpress draws it as a large button with its caption placed
		/// by these settings.
		/// </summary>
		public int MinSize { get; set; }
		public bool CaptionAlignment { get; set; }
	}

	public class BarCheckItem : BarItem
	{
		private bool isChecked;

		public event ItemClickEventHandler CheckedChanged;

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				UpdateLinks();
				CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, Links.FirstOrDefault()));
			}
		}

		protected internal override void OnClick(BarItemLink link)
		{
			if (!Enabled)
				return;
			Checked = !isChecked;
			base.OnClick(link);
		}

		protected internal override void UpdateToolStripItem(BarItemLink link)
		{
			base.UpdateToolStripItem(link);
			if (link.ToolStripItem is ToolStripButton)
				((ToolStripButton)link.ToolStripItem).Checked = isChecked;
			else if (link.ToolStripItem is ToolStripMenuItem)
				((ToolStripMenuItem)link.ToolStripItem).Checked = isChecked;
		}
	}

	public class BarStaticItem : BarItem
	{
		private BarStaticItemSize autoSize = BarStaticItemSize.Content;

		public StringAlignment TextAlignment { get; set; }
		public bool AllowHtmlText { get; set; }

		/// <summary>Content sizes the label to its text, None keeps Width, Spring also takes the free room of a status strip.</summary>
		public BarStaticItemSize AutoSize { get { return autoSize; } set { autoSize = value; UpdateLinks(); } }

		protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripLabel label = link.Bar != null && link.Bar.ToolStrip is StatusStrip ? new ToolStripStatusLabel() : new ToolStripLabel();
			label.Click += (s, e) => OnClick(link);
			return label;
		}

		protected internal override void UpdateToolStripItem(BarItemLink link)
		{
			base.UpdateToolStripItem(link);
			ToolStripItem t = link.ToolStripItem;
			if (t == null)
				return;
			t.AutoSize = autoSize != BarStaticItemSize.None;
			if (autoSize == BarStaticItemSize.None && Width > 0)
				t.Width = Width;
			if (t is ToolStripStatusLabel)
				((ToolStripStatusLabel)t).Spring = autoSize == BarStaticItemSize.Spring;
		}
	}

	/// <summary>An item that holds links of its own: shown as a drop-down button on a bar and a sub-menu in a menu.</summary>
	public class BarCustomContainerItem : BarItem, ILinksOwner
	{
		public BarCustomContainerItem()
		{
			ItemLinks = new BarItemLinkCollection(this);
			LinksPersistInfo = new LinksInfo(this);
		}

		public event EventHandler Popup;
		public event EventHandler CloseUp;
		public event EventHandler GetItemData;

		public BarItemLinkCollection ItemLinks { get; }
		public LinksInfo LinksPersistInfo { get; }
		/// <summary>
		/// ShowMenuCaption and MenuCaption are not shown in this stub. DevExpress draws the caption
		/// as a header of the sub-menu.
		/// </summary>
		public bool ShowMenuCaption { get; set; }
		public string MenuCaption { get; set; }

		BarManager ILinksOwner.Manager { get { return Manager; } }

		public BarItemLink AddItem(BarItem item) { item.Manager = item.Manager ?? Manager; return ItemLinks.AddLink(item); }

		public void AddItems(BarItem[] items)
		{
			foreach (BarItem i in items)
				AddItem(i);
		}

		public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
		{
			int index = beforeLink == null ? ItemLinks.Count : ItemLinks.IndexOf(beforeLink);
			return ItemLinks.InsertLink(index < 0 ? ItemLinks.Count : index, item);
		}

		public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }
		public void ClearLinks() { ItemLinks.Clear(); }

		void ILinksOwner.LinksChanged()
		{
			foreach (BarItemLink link in Links)
				if (link.ToolStripItem is ToolStripDropDownItem)
					FillDropDownItems(((ToolStripDropDownItem)link.ToolStripItem).DropDownItems);
		}

		protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripDropDownItem item = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
			item.DropDownOpening += (s, e) =>
			{
				GetItemData?.Invoke(this, EventArgs.Empty);
				Popup?.Invoke(this, EventArgs.Empty);
				FillDropDownItems(item.DropDownItems);
			};
			item.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
			FillDropDownItems(item.DropDownItems);
			return item;
		}

		internal void FillDropDownItems(ToolStripItemCollection target)
		{
			BarManager.FillItems(target, ItemLinks, true);
		}
	}

	public class BarSubItem : BarCustomContainerItem
	{
		public BarSubItem() { }

		public BarSubItem(BarManager manager, string caption) : this()
		{
			Caption = caption;
			Manager = manager;
		}
	}

	/// <summary>A set of links that shows in place of itself wherever it is linked.</summary>
	public class BarLinkContainerItem : BarCustomContainerItem
	{
		protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			// The container's links are expanded by the owner (BarManager.FillItems); this placeholder stays hidden.
			return new ToolStripSeparator { Visible = false };
		}
	}

	/// <summary>A list of the MDI children of the manager's form, one menu item a window.</summary>
	public class BarMdiChildrenListItem : BarSubItem
	{
		public bool ShowCheckBox { get; set; } = true;
		public bool ShowNumbers { get; set; } = true;

		protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripDropDownItem item = inMenu ? new ToolStripMenuItem() : new ToolStripDropDownButton();
			item.DropDownItems.Add(new ToolStripMenuItem());
			item.DropDownOpening += (s, e) =>
			{
				item.DropDownItems.Clear();
				Form form = (Manager?.Form as Form) ?? (Manager?.Form?.FindForm());
				if (form == null)
					return;
				int i = 1;
				foreach (Form child in form.MdiChildren)
				{
					Form c = child;
					ToolStripMenuItem mi = new ToolStripMenuItem((ShowNumbers ? (i++) + " " : string.Empty) + c.Text) { Checked = ShowCheckBox && form.ActiveMdiChild == c };
					mi.Click += (s2, e2) => c.Activate();
					item.DropDownItems.Add(mi);
				}
			};
			return item;
		}
	}

	/// <summary>An item that shows an editor made from its Edit repository item (a ToolStrip control host).</summary>
	public class BarEditItem : BarItem
	{
		private RepositoryItem edit;
		private object editValue;
		private int editWidth = 100;
		private readonly List<BaseEdit> editors = new List<BaseEdit>();
		private bool syncing;

		public BarEditItem() { }

		public BarEditItem(BarManager manager, RepositoryItem edit) : this()
		{
			Manager = manager;
			Edit = edit;
		}

		public event EventHandler EditValueChanged;
		public event EventHandler ShowingEditor;
		public event EventHandler HiddenEditor;

		public RepositoryItem Edit
		{
			get { return edit; }
			set
			{
				edit = value;
				foreach (BarItemLink link in Links)
					(link.Owner as ILinksOwner)?.LinksChanged();
			}
		}

		public int EditWidth { get { return editWidth; } set { editWidth = value; UpdateLinks(); } }

		/// <summary>The tip of the item's editor; shown when the item has no SuperTip of its own.</summary>
		public SuperToolTip DropDownSuperTip { get; set; } = new SuperToolTip();
		/// <summary>
		/// EditHeight and CausesValidation are not read here: the hosted editor keeps its own
		/// height, and validation follows the editor control's defaults.
		/// </summary>
		public int EditHeight { get; set; }
		public bool CausesValidation { get; set; }

		public object EditValue
		{
			get { return editValue; }
			set
			{
				if (Equals(editValue, value))
					return;
				editValue = value;
				Sync(null);
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private void Sync(BaseEdit from)
		{
			if (syncing)
				return;
			syncing = true;
			try
			{
				foreach (BaseEdit e in editors)
					if (e != from && !e.IsDisposed)
						e.EditValue = editValue;
			}
			finally
			{
				syncing = false;
			}
		}

		protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			if (edit == null)
				return base.CreateToolStripItem(link, inMenu);
			BaseEdit editor = edit.CreateEditor();
			editor.EditValue = editValue;
			editor.Width = editWidth;
			editor.EditValueChanged += (s, e) =>
			{
				if (syncing)
					return;
				editValue = editor.EditValue;
				Sync(editor);
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			};
			editor.Enter += (s, e) => ShowingEditor?.Invoke(this, EventArgs.Empty);
			editor.Leave += (s, e) => HiddenEditor?.Invoke(this, EventArgs.Empty);
			editor.Disposed += (s, e) => editors.Remove(editor);
			editors.Add(editor);
			ToolStripControlHost host = new ToolStripControlHost(editor) { AutoSize = false, Width = editWidth };
			return host;
		}

		protected internal override void UpdateToolStripItem(BarItemLink link)
		{
			ToolStripControlHost host = link.ToolStripItem as ToolStripControlHost;
			if (host == null)
			{
				base.UpdateToolStripItem(link);
				return;
			}
			host.Name = Name;
			host.Enabled = Enabled;
			host.Visible = link.Visible && Visibility != BarItemVisibility.Never;
			host.Width = editWidth;
			host.Control.Width = editWidth;
			string tip = SuperTip != null && !SuperTip.IsEmpty ? SuperTip.ToString()
				: DropDownSuperTip != null && !DropDownSuperTip.IsEmpty ? DropDownSuperTip.ToString() : Hint;
			host.ToolTipText = tip;
			host.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
		}
	}

	public class BarOptions
	{
		private readonly Bar bar;
		private bool hidden;

		internal BarOptions(Bar bar) { this.bar = bar; }

		/// <summary>
		/// Of these options, only Hidden changes anything here, by way of the manager's layout.
		/// DevExpress uses the rest, for example MultiLine to wrap links onto more rows and
		/// UseWholeRow to stretch the bar.
		/// </summary>
		public bool AllowQuickCustomization { get; set; } = true;
		public bool DrawBorder { get; set; } = true;
		public bool DrawDragBorder { get; set; } = true;
		public bool UseWholeRow { get; set; }
		public bool MultiLine { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
		public bool AllowRename { get; set; }
		public bool AllowCollapse { get; set; }
		public bool RotateWhenVertical { get; set; } = true;
		public bool Hidden { get { return hidden; } set { hidden = value; bar.LayoutChanged(); } }
	}

	/// <summary>A toolbar: a ToolStrip in the manager's dock control of its side.</summary>
	public class Bar : ILinksOwner, IDisposable
	{
		private BarManager manager;
		private BarDockStyle dockStyle = BarDockStyle.Top;
		private bool visible = true;
		private string text = string.Empty;

		public Bar()
		{
			ItemLinks = new BarItemLinkCollection(this);
			LinksPersistInfo = new LinksInfo(this);
			OptionsBar = new BarOptions(this);
			// The bar is a fixed ToolStrip with no grip, so in this stub it cannot be dragged,
			// floated or customized as a DevExpress bar can.
			ToolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = System.Windows.Forms.DockStyle.Top, Stretch = true };
		}

		public Bar(BarManager manager) : this()
		{
			Manager = manager;
		}

		public Bar(BarManager manager, string name) : this(manager)
		{
			BarName = name;
		}

		/// <summary>The ToolStrip the bar is shown as.</summary>
		public ToolStrip ToolStrip { get; }

		public BarItemLinkCollection ItemLinks { get; }
		public LinksInfo LinksPersistInfo { get; }
		public BarOptions OptionsBar { get; }
		public string BarName { get; set; } = string.Empty;
		/// <summary>
		/// DockRow, DockCol, CanDockStyle, FloatLocation and FloatSize are not read in this stub,
		/// so they play no part in where a bar goes. DevExpress orders docked bars by row and
		/// column and places floating bars by the float settings.
		/// </summary>
		public int DockRow { get; set; }
		public int DockCol { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		public Point FloatLocation { get; set; }
		public Size FloatSize { get; set; }
		public object Tag { get; set; }
		public bool IsMainMenu { get { return manager != null && manager.MainMenu == this; } }
		public bool IsStatusBar { get { return manager != null && manager.StatusBar == this; } }

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; ToolStrip.Text = text; }
		}

		public BarManager Manager
		{
			get { return manager; }
			set
			{
				if (manager == value)
					return;
				manager?.Bars.Remove(this);
				manager = value;
				if (manager != null && !manager.Bars.Contains(this))
					manager.Bars.Add(this);
			}
		}

		public BarDockStyle DockStyle
		{
			get { return dockStyle; }
			set { dockStyle = value; LayoutChanged(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; LayoutChanged(); }
		}

		public BarItemLink AddItem(BarItem item)
		{
			if (item.Manager == null)
				item.Manager = manager;
			return ItemLinks.AddLink(item);
		}

		public void AddItems(BarItem[] items)
		{
			foreach (BarItem i in items)
				AddItem(i);
		}

		public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
		{
			int index = beforeLink == null ? ItemLinks.Count : ItemLinks.IndexOf(beforeLink);
			return ItemLinks.InsertLink(index < 0 ? ItemLinks.Count : index, item);
		}

		public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }
		public void ClearLinks() { ItemLinks.Clear(); }

		void ILinksOwner.LinksChanged()
		{
			Rebuild();
		}

		/// <summary>Fills the ToolStrip with the ToolStrip items of the links.</summary>
		internal void Rebuild()
		{
			if (manager != null && manager.IsUpdating)
				return;
			ToolStrip.SuspendLayout();
			BarManager.FillItems(ToolStrip.Items, ItemLinks, false);
			ToolStrip.ResumeLayout();
			LayoutChanged();
		}

		internal void LayoutChanged()
		{
			manager?.PlaceBar(this);
		}

		public void Dispose()
		{
			Manager = null;
			ToolStrip.Dispose();
		}
	}

	public class Bars : CollectionBase
	{
		private readonly BarManager manager;

		internal Bars(BarManager manager) { this.manager = manager; }

		public Bar this[int index] { get { return (Bar)List[index]; } }

		public Bar this[string name]
		{
			get
			{
				foreach (Bar b in List)
					if (b.BarName == name)
						return b;
				return null;
			}
		}

		public int Add(Bar bar) { return List.Contains(bar) ? List.IndexOf(bar) : List.Add(bar); }

		public void AddRange(Bar[] bars)
		{
			foreach (Bar b in bars)
				Add(b);
		}

		public void Remove(Bar bar) { List.Remove(bar); }
		public int IndexOf(Bar bar) { return List.IndexOf(bar); }
		public bool Contains(Bar bar) { return List.Contains(bar); }

		protected override void OnInsertComplete(int index, object value)
		{
			Bar bar = (Bar)value;
			if (bar.Manager != manager)
				bar.Manager = manager;
			if (!manager.IsInitializing)
				bar.LinksPersistInfo.CreatePendingLinks(bar.ItemLinks);
			bar.Rebuild();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Bar bar = (Bar)value;
			bar.ToolStrip.Parent?.Controls.Remove(bar.ToolStrip);
			if (bar.Manager == manager)
				bar.Manager = null;
		}

		protected override void OnClear()
		{
			foreach (Bar b in List)
				b.ToolStrip.Parent?.Controls.Remove(b.ToolStrip);
		}
	}

	public class BarManagerItems : CollectionBase
	{
		private readonly BarManager manager;

		internal BarManagerItems(BarManager manager) { this.manager = manager; }

		public BarItem this[int index] { get { return (BarItem)List[index]; } }

		public BarItem this[string name]
		{
			get
			{
				foreach (BarItem i in List)
					if (i.Name == name)
						return i;
				return null;
			}
		}

		public int Add(BarItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }

		public void AddRange(BarItem[] items)
		{
			foreach (BarItem i in items)
				Add(i);
		}

		public void Remove(BarItem item) { List.Remove(item); }
		public bool Contains(BarItem item) { return List.Contains(item); }
		public int IndexOf(BarItem item) { return List.IndexOf(item); }

		protected override void OnInsertComplete(int index, object value)
		{
			BarItem item = (BarItem)value;
			if (item.Manager != manager)
				item.Manager = manager;
			if (item.Id < 0)
				item.Id = manager.GetNewItemId();
			BarCustomContainerItem sub = item as BarCustomContainerItem;
			if (sub != null && !manager.IsInitializing)
				sub.LinksPersistInfo.CreatePendingLinks(sub.ItemLinks);
		}
	}

	public class BarDockControls : CollectionBase
	{
		private readonly BarManager manager;

		internal BarDockControls(BarManager manager) { this.manager = manager; }

		public BarDockControl this[int index] { get { return (BarDockControl)List[index]; } }

		public int Add(BarDockControl control) { return List.Contains(control) ? List.IndexOf(control) : List.Add(control); }

		public void AddRange(BarDockControl[] controls)
		{
			foreach (BarDockControl c in controls)
				Add(c);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			BarDockControl c = (BarDockControl)value;
			if (c.Manager != manager)
				c.Manager = manager;
		}
	}

	/// <summary>The strip along one side of the form that holds the bars docked there.</summary>
	public class BarDockControl : Panel
	{
		private BarManager manager;

		public BarDockControl()
		{
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		public BarManager Manager
		{
			get { return manager; }
			set
			{
				manager = value;
				if (manager != null)
					manager.DockControls.Add(this);
			}
		}

		/// <summary>The bar side this control serves, taken from its Dock.</summary>
		public BarDockStyle DockStyle
		{
			get
			{
				switch (Dock)
				{
					case System.Windows.Forms.DockStyle.Top: return BarDockStyle.Top;
					case System.Windows.Forms.DockStyle.Bottom: return BarDockStyle.Bottom;
					case System.Windows.Forms.DockStyle.Left: return BarDockStyle.Left;
					case System.Windows.Forms.DockStyle.Right: return BarDockStyle.Right;
					default: return BarDockStyle.None;
				}
			}
		}

		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			manager?.PlaceAllBars();
		}
	}

	public class BarManagerProperties
	{
	}

	/// <summary>Holds the bars and items of a form and lays the bars out.</summary>
	public class BarManager : Component, ISupportInitialize
	{
		private Control form;
		private int initCount, updateCount, nextId;
		private readonly Dictionary<Control, PopupMenu> popupMenus = new Dictionary<Control, PopupMenu>();

		public BarManager()
		{
			Bars = new Bars(this);
			Items = new BarManagerItems(this);
			DockControls = new BarDockControls(this);
		}

		public BarManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public event ItemClickEventHandler ItemClick;

		public Bars Bars { get; }
		public BarManagerItems Items { get; }
		public BarDockControls DockControls { get; }
		public object Images { get; set; }
		public object LargeImages { get; set; }
		public int MaxItemId { get { return nextId; } set { nextId = Math.Max(nextId, value); } }
		/// <summary>
		/// These customization and menu flags, including ShowFullMenus and links' MostRecentlyUsed,
		/// are only stored here. No customization window, toolbar popup or shortened menus exist in
		/// this stub.
		/// </summary>
		public bool AllowCustomization { get; set; } = true;
		public bool AllowQuickCustomization { get; set; } = true;
		public bool AllowShowToolbarsPopup { get; set; } = true;
		public bool AllowMoveBarOnToolbar { get; set; } = true;
		public bool ShowFullMenus { get; set; }
		/// <summary>
		/// MainMenu and StatusBar only answer Bar.IsMainMenu and Bar.IsStatusBar here. Such bars
		/// are laid out like any other ToolStrip, while DevExpress stretches them and shows them in
		/// menu or status style.
		/// </summary>
		public Bar MainMenu { get; set; }
		public Bar StatusBar { get; set; }
		/// <summary>
		/// Controller is not read in this stub, so its LookAndFeel does not change how the bars
		/// look.
		/// </summary>
		public BarAndDockingController Controller { get; set; }
		public bool CloseButtonAffectAllTabs { get; set; }

		internal bool IsInitializing { get { return initCount > 0; } }
		internal bool IsUpdating { get { return initCount > 0 || updateCount > 0; } }

		public Control Form
		{
			get { return form; }
			set
			{
				form = value;
				if (!IsUpdating)
					PlaceAllBars();
			}
		}

		internal int GetNewItemId() { return nextId++; }

		public void BeginInit() { initCount++; }

		public void EndInit()
		{
			if (initCount > 0 && --initCount == 0)
			{
				foreach (Bar bar in Bars.Cast<Bar>().ToList())
					bar.LinksPersistInfo.CreatePendingLinks(bar.ItemLinks);
				foreach (BarCustomContainerItem item in Items.Cast<BarItem>().OfType<BarCustomContainerItem>().ToList())
					item.LinksPersistInfo.CreatePendingLinks(item.ItemLinks);
				foreach (PopupMenu menu in popups.ToList())
					menu.LinksPersistInfo.CreatePendingLinks(menu.ItemLinks);
				RebuildAll();
			}
		}

		public void BeginUpdate() { updateCount++; }

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				RebuildAll();
		}

		private readonly List<PopupMenu> popups = new List<PopupMenu>();

		internal void AddPopupMenu(PopupMenu menu)
		{
			if (!popups.Contains(menu))
				popups.Add(menu);
		}

		private void RebuildAll()
		{
			if (IsUpdating)
				return;
			foreach (Bar b in Bars)
				b.Rebuild();
			PlaceAllBars();
		}

		internal void RaiseItemClick(ItemClickEventArgs e)
		{
			ItemClick?.Invoke(this, e);
		}

		internal void PlaceAllBars()
		{
			foreach (Bar b in Bars)
				PlaceBar(b);
		}

		/// <summary>Puts a bar's ToolStrip in the dock control of its side (made when the form has none).</summary>
		internal void PlaceBar(Bar bar)
		{
			if (IsUpdating)
				return;
			// A bar docked None or Standalone is hidden in this stub. In DevExpress, None shows
			// the bar floating in its own window, and Standalone shows it in a standalone dock
			// control.
			bool show = bar.Visible && !bar.OptionsBar.Hidden && bar.DockStyle != BarDockStyle.None && bar.DockStyle != BarDockStyle.Standalone;
			BarDockControl dock = show ? GetDockControl(bar.DockStyle) : null;
			ToolStrip strip = bar.ToolStrip;
			if (dock == null)
			{
				strip.Visible = false;
				return;
			}
			strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
				: bar.DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
			if (bar.DockStyle == BarDockStyle.Left || bar.DockStyle == BarDockStyle.Right)
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			if (strip.Parent != dock)
				dock.Controls.Add(strip);
			strip.Visible = true;
		}

		private BarDockControl GetDockControl(BarDockStyle style)
		{
			foreach (BarDockControl c in DockControls)
				if (c.DockStyle == style)
					return c;
			if (form == null)
				return null;
			BarDockControl created = new BarDockControl { CausesValidation = false };
			created.Dock = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left
				: style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
			created.Manager = this;
			form.Controls.Add(created);
			return created;
		}

		/// <summary>Fills a ToolStrip item list from links (containers expand in place, BeginGroup adds separators).</summary>
		internal static void FillItems(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
		{
			foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToArray())
				target.Remove(old);
			foreach (BarItemLink link in links)
			{
				if (link.BeginGroup && target.Count > 0)
					target.Add(new ToolStripSeparator());
				BarLinkContainerItem container = link.Item as BarLinkContainerItem;
				if (container != null)
				{
					foreach (BarItemLink inner in container.ItemLinks)
					{
						if (inner.BeginGroup && target.Count > 0)
							target.Add(new ToolStripSeparator());
						target.Add(inner.CreateToolStripItem(inMenu));
					}
					continue;
				}
				target.Add(link.CreateToolStripItem(inMenu));
			}
		}

		public void SetPopupContextMenu(Control control, PopupMenu menu)
		{
			if (control == null)
				return;
			if (popupMenus.ContainsKey(control))
				control.MouseUp -= Control_MouseUp;
			if (menu == null)
			{
				popupMenus.Remove(control);
				return;
			}
			popupMenus[control] = menu;
			control.MouseUp += Control_MouseUp;
		}

		public PopupMenu GetPopupContextMenu(Control control)
		{
			PopupMenu m;
			return control != null && popupMenus.TryGetValue(control, out m) ? m : null;
		}

		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			Control c = (Control)sender;
			PopupMenu m;
			if (popupMenus.TryGetValue(c, out m))
				m.ShowPopup(c.PointToScreen(e.Location));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (Control c in popupMenus.Keys)
					c.MouseUp -= Control_MouseUp;
				popupMenus.Clear();
			}
			base.Dispose(disposing);
		}
	}

	public class BarAndDockingController : Component
	{
		public static BarAndDockingController Default { get; } = new BarAndDockingController();

		public BarAndDockingController() { }
		public BarAndDockingController(IContainer container) { container?.Add(this); }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
	}

	/// <summary>A context menu of bar items, shown as a ContextMenuStrip.</summary>
	public class PopupMenu : Component, ILinksOwner, ISupportInitialize
	{
		private BarManager manager;
		private ContextMenuStrip strip;

		public PopupMenu()
		{
			ItemLinks = new BarItemLinkCollection(this);
			LinksPersistInfo = new LinksInfo(this);
		}

		public PopupMenu(IContainer container) : this() { container?.Add(this); }

		public PopupMenu(BarManager manager) : this() { Manager = manager; }

		public event CancelEventHandler BeforePopup;
		public event EventHandler Popup;
		public event EventHandler CloseUp;

		public BarItemLinkCollection ItemLinks { get; }
		public LinksInfo LinksPersistInfo { get; }
		public string Name { get; set; }
		/// <summary>
		/// ShowCaption and MenuCaption are not shown in this stub. DevExpress draws MenuCaption as
		/// a header over the menu's items when ShowCaption is set.
		/// </summary>
		public bool ShowCaption { get; set; }
		public string MenuCaption { get; set; }
		public bool Visible { get { return strip != null && strip.Visible; } }

		public BarManager Manager
		{
			get { return manager; }
			set
			{
				manager = value;
				manager?.AddPopupMenu(this);
				if (manager != null && !manager.IsInitializing)
					LinksPersistInfo.CreatePendingLinks(ItemLinks);
			}
		}

		public BarItemLink AddItem(BarItem item)
		{
			if (item.Manager == null)
				item.Manager = manager;
			return ItemLinks.AddLink(item);
		}

		public void AddItems(BarItem[] items)
		{
			foreach (BarItem i in items)
				AddItem(i);
		}

		public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
		{
			int index = beforeLink == null ? ItemLinks.Count : ItemLinks.IndexOf(beforeLink);
			return ItemLinks.InsertLink(index < 0 ? ItemLinks.Count : index, item);
		}

		public void RemoveLink(BarItemLink link) { ItemLinks.Remove(link); }
		public void ClearLinks() { ItemLinks.Clear(); }

		private int updateCount;

		/// <summary>Holds back refilling the shown menu until EndUpdate.</summary>
		public void BeginUpdate() { updateCount++; }

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				((ILinksOwner)this).LinksChanged();
		}

		public void BeginInit() { }

		public void EndInit() { }

		void ILinksOwner.LinksChanged()
		{
			if (updateCount == 0 && strip != null && strip.Visible)
				BarManager.FillItems(strip.Items, ItemLinks, true);
		}

		internal void FillDropDown(ToolStripDropDown dropDown)
		{
			BarManager.FillItems(dropDown.Items, ItemLinks, true);
		}

		/// <summary>Shows the menu at a point of the screen.</summary>
		public void ShowPopup(Point screenPoint)
		{
			CancelEventArgs e = new CancelEventArgs();
			BeforePopup?.Invoke(this, e);
			if (e.Cancel)
				return;
			if (strip == null)
			{
				strip = new ContextMenuStrip();
				strip.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
			}
			BarManager.FillItems(strip.Items, ItemLinks, true);
			Popup?.Invoke(this, EventArgs.Empty);
			if (strip.Items.Count > 0)
				strip.Show(screenPoint);
		}

		public void ShowPopup(BarManager manager, Point screenPoint)
		{
			Manager = manager;
			ShowPopup(screenPoint);
		}

		public void HidePopup()
		{
			strip?.Close();
		}

		/// <summary>The ContextMenuStrip the menu is shown in, filled with the current links.</summary>
		public ContextMenuStrip GetContextMenuStrip()
		{
			if (strip == null)
			{
				strip = new ContextMenuStrip();
				strip.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
			}
			BarManager.FillItems(strip.Items, ItemLinks, true);
			return strip;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				strip?.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>A panel shown as a drop-down (hosted in a ToolStripDropDown).</summary>
	public class PopupControlContainer : Panel, ISupportInitialize
	{
		private ToolStripDropDown dropDown;

		public PopupControlContainer() { }
		public PopupControlContainer(IContainer container) { container?.Add(this); }

		public BarManager Manager { get; set; }
		/// <summary>
		/// ShowCloseButton and ShowSizeGrip are not read here, so the drop-down has neither a close
		/// button nor a size grip. In DevExpress these settings add them to the popup.
		/// </summary>
		public bool ShowCloseButton { get; set; }
		public bool ShowSizeGrip { get; set; }
		public bool CloseOnOuterMouseClick { get; set; } = true;

		public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Simple; }
			set { base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public event EventHandler Popup;
		public event EventHandler CloseUp;

		public void ShowPopup(Point screenPoint)
		{
			if (dropDown == null)
			{
				dropDown = new ToolStripDropDown { AutoClose = CloseOnOuterMouseClick, Padding = System.Windows.Forms.Padding.Empty };
				dropDown.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
			}
			dropDown.Items.Clear();
			Parent?.Controls.Remove(this);
			Visible = true;
			dropDown.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = System.Windows.Forms.Padding.Empty });
			Popup?.Invoke(this, EventArgs.Empty);
			dropDown.Show(screenPoint);
		}

		/// <summary>Shows the panel at a point of the screen for the given manager.</summary>
		public void ShowPopup(BarManager manager, Point screenPoint)
		{
			if (manager != null)
				Manager = manager;
			ShowPopup(screenPoint);
		}

		public void HidePopup()
		{
			dropDown?.Close();
		}

		public void BeginInit() { }

		public void EndInit() { }
	}
}
