// Stand-in for DevExpress: DevExpress.XtraEditors drop-down and value editors. ComboBoxEdit and LookUpEdit are a
// ComboBox underneath, DateEdit a DateTimePicker, SpinEdit a NumericUpDown, CheckEdit a CheckBox, PictureEdit a
// PictureBox, ProgressBarControl/MarqueeProgressBarControl a ProgressBar.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ComboBoxEdit : PopupBaseEdit
	{
		private int selectedIndex = -1;

		public ComboBoxEdit()
		{
			ComboBox box = (ComboBox)InnerControl;
			box.SelectedIndexChanged += Box_SelectedIndexChanged;
			box.TextChanged += Box_TextChanged;
			HookDropDown(box);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemComboBox();
		}

		protected override Control CreateInnerControl()
		{
			return new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false };
		}

		protected ComboBox Box { get { return (ComboBox)InnerControl; } }

		public virtual int SelectedIndex
		{
			get { return Properties.Items.IndexOf(EditValue); }
			set
			{
				if (value < -1 || value >= Properties.Items.Count)
					value = -1;
				EditValue = value < 0 ? null : Properties.Items[value];
			}
		}

		public object SelectedItem
		{
			get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i]; }
			set { EditValue = value; }
		}

		public int FindItem(string text, int startIndex)
		{
			for (int i = Math.Max(0, startIndex); i < Properties.Items.Count; i++)
				if (Convert.ToString(Properties.Items[i]).StartsWith(text ?? string.Empty, StringComparison.CurrentCultureIgnoreCase))
					return i;
			return -1;
		}

		public int FindItemExact(string text, int startIndex)
		{
			for (int i = Math.Max(0, startIndex); i < Properties.Items.Count; i++)
				if (string.Equals(Convert.ToString(Properties.Items[i]), text, StringComparison.CurrentCultureIgnoreCase))
					return i;
			return -1;
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			ComboBox box = Box;
			// Items are copied in their collection order, so Properties.Sorted has no effect here,
			// whereas in DevExpress it sorts the drop-down list.
			object[] items = new object[Properties.Items.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = Properties.Items[i];
			bool same = box.Items.Count == items.Length;
			for (int i = 0; same && i < items.Length; i++)
				same = Equals(box.Items[i], items[i]);
			if (!same)
			{
				box.BeginUpdate();
				box.Items.Clear();
				box.Items.AddRange(items);
				box.EndUpdate();
			}
			box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			box.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
			if (Properties.DropDownItemHeight > 0)
				box.ItemHeight = Properties.DropDownItemHeight;
			box.AutoCompleteMode = Properties.AutoComplete && box.DropDownStyle == ComboBoxStyle.DropDown ? AutoCompleteMode.Append : AutoCompleteMode.None;
			box.AutoCompleteSource = box.AutoCompleteMode == AutoCompleteMode.None ? AutoCompleteSource.None : AutoCompleteSource.ListItems;
			box.Enabled = Enabled && !Properties.ReadOnly || box.DropDownStyle == ComboBoxStyle.DropDown;
		}

		protected override void UpdateInnerControl()
		{
			ComboBox box = Box;
			int index = EditValue == null ? -1 : box.Items.IndexOf(EditValue);
			if (index >= 0)
			{
				if (box.SelectedIndex != index)
					box.SelectedIndex = index;
			}
			else
			{
				if (box.SelectedIndex != -1)
					box.SelectedIndex = -1;
				string text = EditValue == null || EditValue is DBNull ? Properties.NullText : Properties.GetDisplayText(EditValue);
				if (box.DropDownStyle == ComboBoxStyle.DropDown && box.Text != text)
					box.Text = text;
			}
			CheckSelectedIndexChanged();
		}

		protected override void CommitInnerText()
		{
			if (SettingValue || Box.DropDownStyle != ComboBoxStyle.DropDown)
				return;
			if (Box.SelectedIndex >= 0)
				return;
			string text = Box.Text;
			if (text == (EditValue == null ? Properties.NullText : Properties.GetDisplayText(EditValue)))
				return;
			int exact = FindItemExact(text, 0);
			SetEditValueFromUser(exact >= 0 ? Properties.Items[exact] : (text.Length == 0 && EditValue == null ? null : text));
		}

		private void Box_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SettingValue)
				return;
			if (Box.SelectedIndex >= 0)
				SetEditValueFromUser(Box.Items[Box.SelectedIndex]);
		}

		private void Box_TextChanged(object sender, EventArgs e)
		{
			if (SettingValue || Box.SelectedIndex >= 0 || !Box.ContainsFocus || Box.DropDownStyle != ComboBoxStyle.DropDown)
				return;
			SetEditValueFromUser(Box.Text);
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			CheckSelectedIndexChanged();
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedValueChanged(this);
		}

		private void CheckSelectedIndexChanged()
		{
			int index = Properties.Items.IndexOf(EditValue);
			if (index == selectedIndex)
				return;
			selectedIndex = index;
			OnSelectedIndexChanged(EventArgs.Empty);
		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			SelectedIndexChanged?.Invoke(this, e);
			Properties.RaiseSelectedIndexChanged(this);
		}
	}

	/// <summary>One row of a lookup's data source as the ComboBox shows it.</summary>
	internal sealed class LookUpListItem
	{
		public LookUpListItem(object row, object value, string text)
		{
			Row = row;
			Value = value;
			Text = text;
		}

		public object Row { get; }
		public object Value { get; }
		public string Text { get; }
		public override string ToString() { return Text; }
	}

	public class LookUpEditBase : PopupBaseEdit
	{
		private IBindingList watchedList;
		private bool filling;

		public LookUpEditBase()
		{
			ComboBox box = (ComboBox)InnerControl;
			box.SelectedIndexChanged += Box_SelectedIndexChanged;
			HookDropDown(box);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemLookUpEditBase();
		}

		protected override Control CreateInnerControl()
		{
			// The lookup's drop-down is the plain ComboBox list with one text per row, not
			// DevExpress's popup grid, so Columns, ShowHeader, ShowFooter and ShowLines show
			// nothing here.
			return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };
		}

		protected ComboBox Box { get { return (ComboBox)InnerControl; } }

		/// <summary>Position of the selected row in the data source, -1 when none.</summary>
		public virtual int ItemIndex
		{
			get
			{
				IList rows = Properties.GetRows();
				for (int i = 0; i < rows.Count; i++)
					if (Equals(RepositoryItemLookUpEditBase.GetMemberValue(rows[i], Properties.ValueMember), EditValue) && EditValue != null)
						return i;
				return -1;
			}
			set
			{
				IList rows = Properties.GetRows();
				EditValue = value >= 0 && value < rows.Count ? RepositoryItemLookUpEditBase.GetMemberValue(rows[value], Properties.ValueMember) : null;
			}
		}

		public object GetSelectedDataRow()
		{
			return EditValue == null ? null : Properties.GetDataSourceRowByKeyValue(EditValue);
		}

		public object GetColumnValue(string fieldName)
		{
			return RepositoryItemLookUpEditBase.GetMemberValue(GetSelectedDataRow(), fieldName);
		}

		public void BeginUpdate() { Box.BeginUpdate(); }
		public void EndUpdate() { Box.EndUpdate(); }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			Fill();
			Box.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
			Box.Enabled = Enabled && !Properties.ReadOnly;
		}

		/// <summary>Fills the ComboBox from the data source and follows the changes of a binding list.</summary>
		private void Fill()
		{
			IList rows = Properties.GetRows();
			IBindingList bl = rows as IBindingList;
			if (bl != watchedList)
			{
				if (watchedList != null)
					watchedList.ListChanged -= WatchedList_ListChanged;
				watchedList = bl;
				if (watchedList != null)
					watchedList.ListChanged += WatchedList_ListChanged;
			}
			filling = true;
			try
			{
				Box.BeginUpdate();
				Box.Items.Clear();
				foreach (object row in rows)
				{
					object value = RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.ValueMember);
					object display = RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.DisplayMember);
					Box.Items.Add(new LookUpListItem(row, value, Properties.DisplayFormat.GetDisplayText(display)));
				}
				Box.EndUpdate();
			}
			finally
			{
				filling = false;
			}
		}

		private void WatchedList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (IsDisposed)
				return;
			OnPropertiesChanged();
		}

		protected override void UpdateInnerControl()
		{
			int index = -1;
			if (EditValue != null && !(EditValue is DBNull))
				for (int i = 0; i < Box.Items.Count; i++)
					if (Equals(((LookUpListItem)Box.Items[i]).Value, EditValue))
					{
						index = i;
						break;
					}
			filling = true;
			try
			{
				if (Box.SelectedIndex != index)
					Box.SelectedIndex = index;
			}
			finally
			{
				filling = false;
			}
		}

		private void Box_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SettingValue || filling)
				return;
			LookUpListItem item = Box.SelectedItem as LookUpListItem;
			SetEditValueFromUser(item == null ? null : item.Value);
		}

		public override string Text
		{
			get { return Properties.GetDisplayText(EditValue); }
			set
			{
				object key = Properties.GetKeyValueByDisplayValue(value);
				EditValue = key;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && watchedList != null)
				watchedList.ListChanged -= WatchedList_ListChanged;
			base.Dispose(disposing);
		}
	}

	public class LookUpEdit : LookUpEditBase
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemLookUpEdit();
		}
	}

	public class DateEdit : PopupBaseEdit
	{
		private bool showingNull = true;

		public DateEdit()
		{
			DateTimePicker picker = (DateTimePicker)InnerControl;
			picker.ValueChanged += Picker_ValueChanged;
			picker.KeyDown += Picker_KeyDown;
			// Cancelling QueryPopUp here only skips the Popup event and the picker's calendar
			// still opens, whereas in DevExpress a cancelled QueryPopUp keeps the popup closed.
			picker.DropDown += (s, e) => { if (RaiseQueryPopUp()) RaisePopup(); };
			picker.CloseUp += (s, e) => RaiseCloseUp();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

		public event EventHandler DateTimeChanged;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemDateEdit();
		}

		protected override Control CreateInnerControl()
		{
			// The calendar is the DateTimePicker's own, so CalendarTimeProperties, ShowToday and
			// ShowClear have no effect here, unlike DevExpress, whose calendar shows Today and
			// Clear buttons.
			return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = " " };
		}

		private DateTimePicker Picker { get { return (DateTimePicker)InnerControl; } }

		public DateTime DateTime
		{
			get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
			set { EditValue = value; }
		}

		/// <summary>
		/// Always false in this stub, even while the picker's calendar is open; DevExpress reports
		/// true while its popup is shown.
		/// </summary>
		public override bool IsPopupOpen { get { return false; } }

		private string FormatString
		{
			get
			{
				string f = Properties.Mask.EditMask;
				if (string.IsNullOrEmpty(f))
					f = Properties.DisplayFormat.FormatString;
				if (string.IsNullOrEmpty(f) || f.Length == 1)
					f = f == "g" || f == "G" ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern
						: CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				if (f.StartsWith("{0:"))
					f = f.Substring(3).TrimEnd('}');
				return f;
			}
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			DateTimePicker p = Picker;
			p.MinDate = Properties.MinValue > DateTimePicker.MinimumDateTime ? Properties.MinValue : DateTimePicker.MinimumDateTime;
			p.MaxDate = Properties.MaxValue > p.MinDate ? Properties.MaxValue : DateTimePicker.MaximumDateTime;
			p.Enabled = Enabled && !Properties.ReadOnly;
		}

		protected override void UpdateInnerControl()
		{
			DateTimePicker p = Picker;
			// A value equal to Properties.NullDate is shown as a date here, whereas DevExpress
			// shows such a value as empty, like null.
			if (EditValue is DateTime)
			{
				DateTime d = (DateTime)EditValue;
				if (d < p.MinDate) d = p.MinDate;
				if (d > p.MaxDate) d = p.MaxDate;
				showingNull = false;
				p.CustomFormat = FormatString;
				p.Value = d;
			}
			else
			{
				showingNull = true;
				p.CustomFormat = " ";
			}
		}

		private void Picker_ValueChanged(object sender, EventArgs e)
		{
			if (SettingValue)
				return;
			showingNull = false;
			Picker.CustomFormat = FormatString;
			DateTime v = Picker.Value;
			if (EditValue is DateTime && ((DateTime)EditValue).TimeOfDay != TimeSpan.Zero && FormatString.IndexOfAny(new[] { 'H', 'h', 'm' }) < 0)
				v = v.Date + ((DateTime)EditValue).TimeOfDay;
			SetEditValueFromUser(v);
		}

		// The picker shows the date itself and its value is taken as it changes: entering or leaving it neither sets nor
		// reads its text (Mono's picker parses a text set on it with its custom format, a blank one while the date is empty).
		protected override void OnInnerGotFocus(EventArgs e)
		{
			OnGotFocus(e);
		}

		protected override void OnInnerLostFocus(EventArgs e)
		{
			OnLostFocus(e);
		}

		protected override void CommitInnerText()
		{
		}

		private void Picker_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && !Properties.ReadOnly && Properties.AllowNullInput != DefaultBoolean.False)
			{
				SetEditValueFromUser(null);
				UpdateInnerControl();
				e.Handled = true;
			}
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			DateTimeChanged?.Invoke(this, EventArgs.Empty);
		}

		public override string Text
		{
			get { return showingNull ? string.Empty : Properties.GetDisplayText(EditValue); }
			set
			{
				DateTime d;
				EditValue = DateTime.TryParse(value, out d) ? d : null;
			}
		}
	}

	public class BaseSpinEdit : ButtonEdit
	{
		/// <summary>
		/// Spin and combo buttons are left out because the NumericUpDown draws its own spin arrows;
		/// DevExpress draws them as editor buttons.
		/// </summary>
		protected override bool ShowsButton(EditorButton button)
		{
			return button.Kind != ButtonPredefines.SpinUp && button.Kind != ButtonPredefines.SpinDown && button.Kind != ButtonPredefines.Combo;
		}
	}

	public class SpinEdit : BaseSpinEdit
	{
		public SpinEdit()
		{
			NumericUpDown box = (NumericUpDown)InnerControl;
			box.ValueChanged += Box_ValueChanged;
			EditValue = 0m;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

		public event EventHandler ValueChanged;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemSpinEdit();
		}

		protected override Control CreateInnerControl()
		{
			// AllowMouseWheel and SpinStyle are not applied: the NumericUpDown always spins
			// vertically and follows the mouse wheel, whereas DevExpress can turn the wheel off or
			// lay the buttons out horizontally.
			return new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, ThousandsSeparator = false };
		}

		private NumericUpDown Box { get { return (NumericUpDown)InnerControl; } }

		private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

		public decimal Value
		{
			get
			{
				object v = EditValue;
				if (v == null || v is DBNull)
					return 0m;
				try
				{
					return Convert.ToDecimal(v, CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
					return 0m;
				}
			}
			set { EditValue = value; }
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			NumericUpDown box = Box;
			bool limited = Properties.MinValue != 0m || Properties.MaxValue != 0m;
			box.Minimum = limited ? Properties.MinValue : decimal.MinValue;
			box.Maximum = limited ? Math.Max(Properties.MinValue, Properties.MaxValue) : decimal.MaxValue;
			box.Increment = Properties.Increment;
			box.DecimalPlaces = Places(Value);
			box.ReadOnly = Properties.ReadOnly;
			box.InterceptArrowKeys = !Properties.ReadOnly;
			box.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			HorzAlignment h = Properties.Appearance.TextOptions.HAlignment;
			HorizontalAlignment align = h == HorzAlignment.Near ? HorizontalAlignment.Left : h == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Right;
			// Mono's NumericUpDown draws right-aligned text under its spin buttons, so there the text stays left.
			if (align == HorizontalAlignment.Right && IsMono)
				align = HorizontalAlignment.Left;
			if (box.TextAlign != align)
				box.TextAlign = align;
		}

		/// <summary>The decimal places to show: the format's, else as many as the value has.</summary>
		private int Places(decimal value)
		{
			int places = Properties.DecimalPlaces;
			if (places >= 0)
				return Math.Min(places, 10);
			if (!Properties.IsFloatValue)
				return 0;
			decimal normalized = value / 1.000000000000000000000000000000000m;
			return Math.Min((decimal.GetBits(normalized)[3] >> 16) & 0xFF, 10);
		}

		protected override void UpdateInnerControl()
		{
			NumericUpDown box = Box;
			decimal v = Value;
			box.DecimalPlaces = Places(v);
			if (v < box.Minimum) v = box.Minimum;
			if (v > box.Maximum) v = box.Maximum;
			if (box.Value != v)
				box.Value = v;
		}

		protected override void CommitInnerText()
		{
		}

		private void Box_ValueChanged(object sender, EventArgs e)
		{
			if (SettingValue)
				return;
			decimal v = Box.Value;
			int places = Places(v);
			if (Box.DecimalPlaces < places)
				Box.DecimalPlaces = places;
			SetEditValueFromUser(Properties.IsFloatValue ? v : Math.Round(v));
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			ValueChanged?.Invoke(this, EventArgs.Empty);
		}

		public override string Text
		{
			get { return Properties.GetDisplayText(EditValue); }
			set
			{
				decimal d;
				EditValue = decimal.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0m;
			}
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			Box.Validate();
			base.OnValidating(e);
		}
	}

	public class CheckEdit : BaseEdit
	{
		public CheckEdit()
		{
			CheckBox box = (CheckBox)InnerControl;
			box.CheckStateChanged += Box_CheckStateChanged;
			EditValue = false;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

		public event EventHandler CheckedChanged;
		public event EventHandler CheckStateChanged;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemCheckEdit();
		}

		protected override Control CreateInnerControl()
		{
			return new CheckBox { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
		}

		private CheckBox Box { get { return (CheckBox)InnerControl; } }

		public bool Checked
		{
			get { return CheckState == CheckState.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public CheckState CheckState
		{
			get
			{
				object v = EditValue;
				if (Equals(v, Properties.ValueChecked) || (v is bool && (bool)v))
					return CheckState.Checked;
				if (Properties.AllowGrayed && (v == null || v is DBNull || Equals(v, Properties.ValueGrayed)))
					return CheckState.Indeterminate;
				return CheckState.Unchecked;
			}
			set
			{
				EditValue = value == CheckState.Checked ? Properties.ValueChecked
					: value == CheckState.Indeterminate ? Properties.ValueGrayed : Properties.ValueUnchecked;
			}
		}

		public override string Text
		{
			get { return Properties.Caption; }
			set { Properties.Caption = value; }
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			Box.Text = Properties.Caption;
			Box.ThreeState = Properties.AllowGrayed;
			Box.AutoCheck = !Properties.ReadOnly;
			Box.Appearance = Appearance.Normal;
			if (Properties.GlyphAlignment == HorzAlignment.Far)
				Box.CheckAlign = ContentAlignment.MiddleRight;
			else if (Properties.GlyphAlignment == HorzAlignment.Center)
				Box.CheckAlign = ContentAlignment.MiddleCenter;
			else
				Box.CheckAlign = ContentAlignment.MiddleLeft;
		}

		protected override void UpdateInnerControl()
		{
			CheckState s = CheckState;
			if (Box.CheckState != s)
				Box.CheckState = s;
		}

		private void Box_CheckStateChanged(object sender, EventArgs e)
		{
			if (SettingValue)
				return;
			CheckState s = Box.CheckState;
			if (Properties.CheckStyle == CheckStyles.Radio && s == CheckState.Unchecked && Checked)
			{
				// A radio-style check box is unchecked only by another one of its group.
				UpdateInnerControl();
				return;
			}
			SetEditValueFromUser(s == CheckState.Checked ? Properties.ValueChecked
				: s == CheckState.Indeterminate ? Properties.ValueGrayed : Properties.ValueUnchecked);
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			if (Properties.CheckStyle == CheckStyles.Radio && Properties.RadioGroupIndex >= 0 && Checked && Parent != null)
				foreach (Control c in Parent.Controls)
				{
					CheckEdit other = c as CheckEdit;
					if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked)
						other.Checked = false;
				}
			CheckedChanged?.Invoke(this, EventArgs.Empty);
			CheckStateChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseCheckedChanged(this);
		}
	}

	public class PictureEdit : BaseEdit
	{
		public PictureEdit()
		{
			// A picture is often laid over its parent with a transparent background.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

		public event EventHandler ImageChanged;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemPictureEdit();
		}

		/// <summary>
		/// No context menu is attached, so Properties.ShowMenu has no effect here, unlike
		/// DevExpress, whose menu can cut, copy, load and save the picture.
		/// </summary>
		protected override Control CreateInnerControl()
		{
			return new PictureBox();
		}

		private PictureBox Box { get { return (PictureBox)InnerControl; } }

		public Image Image
		{
			get { return Box.Image; }
			set { EditValue = value; }
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			switch (Properties.SizeMode)
			{
				// StretchHorizontal and StretchVertical stretch the picture both ways here,
				// whereas in DevExpress each stretches it in one direction only.
				case PictureSizeMode.Stretch:
				case PictureSizeMode.StretchHorizontal:
				case PictureSizeMode.StretchVertical:
					Box.SizeMode = PictureBoxSizeMode.StretchImage;
					break;
				// Squeeze maps to Zoom, which also enlarges a picture smaller than the box;
				// DevExpress's Squeeze shows such a picture at its own size and shrinks only
				// larger ones.
				case PictureSizeMode.Zoom:
				case PictureSizeMode.Squeeze:
					Box.SizeMode = PictureBoxSizeMode.Zoom;
					break;
				// Any PictureAlignment other than MiddleCenter puts the picture at the top left
				// here, whereas DevExpress places the picture by that alignment.
				default:
					Box.SizeMode = Properties.PictureAlignment == ContentAlignment.MiddleCenter ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal;
					break;
			}
			if (Properties.Appearance.Options.UseBackColor)
				Box.BackColor = Properties.Appearance.BackColor;
		}

		protected override void UpdateInnerControl()
		{
			object v = EditValue;
			Image image = v as Image;
			byte[] bytes = v as byte[];
			if (image == null && bytes != null && bytes.Length > 0)
			{
				try
				{
					image = Image.FromStream(new MemoryStream(bytes));
				}
				catch (ArgumentException)
				{
					image = Properties.ErrorImage;
				}
			}
			Box.Image = image ?? Properties.InitialImage;
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			ImageChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public class ProgressBarControl : BaseEdit
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

		public event EventHandler PositionChanged;

		public ProgressBarControl()
		{
			EditValue = 0;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemProgressBar();
		}

		protected override Control CreateInnerControl()
		{
			// The bar draws no text, so ShowTitle and PercentView have no effect here, whereas
			// DevExpress shows the position as a title when ShowTitle is set.
			return new ProgressBar();
		}

		private ProgressBar Bar { get { return (ProgressBar)InnerControl; } }

		public int Position
		{
			get { return EditValue == null || EditValue is DBNull ? 0 : Convert.ToInt32(EditValue); }
			set
			{
				value = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
				EditValue = value;
			}
		}

		public void PerformStep() { Position += Properties.Step; }

		public void Increment(int value) { Position += value; }

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			Bar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
			Bar.Maximum = Properties.Maximum;
			Bar.Step = Properties.Step;
		}

		protected override void UpdateInnerControl()
		{
			Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, Position));
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			PositionChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public class MarqueeProgressBarControl : BaseEdit
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMarqueeProgressBar Properties { get { return (RepositoryItemMarqueeProgressBar)base.Properties; } }

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemMarqueeProgressBar();
		}

		protected override Control CreateInnerControl()
		{
			return new ProgressBar { Style = ProgressBarStyle.Marquee };
		}

		/// <summary>
		/// The text is only stored as the edit value and the bar never draws it, whereas DevExpress
		/// shows it on the bar when ShowTitle is set.
		/// </summary>
		public override string Text
		{
			get { return Convert.ToString(EditValue); }
			set { EditValue = value; }
		}

		protected override void ApplyProperties()
		{
			base.ApplyProperties();
			ProgressBar bar = (ProgressBar)InnerControl;
			bar.Style = Properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
			bar.MarqueeAnimationSpeed = Properties.Stopped ? 0 : Math.Max(1, Properties.MarqueeAnimationSpeed);
		}
	}
}
