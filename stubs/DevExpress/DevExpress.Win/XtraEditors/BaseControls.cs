// Stand-in for DevExpress: the plain DevExpress.XtraEditors containers and static controls, each built on its
// Windows Forms counterpart: XtraUserControl (UserControl), XtraForm (Form), PanelControl (Panel),
// GroupControl (GroupBox), LabelControl (Label), SimpleButton (Button), SplitContainerControl (SplitContainer),
// XtraScrollableControl (ScrollableControl). Each holds a LookAndFeel and tells of skin changes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>Creates a control's own UserLookAndFeel and passes its changes, and the application's, to the control.</summary>
	internal sealed class LookAndFeelLink : IDisposable
	{
		private readonly Action<object> changed;

		public LookAndFeelLink(object owner, Action<object> changed)
		{
			this.changed = changed;
			LookAndFeel = new UserLookAndFeel(owner);
			LookAndFeel.StyleChanged += OnChanged;
			UserLookAndFeel.Default.StyleChanged += OnChanged;
		}

		public UserLookAndFeel LookAndFeel { get; }

		private void OnChanged(object sender, EventArgs e)
		{
			changed(sender);
		}

		public void Dispose()
		{
			UserLookAndFeel.Default.StyleChanged -= OnChanged;
			LookAndFeel.StyleChanged -= OnChanged;
		}
	}

	public class XtraUserControl : UserControl
	{
		private readonly LookAndFeelLink lookAndFeel;

		public XtraUserControl()
		{
			lookAndFeel = new LookAndFeelLink(this, s => OnLookAndFeelChanged(s, EventArgs.Empty));
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
		{
		}

		private bool firstLoadDone;

		/// <summary>Called once, on the control's first Load.</summary>
		protected virtual void OnFirstLoad()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!firstLoadDone)
			{
				firstLoadDone = true;
				OnFirstLoad();
			}
			base.OnLoad(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	public class XtraForm : Form
	{
		private readonly LookAndFeelLink lookAndFeel;

		public XtraForm()
		{
			lookAndFeel = new LookAndFeelLink(this, s => OnLookAndFeelChanged(s, EventArgs.Empty));
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	public class XtraScrollableControl : ScrollableControl
	{
		private readonly LookAndFeelLink lookAndFeel;

		public XtraScrollableControl()
		{
			AutoScroll = true;
			lookAndFeel = new LookAndFeelLink(this, s => { });
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		private readonly LookAndFeelLink lookAndFeel;
		private BorderStyles borderStyle = BorderStyles.Default;

		public PanelControl()
		{
			lookAndFeel = new LookAndFeelLink(this, OnLookAndFeelStyleChangedCore);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public bool UseDisabledStatePainter { get; set; } = true;

		public void BeginInit() { }

		public void EndInit() { }

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
					: value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		protected virtual void OnLookAndFeelStyleChangedCore(object sender)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	public class GroupControl : GroupBox, ISupportInitialize
	{
		private readonly LookAndFeelLink lookAndFeel;
		private bool showCaption = true;
		private string caption = string.Empty;

		public GroupControl()
		{
			lookAndFeel = new LookAndFeelLink(this, OnLookAndFeelStyleChangedCore);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			AppearanceCaption.Changed += (s, e) => { if (AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null) Font = AppearanceCaption.Font; };
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

		public bool UseDisabledStatePainter { get; set; } = true;

		public void BeginInit() { }

		public void EndInit() { }

		/// <summary>The tooltip controller of the control; the application's default one while none is set.</summary>
		public ToolTipController ToolTipController
		{
			get { return toolTipController ?? ToolTipController.DefaultController; }
			set
			{
				toolTipController?.RemoveClientControl(this);
				toolTipController = value;
				toolTipController?.AddClientControl(this);
			}
		}

		private ToolTipController toolTipController;

		public Locations CaptionLocation { get; set; }

		/// <summary>
		/// CaptionLocation and BorderStyle are only stored in this stub, and the GroupBox draws the
		/// same whatever they hold, unlike DevExpress.
		/// </summary>
		public BorderStyles BorderStyle { get; set; }

		public bool ShowCaption
		{
			get { return showCaption; }
			set { showCaption = value; base.Text = value ? caption : string.Empty; }
		}

		public override string Text
		{
			get { return caption; }
			set
			{
				caption = value ?? string.Empty;
				base.Text = showCaption ? caption : string.Empty;
			}
		}

		protected virtual void OnLookAndFeelStyleChangedCore(object sender)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	public class LabelControl : Label
	{
		private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

		public LabelControl()
		{
			AutoSize = true;
			Appearance.Changed += Appearance_Changed;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>
		/// AllowHtmlString and LineVisible are only stored, so the text is drawn as plain text and
		/// no line is drawn, unlike DevExpress, which renders HTML tags when AllowHtmlString is
		/// true.
		/// </summary>
		public bool AllowHtmlString { get; set; }

		public bool LineVisible { get; set; }

		public LabelAutoSizeMode AutoSizeMode
		{
			get { return autoSizeMode; }
			set
			{
				autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				if (value == LabelAutoSizeMode.Vertical)
				{
					MaximumSize = new Size(Width, 0);
					AutoSize = true;
				}
			}
		}

		private void Appearance_Changed(object sender, EventArgs e)
		{
			Appearance.ApplyTo(this);
			if (Appearance.Options.UseTextOptions)
				TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
		}
	}

	public class SimpleButton : Button
	{
		private readonly LookAndFeelLink lookAndFeel;

		public SimpleButton()
		{
			lookAndFeel = new LookAndFeelLink(this, s => { });
			Appearance.Changed += (s, e) =>
			{
				Appearance.ApplyTo(this);
				if (Appearance.Options.UseTextOptions)
					TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter);
			};
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public bool AllowFocus
		{
			get { return GetStyle(ControlStyles.Selectable); }
			set { SetStyle(ControlStyles.Selectable, value); TabStop = value; }
		}

		/// <summary>
		/// ShowFocusRectangle is only stored, and nothing in this stub reads it.
		/// </summary>
		public bool ShowFocusRectangle { get; set; }

		public new ImageLocation ImageLocation
		{
			get { return imageLocation; }
			set
			{
				imageLocation = value;
				switch (value)
				{
					case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
					case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
					case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
					case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
					default: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
				}
			}
		}

		private ImageLocation imageLocation;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}

	public enum SplitFixedPanel { None, Panel1, Panel2 }

	public enum SplitPanelVisibility { Both, Panel1, Panel2 }

	public enum SplitCollapsePanel { None, Panel1, Panel2 }

	/// <summary>
	/// One panel of a SplitContainerControl: it speaks for the SplitterPanel underneath (which cannot be derived from)
	/// and keeps the panel's minimum size in the container's Panel1MinSize/Panel2MinSize.
	/// </summary>
	public class SplitGroupPanel
	{
		private readonly SplitContainer owner;
		private readonly bool first;

		internal SplitGroupPanel(SplitContainer owner, bool first)
		{
			this.owner = owner;
			this.first = first;
		}

		/// <summary>The Windows Forms panel underneath.</summary>
		public SplitterPanel Panel { get { return first ? owner.Panel1 : owner.Panel2; } }

		public int MinSize
		{
			get { return first ? owner.Panel1MinSize : owner.Panel2MinSize; }
			set
			{
				if (first)
					owner.Panel1MinSize = value;
				else
					owner.Panel2MinSize = value;
			}
		}

		public Control.ControlCollection Controls { get { return Panel.Controls; } }
		public string Name { get { return Panel.Name; } set { Panel.Name = value; } }
		public string Text { get { return Panel.Text; } set { Panel.Text = value; } }
		public System.Windows.Forms.Padding Padding { get { return Panel.Padding; } set { Panel.Padding = value; } }
		public Color BackColor { get { return Panel.BackColor; } set { Panel.BackColor = value; } }
		public RightToLeft RightToLeft { get { return Panel.RightToLeft; } set { Panel.RightToLeft = value; } }
		public bool AutoScroll { get { return Panel.AutoScroll; } set { Panel.AutoScroll = value; } }
		public int Width { get { return Panel.Width; } }
		public int Height { get { return Panel.Height; } }
		public Size Size { get { return Panel.Size; } }
		public bool Visible { get { return Panel.Visible; } }

		public void SuspendLayout() { Panel.SuspendLayout(); }
		public void ResumeLayout() { Panel.ResumeLayout(); }
		public void ResumeLayout(bool performLayout) { Panel.ResumeLayout(performLayout); }
		public void PerformLayout() { Panel.PerformLayout(); }

		public static implicit operator SplitterPanel(SplitGroupPanel panel) { return panel == null ? null : panel.Panel; }
	}

	public class SplitContainerControl : SplitContainer
	{
		private readonly LookAndFeelLink lookAndFeel;
		private SplitPanelVisibility panelVisibility;

		public SplitContainerControl()
		{
			lookAndFeel = new LookAndFeelLink(this, OnLookAndFeelStyleChangedCore);
			Orientation = Orientation.Vertical;
			SplitterMoved += (s, e) => SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
			panel1 = new SplitGroupPanel(this, true);
			panel2 = new SplitGroupPanel(this, false);
		}

		private readonly SplitGroupPanel panel1, panel2;

		public new SplitGroupPanel Panel1 { get { return panel1; } }

		public new SplitGroupPanel Panel2 { get { return panel2; } }

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>True puts the panels side by side (the default), false one above the other.</summary>
		public bool Horizontal
		{
			get { return Orientation == Orientation.Vertical; }
			set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		}

		private int pendingPosition = -1;

		/// <summary>The splitter's distance from the left/top; a value that does not fit yet is applied once the control is large enough.</summary>
		public int SplitterPosition
		{
			get { return pendingPosition >= 0 ? pendingPosition : SplitterDistance; }
			set
			{
				pendingPosition = value;
				ApplySplitterPosition();
			}
		}

		private void ApplySplitterPosition()
		{
			if (pendingPosition < 0)
				return;
			int length = Orientation == Orientation.Vertical ? Width : Height;
			if (pendingPosition < Panel1MinSize || pendingPosition > length - Panel2MinSize - SplitterWidth)
				return;
			try
			{
				SplitterDistance = pendingPosition;
				pendingPosition = -1;
			}
			catch (InvalidOperationException)
			{
			}
			catch (ArgumentOutOfRangeException)
			{
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ApplySplitterPosition();
		}

		public new SplitFixedPanel FixedPanel
		{
			get { return (SplitFixedPanel)(int)base.FixedPanel; }
			set { base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value; }
		}

		public SplitPanelVisibility PanelVisibility
		{
			get { return panelVisibility; }
			set
			{
				panelVisibility = value;
				Panel1Collapsed = value == SplitPanelVisibility.Panel2;
				Panel2Collapsed = value == SplitPanelVisibility.Panel1;
			}
		}

		/// <summary>
		/// Setting Collapsed to true collapses Panel2 here whatever CollapsePanel holds, while in
		/// DevExpress it collapses the panel named by CollapsePanel; SetPanelCollapsed below does
		/// follow CollapsePanel.
		/// </summary>
		public bool Collapsed
		{
			get { return Panel1Collapsed || Panel2Collapsed; }
			set
			{
				if (value)
					Panel2Collapsed = true;
				else
					Panel1Collapsed = Panel2Collapsed = false;
			}
		}

		public string Text1 { get; set; }

		/// <summary>The panel that SetPanelCollapsed collapses.</summary>
		public SplitCollapsePanel CollapsePanel { get; set; }

		/// <summary>Collapses (or shows again) the panel named by CollapsePanel; with None both panels show.</summary>
		public void SetPanelCollapsed(bool collapsed)
		{
			if (!collapsed || CollapsePanel == SplitCollapsePanel.None)
			{
				base.Panel1Collapsed = false;
				base.Panel2Collapsed = false;
				return;
			}
			if (CollapsePanel == SplitCollapsePanel.Panel1)
				base.Panel1Collapsed = true;
			else
				base.Panel2Collapsed = true;
		}

		/// <summary>The splitter's rectangle within the control.</summary>
		public Rectangle SplitterBounds { get { return SplitterRectangle; } }

		public event EventHandler SplitterPositionChanged;

		public new BorderStyles BorderStyle
		{
			// Reading BorderStyle gives only NoBorder or Simple, so a Default or Style3D that was
			// set comes back as Simple, unlike DevExpress, which returns the value that was set.
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}



		public string Text2 { get; set; }

		protected virtual void OnLookAndFeelStyleChangedCore(object sender)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				lookAndFeel.Dispose();
			base.Dispose(disposing);
		}
	}
}
