// Stand-in for DevExpress: DevExpress.Utils super tooltips and the tooltip controller. A SuperToolTip holds
// its lines; the controller shows tooltips through a Windows Forms ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class ToolTipItem
	{
		public string Text { get; set; } = string.Empty;
		public Image Image { get; set; }
		public override string ToString() { return Text; }
	}

	public class ToolTipTitleItem : ToolTipItem
	{
	}

	public class ToolTipSeparatorItem : ToolTipItem
	{
	}

	public class ToolTipItemCollection : List<ToolTipItem>
	{
		public ToolTipItem Add(string text)
		{
			ToolTipItem item = new ToolTipItem { Text = text ?? string.Empty };
			Add(item);
			return item;
		}

		public ToolTipTitleItem AddTitle(string text)
		{
			ToolTipTitleItem item = new ToolTipTitleItem { Text = text ?? string.Empty };
			Add(item);
			return item;
		}
	}

	public class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

		public bool IsEmpty { get { return Items.Count == 0; } }

		/// <summary>The text of all lines, one a line.</summary>
		public override string ToString()
		{
			return string.Join(Environment.NewLine, Items.Where(i => !(i is ToolTipSeparatorItem)).Select(i => i.Text));
		}
	}

	/// <summary>The window a super tooltip is shown in.</summary>
	public class SuperToolTipWindow : Form
	{
	}

	public class KeyShortcut
	{
		public KeyShortcut(Keys key) { Key = key; }
		public Keys Key { get; }
		public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo() { }

		public ToolTipControlInfo(object obj, string text)
		{
			Object = obj;
			Text = text;
		}

		public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType) : this(obj, text)
		{
			Title = title;
			IconType = iconType;
		}

		public object Object { get; set; }
		public string Text { get; set; }
		public string Title { get; set; }
		public ToolTipIconType IconType { get; set; }
		public SuperToolTip SuperTip { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object obj, ToolTipControlInfo info, Point controlMousePosition)
		{
			SelectedControl = control;
			SelectedObject = obj;
			Info = info;
			ControlMousePosition = controlMousePosition;
		}

		public Control SelectedControl { get; }
		public object SelectedObject { get; set; }
		public ToolTipControlInfo Info { get; set; }
		public Point ControlMousePosition { get; }
	}

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>
	/// Shows tooltips for the controls it serves: fixed texts given by SetToolTip, and for the rest asks
	/// GetActiveObjectInfo on each mouse move.
	/// </summary>
	public class ToolTipController : Component
	{
		private readonly ToolTip toolTip = new ToolTip();
		private readonly Dictionary<Control, Control> hooked = new Dictionary<Control, Control>();
		private object lastObject;

		public ToolTipController() { }

		public ToolTipController(IContainer container) : this() { container?.Add(this); }

		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		public static ToolTipController DefaultController { get; } = new ToolTipController();

		public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }
		public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
		public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
		/// <summary>
		/// In this stub ToolTipType, AllowHtmlText, Rounded, ShowBeak and IconType are only stored,
		/// because every tip is a plain Windows Forms ToolTip. In DevExpress these settings change
		/// how the tooltip is drawn, and HTML text and flyout or super tips show as such.
		/// </summary>
		public ToolTipType ToolTipType { get; set; }
		public bool AllowHtmlText { get; set; }
		public bool Rounded { get; set; }
		public bool ShowBeak { get; set; }
		public ToolTipIconType IconType { get; set; }

		public void SetToolTip(Control control, string text)
		{
			if (control != null)
				toolTip.SetToolTip(control, text);
		}

		public string GetToolTip(Control control)
		{
			return control == null ? null : toolTip.GetToolTip(control);
		}

		public void HideHint()
		{
			foreach (Control c in hooked.Keys)
				toolTip.Hide(c);
			lastObject = null;
		}

		/// <summary>Starts asking GetActiveObjectInfo for the given control (done by the controls that take a controller).</summary>
		public void AddClientControl(Control control)
		{
			AddClientControl(control, control);
		}

		/// <summary>Asks for the tooltips of one control (mouse positions are of it) on behalf of another, named as SelectedControl.</summary>
		public void AddClientControl(Control control, Control reportAs)
		{
			if (control == null || hooked.ContainsKey(control))
				return;
			hooked[control] = reportAs ?? control;
			control.MouseMove += Client_MouseMove;
			control.MouseLeave += Client_MouseLeave;
		}

		public void RemoveClientControl(Control control)
		{
			if (control == null || !hooked.Remove(control))
				return;

			control.MouseMove -= Client_MouseMove;
			control.MouseLeave -= Client_MouseLeave;
		}

		private void Client_MouseLeave(object sender, EventArgs e)
		{
			toolTip.Hide((Control)sender);
			lastObject = null;
		}

		private void Client_MouseMove(object sender, MouseEventArgs e)
		{
			if (GetActiveObjectInfo == null)
				return;
			Control control = (Control)sender;
			Control reported;
			hooked.TryGetValue(control, out reported);
			ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(reported ?? control, null, null, e.Location);
			GetActiveObjectInfo(this, args);
			ToolTipControlInfo info = args.Info;
			if (info == null || (string.IsNullOrEmpty(info.Text) && info.SuperTip == null))
			{
				if (lastObject != null)
					toolTip.Hide(control);
				lastObject = null;
				return;
			}
			if (Equals(info.Object, lastObject) && info.Object != null)
				return;
			lastObject = info.Object;
			toolTip.ToolTipTitle = info.Title ?? string.Empty;
			// A SuperTip is shown here only as its text lines joined by new lines, so item images
			// and the layout of title and separator items are lost. DevExpress draws a super tip
			// in its own styled window with those parts.
			string text = !string.IsNullOrEmpty(info.Text) ? info.Text : info.SuperTip.ToString();
			toolTip.Show(text, control, e.Location.X + 12, e.Location.Y + 18, toolTip.AutoPopDelay);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
