// Stand-in for DevExpress: DevExpress.XtraEditors text editors. TextEdit is a TextBox underneath, MemoEdit a
// multi-line TextBox, ButtonEdit a TextBox with Buttons beside it, HyperLinkEdit a LinkLabel, CalcEdit a TextBox
// taking a decimal.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : BaseEdit
	{
		private bool showingEditText;

		public TextEdit()
		{
			Control inner = InnerControl;
			inner.TextChanged += Inner_TextChanged;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemTextEdit();
		}

		protected override Control CreateInnerControl()
		{
			return new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
		}

		/// <summary>The text box of this editor, when the inner control is one.</summary>
		protected TextBoxBase InnerTextBox { get { return InnerControl as TextBoxBase; } }

		public int SelectionStart
		{
			get { return InnerTextBox != null ? InnerTextBox.SelectionStart : (InnerControl as ComboBox)?.SelectionStart ?? 0; }
			set
			{
				if (InnerTextBox != null) InnerTextBox.SelectionStart = value;
				else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectionStart = value;
			}
		}

		public int SelectionLength
		{
			get { return InnerTextBox != null ? InnerTextBox.SelectionLength : (InnerControl as ComboBox)?.SelectionLength ?? 0; }
			set
			{
				if (InnerTextBox != null) InnerTextBox.SelectionLength = value;
				else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectionLength = value;
			}
		}

		public string SelectedText
		{
			get { return InnerTextBox != null ? InnerTextBox.SelectedText : (InnerControl as ComboBox)?.SelectedText ?? string.Empty; }
			set
			{
				if (InnerTextBox != null) InnerTextBox.SelectedText = value;
				else if (InnerControl is ComboBox) ((ComboBox)InnerControl).SelectedText = value;
			}
		}

		public void Select(int start, int length)
		{
			SelectionStart = start;
			SelectionLength = length;
		}

		public override void SelectAll()
		{
			if (InnerTextBox != null)
				InnerTextBox.SelectAll();
			else if (InnerControl is ComboBox)
				((ComboBox)InnerControl).SelectAll();
		}

		public void DeselectAll()
		{
			SelectionLength = 0;
		}

		public void ScrollToCaret() { InnerTextBox?.ScrollToCaret(); }
		public void Copy() { InnerTextBox?.Copy(); }
		public void Cut() { InnerTextBox?.Cut(); }
		public void Paste() { InnerTextBox?.Paste(); }
		public void Undo() { InnerTextBox?.Undo(); }

		public bool CanUndo { get { return InnerTextBox != null && InnerTextBox.CanUndo; } }

		public override string Text
		{
			get { return InnerControl.Text; }
			set
			{
				EditValue = value;
			}
		}

		protected override void UpdateInnerControl()
		{
			string text = InnerControl.ContainsFocus ? GetEditText(EditValue) : DisplayText;
			showingEditText = InnerControl.ContainsFocus;
			if (InnerControl.Text != text)
				InnerControl.Text = text;
		}

		/// <summary>The text shown while the editor has focus.</summary>
		protected virtual string GetEditText(object value)
		{
			if (value == null || value is DBNull)
				return string.Empty;
			if (!Properties.EditFormat.IsEmpty)
				return Properties.EditFormat.GetDisplayText(value);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		public override string DisplayText
		{
			get
			{
				object value = EditValue;
				if ((value == null || value is DBNull) && InnerControl.ContainsFocus)
					return string.Empty;
				return Properties.GetDisplayText(value);
			}
		}

		/// <summary>Turns the typed text into a value of the kind the editor holds.</summary>
		protected virtual object ParseEditText(string text)
		{
			MaskType maskType = Properties.Mask.MaskType;
			object current = EditValue;
			if (string.IsNullOrEmpty(text) && (current == null || !(current is string)) && maskType != MaskType.None)
				return null;
			if (maskType == MaskType.Numeric || current is decimal || current is int || current is double || current is long)
			{
				decimal d;
				if (decimal.TryParse(StripNumber(text), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
				{
					try
					{
						return current != null && !(current is string) && !(current is decimal) ? Convert.ChangeType(d, current.GetType()) : d;
					}
					catch (OverflowException)
					{
						return d;
					}
				}
				return current;
			}
			if (maskType == MaskType.DateTime || current is DateTime)
			{
				DateTime dt;
				if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
					return dt;
				return string.IsNullOrEmpty(text) ? null : current;
			}
			return text;
		}

		private static string StripNumber(string text)
		{
			if (text == null)
				return string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in text)
				if (char.IsDigit(c) || c == '-' || c == ',' || c == '.')
					sb.Append(c);
			return sb.ToString();
		}

		private void Inner_TextChanged(object sender, EventArgs e)
		{
			if (SettingValue || !showingEditText && !InnerControl.ContainsFocus)
				return;
			// Plain text editors take each keystroke as the new value; typed values (numbers, dates) are taken
			// when the editor is left.
			if (Properties.Mask.MaskType == MaskType.None && (EditValue == null || EditValue is string))
				SetEditValueFromUser(InnerControl.Text);
		}

		protected override void CommitInnerText()
		{
			if (SettingValue)
				return;
			string shown = InnerControl.ContainsFocus || showingEditText ? GetEditText(EditValue) : DisplayText;
			if (InnerControl.Text == shown)
				return;
			SetEditValueFromUser(ParseEditText(InnerControl.Text));
		}

		protected override void OnInnerGotFocus(EventArgs e)
		{
			if (!showingEditText)
			{
				showingEditText = true;
				string text = GetEditText(EditValue);
				if (InnerControl.Text != text)
				{
					bool was = InnerControl.Enabled;
					InnerControlSetText(text);
				}
			}
			base.OnInnerGotFocus(e);
		}

		protected override void OnInnerLostFocus(EventArgs e)
		{
			CommitInnerText();
			showingEditText = false;
			string text = DisplayText;
			if (InnerControl.Text != text)
				InnerControlSetText(text);
			base.OnInnerLostFocus(e);
		}

		private void InnerControlSetText(string text)
		{
			bool keep = showingEditText;
			showingEditText = false;
			try
			{
				InnerControl.Text = text;
			}
			finally
			{
				showingEditText = keep;
			}
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			TextBox box = InnerControl as TextBox;
			if (box != null)
			{
				box.ReadOnly = Properties.ReadOnly || IsTextEditorDisabled;
				// A MaxLength of zero or less caps this stub's box at 32767 characters, unlike
				// DevExpress, where zero means the length is not limited.
				box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
				box.CharacterCasing = Properties.CharacterCasing;
				box.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
				box.PasswordChar = Properties.PasswordChar;
				box.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
					: BorderStyle == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
				if (Properties.Appearance.Options.UseTextOptions || Properties.Appearance.TextOptions.HAlignment != HorzAlignment.Default)
				{
					HorzAlignment h = Properties.Appearance.TextOptions.HAlignment;
					box.TextAlign = h == HorzAlignment.Far ? HorizontalAlignment.Right : h == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
				}
			}
		}

		/// <summary>True when the text part may not be typed in (button editors with DisableTextEditor/HideTextEditor).</summary>
		protected virtual bool IsTextEditorDisabled { get { return false; } }
	}

	public class MemoEdit : TextEdit
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemMemoEdit();
		}

		protected override Control CreateInnerControl()
		{
			return new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
		}

		protected override Size DefaultSize { get { return new Size(100, 96); } }

		public string[] Lines
		{
			get { return ((TextBox)InnerControl).Lines; }
			set { EditValue = string.Join(Environment.NewLine, value ?? new string[0]); }
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			TextBox box = (TextBox)InnerControl;
			box.ScrollBars = Properties.ScrollBars;
			box.WordWrap = Properties.WordWrap;
			box.AcceptsReturn = Properties.AcceptsReturn;
			box.AcceptsTab = Properties.AcceptsTab;
		}
	}

	public class ButtonEdit : TextEdit
	{
		private readonly List<Button> shownButtons = new List<Button>();
		private bool built;

		public ButtonEdit()
		{
			built = true;
			Properties.Buttons.CollectionChanged += (s, e) => BuildButtons();
			BuildButtons();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

		public event ButtonPressedEventHandler ButtonClick;
		public event ButtonPressedEventHandler ButtonPressed;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemButtonEdit();
		}

		protected override bool IsTextEditorDisabled { get { return Properties.TextEditStyle != TextEditStyles.Standard; } }

		/// <summary>Whether a button is drawn beside the text; buttons the inner control shows itself (drop-down, spin) are not.</summary>
		protected virtual bool ShowsButton(EditorButton button)
		{
			return true;
		}

		/// <summary>Puts a Windows Forms Button docked at the right (left for IsLeft) for each visible editor button.</summary>
		private void BuildButtons()
		{
			if (!built)
				return;
			SuspendLayout();
			foreach (Button b in shownButtons)
			{
				Controls.Remove(b);
				b.Dispose();
			}
			shownButtons.Clear();
			foreach (EditorButton eb in Properties.Buttons)
			{
				if (!eb.Visible || !ShowsButton(eb))
					continue;
				EditorButton button = eb;
				Button b = new Button
				{
					Text = eb.DisplayCaption,
					Image = eb.Image,
					Enabled = eb.Enabled && Enabled && !Properties.ReadOnly,
					Width = eb.Width > 0 ? eb.Width : (eb.Image != null ? eb.Image.Width + 8 : 24),
					Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right,
					Margin = Padding.Empty,
					TabStop = false,
					Visible = Properties.ButtonsVisible,
					Tag = eb
				};
				b.MouseDown += (s, e) => OnButtonPressed(button);
				b.Click += (s, e) => OnClickButton(button);
				if (!string.IsNullOrEmpty(eb.ToolTip) || eb.SuperTip != null)
					new ToolTip().SetToolTip(b, !string.IsNullOrEmpty(eb.ToolTip) ? eb.ToolTip : eb.SuperTip.ToString());
				shownButtons.Add(b);
				Controls.Add(b);
			}
			InnerControl.BringToFront();
			ResumeLayout();
		}

		/// <summary>Raises ButtonClick for a button, as a click on it does.</summary>
		public void PerformClick(EditorButton button)
		{
			OnClickButton(button);
		}

		protected virtual void OnClickButton(EditorButton button)
		{
			if (Properties.ReadOnly)
				return;
			ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
			ButtonClick?.Invoke(this, e);
			Properties.RaiseButtonClick(this, e);
		}

		protected virtual void OnButtonPressed(EditorButton button)
		{
			if (Properties.ReadOnly)
				return;
			ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
			ButtonPressed?.Invoke(this, e);
			Properties.RaiseButtonPressed(this, e);
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			foreach (Button b in shownButtons)
			{
				b.Visible = Properties.ButtonsVisible;
				b.Enabled = ((EditorButton)b.Tag).Enabled && Enabled && !Properties.ReadOnly;
			}
		}
	}

	public class HyperLinkEdit : ButtonEdit
	{
		public event OpenLinkEventHandler OpenLink;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemHyperLinkEdit();
		}

		/// <summary>
		/// The inner control is a LinkLabel, which takes no typing, so in this stub the value can
		/// only be set from code, unlike the DevExpress HyperLinkEdit, whose text can be edited by
		/// the user.
		/// </summary>
		protected override Control CreateInnerControl()
		{
			LinkLabel link = new LinkLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
			link.LinkClicked += (s, e) => ShowLink();
			return link;
		}

		public override string DisplayText
		{
			get { return !string.IsNullOrEmpty(Properties.Caption) ? Properties.Caption : base.DisplayText; }
		}

		/// <summary>Raises OpenLink; unless a handler says it is handled, the link is started by the system.</summary>
		public void ShowLink()
		{
			OpenLinkEventArgs e = new OpenLinkEventArgs(EditValue);
			OpenLink?.Invoke(this, e);
			if (!e.Handled && e.EditValue != null)
			{
				try
				{
					System.Diagnostics.Process.Start(Convert.ToString(e.EditValue));
				}
				catch (Exception)
				{
				}
			}
		}
	}

	public class OpenLinkEventArgs : EventArgs
	{
		public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
		public object EditValue { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

	public class PopupBaseEdit : ButtonEdit
	{
		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		public event CloseUpEventHandler CloseUp;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemPopupBase();
		}

		/// <summary>
		/// Combo and DropDown buttons get no button at all in this stub, unlike DevExpress, which
		/// draws the drop-down button beside the text.
		/// </summary>
		protected override bool ShowsButton(EditorButton button)
		{
			return button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
		}

		public virtual bool IsPopupOpen { get { return (InnerControl as ComboBox)?.DroppedDown ?? false; } }

		/// <summary>
		/// Nothing happens here unless the inner control is a ComboBox, so for an editor whose
		/// inner control is a TextBox this call opens no popup, unlike DevExpress, where popup
		/// editors show their popup window.
		/// </summary>
		public virtual void ShowPopup()
		{
			if (InnerControl is ComboBox && !IsPopupOpen)
				((ComboBox)InnerControl).DroppedDown = true;
		}

		public virtual void ClosePopup()
		{
			if (InnerControl is ComboBox && IsPopupOpen)
				((ComboBox)InnerControl).DroppedDown = false;
		}

		public void CancelPopup() { ClosePopup(); }

		protected bool RaiseQueryPopUp()
		{
			CancelEventArgs e = new CancelEventArgs();
			QueryPopUp?.Invoke(this, e);
			return !e.Cancel && Properties.RaiseQueryPopUp(this);
		}

		protected void RaisePopup()
		{
			Popup?.Invoke(this, EventArgs.Empty);
			Properties.RaisePopup(this);
		}

		protected void RaiseCloseUp()
		{
			CloseUpEventArgs e = new CloseUpEventArgs(true) { Value = EditValue };
			CloseUp?.Invoke(this, e);
			Properties.RaiseCloseUp(this, e);
		}

		/// <summary>Hooks a ComboBox so that opening and closing its list raise the popup events.</summary>
		protected void HookDropDown(ComboBox box)
		{
			box.DropDown += (s, e) =>
			{
				if (!RaiseQueryPopUp())
					BeginInvoke(new MethodInvoker(() => box.DroppedDown = false));
				else
					RaisePopup();
			};
			box.DropDownClosed += (s, e) => RaiseCloseUp();
		}
	}

	/// <summary>
	/// Since the inner control is the TextBox from TextEdit, ShowPopup does nothing, and any Combo
	/// button is not drawn. In this stub no calculator ever opens, unlike the DevExpress CalcEdit,
	/// whose drop-down shows a calculator. Values come only from typed text or from code.
	/// </summary>
	public class CalcEdit : PopupBaseEdit
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemCalcEdit();
		}

		protected override object ParseEditText(string text)
		{
			decimal d;
			if (string.IsNullOrEmpty(text))
				return null;
			return decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : EditValue;
		}

		public decimal Value
		{
			get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); }
			set { EditValue = value; }
		}
	}
}
