// Stand-in for DevExpress: DevExpress.XtraBars.Docking (DockManager, DockPanel). A dock panel is a Panel with a
// caption docked to one side of the manager's form, with a Splitter beside it; dragging the splitter raises
// Sizing (which may cancel), and the panel's ControlContainer holds the docked controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

	public enum DockVisibility { Visible, Hidden, AutoHide }

	public class DockingEventArgs : CancelEventArgs
	{
		public DockingEventArgs(DockPanel panel, DockingStyle dock) { Panel = panel; Dock = dock; }
		public DockPanel Panel { get; }
		public DockingStyle Dock { get; }
	}

	public delegate void DockingEventHandler(object sender, DockingEventArgs e);

	public class SizingEventArgs : CancelEventArgs
	{
		public SizingEventArgs(DockPanel panel, Size newSize) { Panel = panel; NewSize = newSize; }
		public DockPanel Panel { get; }
		public Size NewSize { get; }
	}

	public delegate void SizingEventHandler(object sender, SizingEventArgs e);

	public class PopupMenuShowingEventArgs : CancelEventArgs
	{
		public PopupMenuShowingEventArgs(DockPanel panel) { Panel = panel; }
		public DockPanel Panel { get; }
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class DockingOptions
	{
		public bool FloatOnDblClick { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowMaximizeButton { get; set; } = true;
		public bool ShowAutoHideButton { get; set; } = true;
		public bool HideImmediatelyOnAutoHide { get; set; }
	}

	public class DockPanelOptions
	{
		public bool AllowFloating { get; set; } = true;
		public bool AllowDockFill { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowAutoHideButton { get; set; } = true;
		public bool ShowMaximizeButton { get; set; } = true;
	}

	/// <summary>The client area of a dock panel.</summary>
	public class ControlContainer : Panel
	{
	}

	public class DockPanel : Panel
	{
		private readonly Label caption;
		private DockingStyle dock;
		private DockVisibility visibility = DockVisibility.Visible;

		public DockPanel()
		{
			ControlContainer = new ControlContainer { Dock = System.Windows.Forms.DockStyle.Fill };
			caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
			Controls.Add(ControlContainer);
			Controls.Add(caption);
			caption.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) Manager?.RaisePopupMenuShowing(this); };
		}

		public DockManager Manager { get; internal set; }
		public ControlContainer ControlContainer { get; }
		public DockPanelOptions Options { get; } = new DockPanelOptions();
		public string ID { get; set; }
		public Image Image { get; set; }
		public string TabText { get; set; }
		public Size FloatSize { get; set; }
		public Point FloatLocation { get; set; }
		internal Splitter Splitter { get; set; }

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; caption.Text = value; }
		}

		/// <summary>The side of the form the panel is docked to.</summary>
		public new DockingStyle Dock
		{
			get { return dock; }
			set
			{
				if (value == DockingStyle.Float && Manager != null && !Manager.RaiseDocking(this, value))
					return;
				dock = value;
				base.Dock = ToDockStyle(value);
				if (Splitter != null)
				{
					Splitter.Dock = base.Dock == System.Windows.Forms.DockStyle.Fill || base.Dock == System.Windows.Forms.DockStyle.None ? System.Windows.Forms.DockStyle.Left : base.Dock;
					Splitter.Visible = value != DockingStyle.Fill && value != DockingStyle.Float && Visible;
				}
			}
		}

		public DockVisibility Visibility
		{
			get { return visibility; }
			set
			{
				visibility = value;
				Visible = value != DockVisibility.Hidden;
				if (Splitter != null)
					Splitter.Visible = Visible && dock != DockingStyle.Fill;
			}
		}

		internal static System.Windows.Forms.DockStyle ToDockStyle(DockingStyle style)
		{
			switch (style)
			{
				case DockingStyle.Top: return System.Windows.Forms.DockStyle.Top;
				case DockingStyle.Bottom: return System.Windows.Forms.DockStyle.Bottom;
				case DockingStyle.Left: return System.Windows.Forms.DockStyle.Left;
				case DockingStyle.Right: return System.Windows.Forms.DockStyle.Right;
				case DockingStyle.Fill: return System.Windows.Forms.DockStyle.Fill;
				default: return System.Windows.Forms.DockStyle.None;
			}
		}

		public void Close()
		{
			Visibility = DockVisibility.Hidden;
		}

		public void Show()
		{
			Visibility = DockVisibility.Visible;
		}
	}

	public class DockPanelCollection : IEnumerable<DockPanel>
	{
		private readonly List<DockPanel> panels = new List<DockPanel>();

		public int Count { get { return panels.Count; } }
		public DockPanel this[int index] { get { return panels[index]; } }

		public DockPanel this[string name]
		{
			get { return panels.FirstOrDefault(p => p.Name == name) ?? panels.FirstOrDefault(p => p.Text == name); }
		}

		internal void Add(DockPanel panel) { panels.Add(panel); }
		internal void Remove(DockPanel panel) { panels.Remove(panel); }
		internal void Clear() { panels.Clear(); }
		public int IndexOf(DockPanel panel) { return panels.IndexOf(panel); }
		public bool Contains(DockPanel panel) { return panels.Contains(panel); }

		public IEnumerator<DockPanel> GetEnumerator() { return panels.ToList().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class DockManager : Component, ISupportInitialize
	{
		private Control form;

		public DockManager() { }
		public DockManager(IContainer container) { container?.Add(this); }

		public event DockingEventHandler Docking;
		public event SizingEventHandler Sizing;
		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public DockingOptions DockingOptions { get; } = new DockingOptions();
		public DockPanelCollection Panels { get; } = new DockPanelCollection();
		/// <summary>
		/// RootPanels returns the same collection as Panels in this stub, while in DevExpress it
		/// holds only the top-level panels.
		/// </summary>
		public DockPanelCollection RootPanels { get { return Panels; } }
		public List<string> TopZIndexControls { get; } = new List<string>();
		public object Images { get; set; }
		public BarAndDockingController Controller { get; set; }

		public Control Form
		{
			get { return form; }
			// Setting Form only stores it here, and panels added earlier are not put on the form,
			// unlike DevExpress, which attaches the manager to the form.
			set { form = value; }
		}

		/// <summary>
		/// BeginInit and EndInit do nothing in this stub.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
		public void BeginUpdate() { form?.SuspendLayout(); }
		public void EndUpdate() { form?.ResumeLayout(); }

		/// <summary>Adds a panel docked to a side of the form, with a splitter to size it.</summary>
		public DockPanel AddPanel(DockingStyle dock)
		{
			DockPanel panel = new DockPanel { Manager = this, Size = new Size(200, 200) };
			Splitter splitter = new Splitter { MinExtra = 20, MinSize = 20 };
			panel.Splitter = splitter;
			panel.Dock = dock;
			splitter.SplitterMoving += (s, e) =>
			{
				Size newSize = panel.Size;
				switch (panel.Dock)
				{
					case DockingStyle.Left: newSize.Width = e.SplitX - panel.Left; break;
					case DockingStyle.Right: newSize.Width = panel.Right - e.SplitX; break;
					case DockingStyle.Top: newSize.Height = e.SplitY - panel.Top; break;
					case DockingStyle.Bottom: newSize.Height = panel.Bottom - e.SplitY; break;
				}
				SizingEventArgs args = new SizingEventArgs(panel, newSize);
				Sizing?.Invoke(this, args);
				if (args.Cancel)
				{
					e.SplitX = panel.Dock == DockingStyle.Right ? panel.Left : panel.Right;
					e.SplitY = panel.Dock == DockingStyle.Bottom ? panel.Top : panel.Bottom;
				}
			};
			Panels.Add(panel);
			if (form != null)
			{
				form.Controls.Add(splitter);
				form.Controls.Add(panel);
				splitter.BringToFront();
				panel.SendToBack();
				splitter.SendToBack();
				panel.SendToBack();
				foreach (Control c in form.Controls.Cast<Control>().ToArray())
					if (TopZIndexControls.Contains(c.GetType().FullName))
						c.SendToBack();
			}
			return panel;
		}

		public void RemovePanel(DockPanel panel)
		{
			Panels.Remove(panel);
			panel.Splitter?.Parent?.Controls.Remove(panel.Splitter);
			panel.Parent?.Controls.Remove(panel);
		}

		public void Clear()
		{
			foreach (DockPanel p in Panels.ToList())
			{
				RemovePanel(p);
				p.Dispose();
			}
			Panels.Clear();
		}

		internal bool RaiseDocking(DockPanel panel, DockingStyle dock)
		{
			DockingEventArgs e = new DockingEventArgs(panel, dock);
			Docking?.Invoke(this, e);
			return !e.Cancel;
		}

		internal void RaisePopupMenuShowing(DockPanel panel)
		{
			// This is raised only by a right-click on the caption, and a Cancel set by a handler
			// is never read, so no menu shows either way, unlike DevExpress, which shows the
			// panel's menu unless the event is cancelled.
			PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(panel));
		}
	}
}
