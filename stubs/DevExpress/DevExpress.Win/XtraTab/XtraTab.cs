// Stand-in for DevExpress: DevExpress.XtraTab (XtraTabControl on TabControl, XtraTabPage on TabPage, page change
// events, header location) and the view-info/painter/registrator types of DevExpress.XtraTab.ViewInfo, .Drawing
// and .Registrator that custom tab styles derive from. The Windows Forms TabControl draws the headers; the view
// info is read from its tab rectangles, and a style's handler still gets the mouse-down on the headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Drawing;
using DevExpress.XtraTab.Registrator;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
	public enum TabHeaderLocation { Top, Bottom, Left, Right }

	public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageAndTabControlHeader, InAllTabPagesAndTabControlHeader, InTabControlHeader }

	public interface IXtraTab
	{
		Control OwnerControl { get; }
		IXtraTabPage GetTabPage(int index);
		int PageCount { get; }
	}

	public interface IXtraTabPage
	{
		string Text { get; }
	}

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class TabPageChangingEventArgs : TabPageChangedEventArgs
	{
		public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
		public bool Cancel { get; set; }
	}

	public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

	public class XtraTabPage : TabPage, IXtraTabPage
	{
		private bool pageVisible = true;

		public XtraTabPage() { }
		public XtraTabPage(string text) : base(text) { }

		internal XtraTabControl Owner { get; set; }

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public Image Image { get; set; }
		public string Tooltip { get; set; }
		public DefaultBoolean ShowCloseButton { get; set; }

		public XtraTabControl TabControl { get { return Owner ?? Parent as XtraTabControl; } }

		public bool PageEnabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		/// <summary>A hidden page is taken out of the TabControl and put back at its place when shown again.</summary>
		public bool PageVisible
		{
			get { return pageVisible; }
			set
			{
				if (pageVisible == value)
					return;
				pageVisible = value;
				Owner?.OnPageVisibleChanged(this);
			}
		}
	}

	public class XtraTabPageCollection : IEnumerable<XtraTabPage>
	{
		private readonly XtraTabControl owner;
		private readonly List<XtraTabPage> pages = new List<XtraTabPage>();

		internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

		public int Count { get { return pages.Count; } }
		public XtraTabPage this[int index] { get { return pages[index]; } }

		public XtraTabPage Add(string text)
		{
			XtraTabPage page = new XtraTabPage(text);
			Add(page);
			return page;
		}

		public void Add(XtraTabPage page)
		{
			Insert(pages.Count, page);
		}

		public void AddRange(XtraTabPage[] newPages)
		{
			foreach (XtraTabPage p in newPages)
				Add(p);
		}

		public void Insert(int index, XtraTabPage page)
		{
			if (pages.Contains(page))
				return;
			pages.Insert(Math.Max(0, Math.Min(index, pages.Count)), page);
			page.Owner = owner;
			owner.SyncPages();
		}

		public void Remove(XtraTabPage page)
		{
			if (!pages.Remove(page))
				return;
			page.Owner = null;
			owner.SyncPages();
		}

		public void RemoveAt(int index) { Remove(pages[index]); }

		public void Clear()
		{
			foreach (XtraTabPage p in pages)
				p.Owner = null;
			pages.Clear();
			owner.SyncPages();
		}

		public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }
		public bool Contains(XtraTabPage page) { return pages.Contains(page); }

		public IEnumerator<XtraTabPage> GetEnumerator() { return pages.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
	}

	/// <summary>
	/// Derives from the Windows Forms TabControl, unlike DevExpress, whose tab control draws its
	/// own headers; the new TabPages hides the base collection, which holds only the visible pages.
	/// </summary>
	public class XtraTabControl : TabControl, IXtraTab, ISupportInitialize
	{
		private readonly LookAndFeelLink lookAndFeel;
		private XtraTabPage shownPage;
		private bool syncing, cancelNextSelect;
		private TabHeaderLocation headerLocation;
		private DefaultBoolean showTabHeader = DefaultBoolean.Default;
		private string paintStyleName = "Default";
		private BaseTabHandler handler;

		public XtraTabControl()
		{
			TabPages = new XtraTabPageCollection(this);
			lookAndFeel = new LookAndFeelLink(this, s => { });
		}

		public event TabPageChangedEventHandler SelectedPageChanged;
		public event TabPageChangingEventHandler SelectedPageChanging;
		/// <summary>
		/// Never raised in this stub, which shows no close buttons whatever ClosePageButtonShowMode
		/// holds.
		/// </summary>
		public event EventHandler CloseButtonClick;

		public new XtraTabPageCollection TabPages { get; }
		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// BorderStyle, BorderStylePage, HeaderAutoFill, ShowHeaderFocus, Appearance and the
		/// look-and-feel settings are only stored here; the base TabControl draws the same way
		/// whatever they hold.
		/// </summary>
		public BorderStyles BorderStyle { get; set; }
		public BorderStyles BorderStylePage { get; set; }
		public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
		public DefaultBoolean HeaderAutoFill { get; set; }
		public DefaultBoolean ShowHeaderFocus { get; set; }

		public string PaintStyleName
		{
			get { return paintStyleName; }
			set
			{
				paintStyleName = value ?? "Default";
				BaseViewInfoRegistrator r = PaintStyleCollection.DefaultPaintStyles[paintStyleName];
				handler = r == null ? null : r.CreateHandler(this);
			}
		}

		public TabHeaderLocation HeaderLocation
		{
			get { return headerLocation; }
			set
			{
				headerLocation = value;
				Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left
					: value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
				if (value == TabHeaderLocation.Left || value == TabHeaderLocation.Right)
					Multiline = true;
			}
		}

		/// <summary>With False the tab headers are made too small to see, leaving only the pages.</summary>
		public DefaultBoolean ShowTabHeader
		{
			get { return showTabHeader; }
			set
			{
				showTabHeader = value;
				// DevExpress hides the header strip, but here the headers are only shrunk to flat
				// buttons one pixel high rather than removed.
				if (value == DefaultBoolean.False)
				{
					Appearance_ = System.Windows.Forms.TabAppearance.FlatButtons;
					ItemSize = new Size(0, 1);
					SizeMode = TabSizeMode.Fixed;
				}
				else
				{
					Appearance_ = System.Windows.Forms.TabAppearance.Normal;
					SizeMode = TabSizeMode.Normal;
				}
			}
		}

		private TabAppearance Appearance_
		{
			get { return base.Appearance; }
			set { base.Appearance = value; }
		}

		private XtraTabPage pendingSelected;

		/// <summary>The page shown; a page not yet added is selected once it is.</summary>
		public XtraTabPage SelectedTabPage
		{
			get { return base.SelectedTab as XtraTabPage; }
			set
			{
				pendingSelected = null;
				if (value != null && value.Parent == this)
					base.SelectedTab = value;
				else if (value != null)
					pendingSelected = value;
			}
		}

		public int SelectedTabPageIndex
		{
			get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
			set
			{
				if (value >= 0 && value < TabPages.Count)
					SelectedTabPage = TabPages[value];
			}
		}

		Control IXtraTab.OwnerControl { get { return this; } }
		IXtraTabPage IXtraTab.GetTabPage(int index) { return TabPages[index]; }
		int IXtraTab.PageCount { get { return TabPages.Count; } }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Puts the visible pages of TabPages into the TabControl in their order.</summary>
		internal void SyncPages()
		{
			syncing = true;
			try
			{
				XtraTabPage selected = SelectedTabPage;
				List<XtraTabPage> visible = TabPages.Where(p => p.PageVisible).ToList();
				bool same = base.TabPages.Count == visible.Count;
				for (int i = 0; same && i < visible.Count; i++)
					same = base.TabPages[i] == visible[i];
				if (!same)
				{
					SuspendLayout();
					base.TabPages.Clear();
					base.TabPages.AddRange(visible.ToArray());
					ResumeLayout();
					if (pendingSelected != null && visible.Contains(pendingSelected))
					{
						selected = pendingSelected;
						pendingSelected = null;
					}
					if (selected != null && visible.Contains(selected))
						base.SelectedTab = selected;
				}
			}
			finally
			{
				syncing = false;
			}
			RaiseIfChanged();
		}

		internal void OnPageVisibleChanged(XtraTabPage page)
		{
			SyncPages();
		}

		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			base.OnSelecting(e);
			if (syncing || e.Cancel)
				return;
			if (cancelNextSelect)
			{
				cancelNextSelect = false;
				e.Cancel = true;
				return;
			}
			TabPageChangingEventArgs args = new TabPageChangingEventArgs(shownPage, e.TabPage as XtraTabPage);
			SelectedPageChanging?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			RaiseIfChanged();
		}

		private void RaiseIfChanged()
		{
			XtraTabPage now = SelectedTabPage;
			if (now == shownPage)
				return;
			XtraTabPage prev = shownPage;
			shownPage = now;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, now));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (handler != null && handler.ProcessMouseDown(e))
				cancelNextSelect = true;
			base.OnMouseDown(e);
			cancelNextSelect = false;
		}

		/// <summary>The header layout read from the TabControl's tab rectangles.</summary>
		internal BaseTabControlViewInfo CreateViewInfo()
		{
			// There is always one header row, even when Multiline wraps the tabs onto several
			// rows, while DevExpress gives one row view info per header row.
			BaseTabControlViewInfo info = new BaseTabControlViewInfo(this);
			BaseTabRowViewInfo row = new BaseTabRowViewInfo();
			Rectangle bounds = Rectangle.Empty;
			for (int i = 0; i < base.TabPages.Count; i++)
			{
				Rectangle r = GetTabRect(i);
				bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
				BaseTabPageViewInfo pageInfo = new BaseTabPageViewInfo((XtraTabPage)base.TabPages[i]) { Bounds = r };
				row.Pages.Add(pageInfo);
				if (base.TabPages[i] == SelectedTab)
					info.SelectedTabPageViewInfo = pageInfo;
			}
			if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
				bounds = new Rectangle(0, bounds.Y, Width, bounds.Height);
			row.Bounds = bounds;
			info.HeaderInfo.Rows.Add(row);
			info.HeaderInfo.Bounds = bounds;
			return info;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraTab.ViewInfo
{
	public enum XtraTabHitTest { None, PageHeader, PageHeaderButtons, PageClient }

	public class XtraTabHitInfo
	{
		public XtraTabHitTest HitTest { get; set; }
		public XtraTabPage Page { get; set; }
		public Point HitPoint { get; set; }
	}

	public class BaseTabPageViewInfo
	{
		public BaseTabPageViewInfo(XtraTabPage page) { Page = page; }
		public XtraTabPage Page { get; }
		public Rectangle Bounds { get; set; }
		public bool AllowDraw { get; set; } = true;
	}

	public class BaseTabPageViewInfoCollection : List<BaseTabPageViewInfo>
	{
		public BaseTabPageViewInfo this[IXtraTabPage page]
		{
			get { return Find(p => p.Page == page); }
		}
	}

	public class BaseTabRowViewInfo
	{
		public BaseTabPageViewInfoCollection Pages { get; } = new BaseTabPageViewInfoCollection();
		public Rectangle Bounds { get; set; }
	}

	public class BaseTabHeaderViewInfo
	{
		public List<BaseTabRowViewInfo> Rows { get; } = new List<BaseTabRowViewInfo>();
		public Rectangle Bounds { get; set; }
		public Rectangle ButtonsBounds { get; set; }
		public bool UseReversePainter { get; set; }
		public bool DrawSelectedPageLast { get; set; } = true;
	}

	public class BaseTabControlViewInfo
	{
		private readonly XtraTabControl owner;

		public BaseTabControlViewInfo(XtraTabControl owner) { this.owner = owner; }

		public BaseTabHeaderViewInfo HeaderInfo { get; } = new BaseTabHeaderViewInfo();
		public BaseTabPageViewInfo SelectedTabPageViewInfo { get; set; }

		/// <summary>
		/// Never gives PageHeaderButtons, because the stub has no header buttons.
		/// </summary>
		public XtraTabHitInfo CalcHitInfo(Point pt)
		{
			XtraTabHitInfo hit = new XtraTabHitInfo { HitPoint = pt };
			foreach (BaseTabRowViewInfo row in HeaderInfo.Rows)
				foreach (BaseTabPageViewInfo p in row.Pages)
					if (p.Bounds.Contains(pt))
					{
						hit.HitTest = XtraTabHitTest.PageHeader;
						hit.Page = p.Page;
						return hit;
					}
			if (owner != null && owner.DisplayRectangle.Contains(pt))
				hit.HitTest = XtraTabHitTest.PageClient;
			return hit;
		}
	}

	/// <summary>Takes the mouse on a tab control of one paint style; OnMouseDown returning true keeps the click from selecting a page.</summary>
	public class BaseTabHandler
	{
		private readonly IXtraTab tabControl;

		public BaseTabHandler(IXtraTab tabControl) { this.tabControl = tabControl; }

		public XtraTabHitInfo DownHitInfo { get; set; }

		protected BaseTabControlViewInfo ViewInfo
		{
			get
			{
				XtraTabControl c = tabControl.OwnerControl as XtraTabControl;
				return c == null ? new BaseTabControlViewInfo(null) : c.CreateViewInfo();
			}
		}

		protected virtual bool OnMouseDown(MouseEventArgs e)
		{
			DownHitInfo = ViewInfo.CalcHitInfo(e.Location);
			return false;
		}

		internal bool ProcessMouseDown(MouseEventArgs e) { return OnMouseDown(e); }
	}
}

namespace DevExpress.XtraTab.Drawing
{
	public class TabDrawArgs
	{
		public TabDrawArgs(Graphics graphics, BaseTabControlViewInfo viewInfo, Rectangle bounds)
		{
			Graphics = graphics;
			ViewInfo = viewInfo;
			Bounds = bounds;
		}

		public Graphics Graphics { get; }
		public BaseTabControlViewInfo ViewInfo { get; }
		public Rectangle Bounds { get; }
	}

	/// <summary>The painter of a paint style. The Windows Forms TabControl draws the tabs itself, so no painter is called here.</summary>
	public class BaseTabPainter
	{
		public BaseTabPainter(IXtraTab tabControl) { TabControl = tabControl; }

		public IXtraTab TabControl { get; }

		protected virtual void DrawHeaderRow(TabDrawArgs e, BaseTabRowViewInfo rowInfo)
		{
			DrawHeaderRowBackground(e, rowInfo);
			foreach (BaseTabPageViewInfo page in rowInfo.Pages)
				if (page.AllowDraw)
					DrawPage(e, rowInfo, page);
		}

		protected virtual void DrawHeaderRowBackground(TabDrawArgs e, BaseTabRowViewInfo rowInfo) { }

		protected virtual void DrawPage(TabDrawArgs e, BaseTabRowViewInfo rowInfo, BaseTabPageViewInfo pageInfo) { }
	}

	public class SkinTabPainter : BaseTabPainter
	{
		public SkinTabPainter(IXtraTab tabControl) : base(tabControl) { }
	}
}

namespace DevExpress.XtraTab.Registrator
{
	/// <summary>Names a paint style and makes its painter and mouse handler.</summary>
	public abstract class BaseViewInfoRegistrator
	{
		public abstract string ViewName { get; }
		public virtual BaseTabPainter CreatePainter(IXtraTab tabControl) { return new BaseTabPainter(tabControl); }
		public virtual BaseTabHandler CreateHandler(IXtraTab tabControl) { return new BaseTabHandler(tabControl); }
	}

	public class SkinViewInfoRegistrator : BaseViewInfoRegistrator
	{
		public override string ViewName { get { return "Skin"; } }
		public override BaseTabPainter CreatePainter(IXtraTab tabControl) { return new SkinTabPainter(tabControl); }
	}

	public class PaintStyleCollection : CollectionBase
	{
		/// <summary>
		/// Starts empty in this stub, unlike DevExpress, whose collection already holds the
		/// built-in styles. A paint style name therefore gets no handler until its registrator is
		/// added, so setting PaintStyleName to a built-in name leaves the handler null.
		/// </summary>
		public static PaintStyleCollection DefaultPaintStyles { get; } = new PaintStyleCollection();

		public BaseViewInfoRegistrator this[int index] { get { return (BaseViewInfoRegistrator)List[index]; } }

		public BaseViewInfoRegistrator this[string viewName]
		{
			get
			{
				foreach (BaseViewInfoRegistrator r in List)
					if (r.ViewName == viewName)
						return r;
				return null;
			}
		}

		/// <summary>Adds a style; one of the same name already there is replaced.</summary>
		public void Add(BaseViewInfoRegistrator registrator)
		{
			BaseViewInfoRegistrator existing = this[registrator.ViewName];
			if (existing != null)
				List.Remove(existing);
			List.Add(registrator);
		}
	}
}
