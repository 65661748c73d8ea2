// Stand-in for DevExpress: DevExpress.XtraEditors.BaseControl and BaseEdit, the common base of the editors.
// An editor is a Control that hosts one Windows Forms control (TextBox, ComboBox, CheckBox, ...) filling it,
// holds EditValue, raises EditValueChanging/EditValueChanged, and passes the inner control's keyboard and
// mouse events on as its own.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class BaseControl : Control
	{
		private readonly LookAndFeelLink lookAndFeel;
		private ToolTipController toolTipController;
		private readonly ToolTip plainToolTip = new ToolTip();
		private string toolTip = string.Empty;

		public BaseControl()
		{
			lookAndFeel = new LookAndFeelLink(this, s => { OnLookAndFeelStyleChangedCore(s); OnLookAndFeelChanged(s, EventArgs.Empty); });
		}

		public UserLookAndFeel LookAndFeel { get { return lookAndFeel.LookAndFeel; } }

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value ?? string.Empty;
				ApplyToolTip();
			}
		}

		/// <summary>
		/// ToolTipTitle and ToolTipIconType are only stored, and the plain tooltip shows neither,
		/// unlike DevExpress.
		/// </summary>
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }

		public SuperToolTip SuperTip
		{
			get { return superTip; }
			set { superTip = value; ApplyToolTip(); }
		}

		private SuperToolTip superTip;

		/// <summary>The tooltip controller of the control; the application's default one while none is set.</summary>
		public ToolTipController ToolTipController
		{
			get { return toolTipController ?? ToolTipController.DefaultController; }
			set
			{
				toolTipController?.RemoveClientControl(ToolTipTarget);
				toolTipController = value;
				toolTipController?.AddClientControl(ToolTipTarget, this);
			}
		}

		public object StyleController { get; set; }

		/// <summary>The control whose mouse moves the tooltip controller follows (the inner control where there is one).</summary>
		protected virtual Control ToolTipTarget { get { return Controls.Count == 1 ? Controls[0] : this; } }

		private void ApplyToolTip()
		{
			// A SuperTip is shown through a plain Windows Forms ToolTip using its ToString text,
			// and only when ToolTip is empty, not as the formatted tip DevExpress draws.
			string text = toolTip.Length > 0 ? toolTip : superTip?.ToString() ?? string.Empty;
			plainToolTip.SetToolTip(this, text);
			foreach (Control c in Controls)
				plainToolTip.SetToolTip(c, text);
		}

		protected virtual void OnLookAndFeelStyleChangedCore(object sender)
		{
		}

		protected virtual void OnLookAndFeelChanged(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lookAndFeel.Dispose();
				plainToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class BaseEdit : BaseControl, ISupportInitialize
	{
		private readonly RepositoryItem properties;
		private object editValue;
		private bool settingValue;
		private string errorText = string.Empty;
		private ErrorProvider errorProvider;
		private BorderStyles borderStyle = BorderStyles.Default;

		public BaseEdit()
		{
			RepositoryItem own = CreateRepositoryItem();
			RepositoryItem shared = RepositoryItem.PendingShared;
			properties = shared != null && own.GetType().IsInstanceOfType(shared) ? shared : own;
			properties.AddOwner(this);
			InnerControl = CreateInnerControl();
			if (InnerControl != null)
			{
				InnerControl.Dock = DockStyle.Fill;
				Controls.Add(InnerControl);
				HookInnerControl(InnerControl);
			}
			SetStyle(ControlStyles.Selectable, false);
			Size = DefaultSize;
		}

		protected override Size DefaultSize { get { return new Size(100, 20); } }

		/// <summary>The Windows Forms control that shows and edits the value.</summary>
		[Browsable(false)]
		public Control InnerControl { get; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties { get { return properties; } }

		public virtual string EditorTypeName { get { return properties.EditorTypeName; } }

		/// <summary>
		/// BeginInit and EndInit do nothing in this stub.
		/// </summary>
		public void BeginInit() { }

		public void EndInit() { }

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public event EventHandler Modified;

		public bool IsModified { get; set; }

		/// <summary>True while the inner control has the focus (the editor is being edited).</summary>
		public bool IsEditorActive { get { return InnerControl != null && InnerControl.ContainsFocus; } }

		public bool EditorContainsFocus { get { return ContainsFocus; } }

		public object MenuManager { get; set; }

		/// <summary>
		/// EnterMoveNextControl is only stored here, and nothing in this class reads it, whereas in
		/// DevExpress pressing Enter then moves the focus to the next control.
		/// </summary>
		public bool EnterMoveNextControl { get; set; }

		public bool InplaceType { get; set; }

		[Bindable(true)]
		public virtual object EditValue
		{
			get { return editValue; }
			set { SetEditValue(value, false); }
		}

		public object OldEditValue { get; private set; }

		public bool ReadOnly
		{
			get { return properties.ReadOnly; }
			set { properties.ReadOnly = value; }
		}

		public BorderStyles BorderStyle
		{
			get { return properties.BorderStyle == BorderStyles.Default ? borderStyle : properties.BorderStyle; }
			set { borderStyle = value; properties.BorderStyle = value; }
		}

		public virtual string DisplayText { get { return properties.GetDisplayText(editValue); } }

		public string ErrorText
		{
			get { return errorText; }
			set
			{
				errorText = value ?? string.Empty;
				if (errorProvider == null && errorText.Length > 0)
					errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
				if (errorProvider != null)
					errorProvider.SetError(this, errorText);
			}
		}

		public override string Text
		{
			get { return InnerControl != null ? InnerControl.Text : base.Text; }
			set { EditValue = value; }
		}

		/// <summary>Changes EditValue: EditValueChanging may refuse; afterwards the inner control shows it and EditValueChanged is raised.</summary>
		protected void SetEditValue(object value, bool fromUser)
		{
			if (settingValue)
				return;
			if (Equals(value, editValue) && !(value == null ^ editValue == null))
			{
				if (!fromUser)
					UpdateInnerControl();
				return;
			}
			ChangingEventArgs changing = new ChangingEventArgs(editValue, value);
			OnEditValueChanging(changing);
			if (changing.Cancel)
			{
				UpdateInnerControl();
				return;
			}
			settingValue = true;
			try
			{
				OldEditValue = editValue;
				editValue = changing.NewValue;
				if (!fromUser || !Equals(changing.NewValue, value))
					UpdateInnerControl();
			}
			finally
			{
				settingValue = false;
			}
			if (fromUser)
			{
				IsModified = true;
				Modified?.Invoke(this, EventArgs.Empty);
			}
			OnEditValueChanged();
		}

		/// <summary>Called by subclasses when the user changed the value in the inner control.</summary>
		protected void SetEditValueFromUser(object value)
		{
			SetEditValue(value, true);
		}

		protected bool SettingValue { get { return settingValue; } }

		protected virtual void OnEditValueChanging(ChangingEventArgs e)
		{
			EditValueChanging?.Invoke(this, e);
			properties.RaiseEditValueChanging(this, e);
		}

		protected virtual void OnEditValueChanged()
		{
			EditValueChanged?.Invoke(this, EventArgs.Empty);
			properties.RaiseEditValueChanged(this, EventArgs.Empty);
			base.OnTextChanged(EventArgs.Empty);
		}

		protected virtual RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItem();
		}

		protected virtual Control CreateInnerControl()
		{
			return null;
		}

		/// <summary>Shows EditValue in the inner control.</summary>
		protected virtual void UpdateInnerControl()
		{
		}

		/// <summary>Puts the settings of Properties on the inner control.</summary>
		protected virtual void ApplyProperties()
		{
			if (InnerControl == null)
				return;
			properties.Appearance.ApplyTo(InnerControl);
			if (!Enabled && properties.AppearanceDisabled.Options.UseForeColor)
				InnerControl.ForeColor = properties.AppearanceDisabled.ForeColor;
			if (properties.ReadOnly && properties.AppearanceReadOnly.Options.UseForeColor)
				InnerControl.ForeColor = properties.AppearanceReadOnly.ForeColor;
			InnerControl.TabStop = properties.AllowFocused;
		}

		internal void OnPropertiesChanged()
		{
			if (settingValue)
				return;
			settingValue = true;
			try
			{
				ApplyProperties();
				UpdateInnerControl();
			}
			finally
			{
				settingValue = false;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			OnPropertiesChanged();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			OnPropertiesChanged();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (InnerControl != null && InnerControl.CanFocus)
				InnerControl.Focus();
		}

		public override bool Focused
		{
			get { return base.Focused || (InnerControl != null && InnerControl.ContainsFocus); }
		}

		/// <summary>Selecting the editor selects the control underneath.</summary>
		protected override void Select(bool directed, bool forward)
		{
			if (InnerControl != null && InnerControl.CanSelect)
			{
				InnerControl.Select();
				if (!InnerControl.ContainsFocus && InnerControl.CanFocus)
					InnerControl.Focus();
			}
			else
				base.Select(directed, forward);
		}

		public new bool Focus()
		{
			if (InnerControl != null && InnerControl.CanFocus)
				return InnerControl.Focus();
			return base.Focus();
		}

		/// <summary>Takes the text being typed as the value; true when it is valid.</summary>
		public virtual bool DoValidate()
		{
			// DoValidate returns true in this stub whatever the value holds, while DevExpress
			// returns false when validation of the value fails.
			CommitInnerText();
			return true;
		}

		/// <summary>Takes what the inner control holds as EditValue (subclasses whose control edits text).</summary>
		protected virtual void CommitInnerText()
		{
		}

		public virtual void SelectAll()
		{
		}

		public void Reset()
		{
			EditValue = null;
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			CommitInnerText();
			base.OnValidating(e);
		}

		private void HookInnerControl(Control c)
		{
			c.KeyDown += (s, e) => OnKeyDown(e);
			c.KeyUp += (s, e) => OnKeyUp(e);
			c.KeyPress += (s, e) => OnKeyPress(e);
			c.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
			c.Click += (s, e) => OnClick(e);
			c.DoubleClick += (s, e) => OnDoubleClick(e);
			c.MouseDown += (s, e) => OnMouseDown(Translate(c, e));
			c.MouseUp += (s, e) => OnMouseUp(Translate(c, e));
			c.MouseMove += (s, e) => OnMouseMove(Translate(c, e));
			c.MouseEnter += (s, e) => OnMouseEnter(e);
			c.MouseLeave += (s, e) => OnMouseLeave(e);
			c.MouseWheel += (s, e) => OnMouseWheel(Translate(c, e));
			c.GotFocus += (s, e) => OnInnerGotFocus(e);
			c.LostFocus += (s, e) => OnInnerLostFocus(e);
		}

		private MouseEventArgs Translate(Control c, MouseEventArgs e)
		{
			return new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta);
		}

		protected virtual void OnInnerGotFocus(EventArgs e)
		{
			OnGotFocus(e);
		}

		protected virtual void OnInnerLostFocus(EventArgs e)
		{
			OnLostFocus(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				errorProvider?.Dispose();
				properties.RemoveOwner(this);
			}
			base.Dispose(disposing);
		}
	}
}
