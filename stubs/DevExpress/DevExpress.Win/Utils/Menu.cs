// Stand-in for DevExpress: DevExpress.Utils.Menu (DXMenuItem, DXSubMenuItem, DXPopupMenu) and DXMouseEventArgs.
// A DX menu is a list of items that is shown as a ContextMenuStrip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class DXMouseEventArgs : MouseEventArgs
	{
		public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }

		public bool Handled { get; set; }

		public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
		{
			// This stub always builds a new DXMouseEventArgs, even when e already is one, so
			// setting Handled on the result does not reach the caller's arguments. DevExpress
			// gives back the same instance when e is already a DXMouseEventArgs.
			MouseEventArgs me = e as MouseEventArgs;
			if (me != null)
				return new DXMouseEventArgs(me.Button, me.Clicks, me.X, me.Y, me.Delta);
			Point p = control.PointToClient(Control.MousePosition);
			return new DXMouseEventArgs(Control.MouseButtons, 0, p.X, p.Y, 0);
		}
	}
}

namespace DevExpress.Utils.Menu
{
	public class DXMenuItem
	{
		public DXMenuItem() { }

		public DXMenuItem(string caption) { Caption = caption; }

		public DXMenuItem(string caption, EventHandler click) : this(caption)
		{
			if (click != null)
				Click += click;
		}

		public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click)
		{
			Image = image;
		}

		public event EventHandler Click;

		public string Caption { get; set; }
		public Image Image { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool BeginGroup { get; set; }
		public object Tag { get; set; }
		public Keys Shortcut { get; set; }

		public void GenerateClickEvent()
		{
			Click?.Invoke(this, EventArgs.Empty);
		}

		internal virtual ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = this };
			item.Click += (s, e) => GenerateClickEvent();
			return item;
		}
	}

	public class DXMenuCheckItem : DXMenuItem
	{
		public DXMenuCheckItem() { }
		public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }

		public bool Checked { get; set; }

		internal override ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
			item.Checked = Checked;
			item.Click += (s, e) => Checked = !Checked;
			return item;
		}
	}

	public class DXMenuItemCollection : IEnumerable<DXMenuItem>
	{
		private readonly List<DXMenuItem> items = new List<DXMenuItem>();

		public int Count { get { return items.Count; } }
		public DXMenuItem this[int index] { get { return items[index]; } }

		public int Add(DXMenuItem item)
		{
			items.Add(item);
			return items.Count - 1;
		}

		public void Insert(int index, DXMenuItem item) { items.Insert(index, item); }
		public void Remove(DXMenuItem item) { items.Remove(item); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Clear() { items.Clear(); }
		public bool Contains(DXMenuItem item) { return items.Contains(item); }
		public int IndexOf(DXMenuItem item) { return items.IndexOf(item); }

		public IEnumerator<DXMenuItem> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	public class DXSubMenuItem : DXMenuItem
	{
		public DXSubMenuItem() { }
		public DXSubMenuItem(string caption) : base(caption) { }

		public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

		internal override ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem item = (ToolStripMenuItem)base.CreateToolStripItem();
			foreach (DXMenuItem child in Items)
				if (child.Visible)
				{
					if (child.BeginGroup && item.DropDownItems.Count > 0)
						item.DropDownItems.Add(new ToolStripSeparator());
					item.DropDownItems.Add(child.CreateToolStripItem());
				}
			return item;
		}
	}

	public class DXPopupMenu : DXSubMenuItem
	{
		public DXPopupMenu() { }

		public event EventHandler BeforePopup;
		public event EventHandler CloseUp;

		/// <summary>Shows the items as a ContextMenuStrip at a point of a control.</summary>
		public void ShowPopup(Control control, Point pos)
		{
			BeforePopup?.Invoke(this, EventArgs.Empty);
			ContextMenuStrip strip = new ContextMenuStrip();
			foreach (DXMenuItem child in Items)
				if (child.Visible)
				{
					if (child.BeginGroup && strip.Items.Count > 0)
						strip.Items.Add(new ToolStripSeparator());
					strip.Items.Add(child.CreateToolStripItem());
				}
			if (strip.Items.Count == 0)
			{
				strip.Dispose();
				return;
			}
			strip.Closed += (s, e) => { CloseUp?.Invoke(this, EventArgs.Empty); };
			strip.Show(control, pos);
		}
	}
}
