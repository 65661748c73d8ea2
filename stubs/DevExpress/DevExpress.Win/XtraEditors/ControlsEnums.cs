// Stand-in for DevExpress: DevExpress.XtraEditors.Controls (editor buttons, borders, check styles, lookup
// columns, combo items and the editors' event arguments) and the enumerations of DevExpress.XtraEditors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	public enum ScrollBarVisibility { Auto, Visible, Hidden }
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public enum ButtonPredefines { Ellipsis, Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, SpinUp, SpinDown, SpinRight, SpinLeft, Combo, DropDown, Search, Clear, Separator }

	public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Radio2, Radio16x16 }

	public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

	public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }

	public enum ShowDropDown { SingleClick, DoubleClick, Never }

	public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

	public class EditorButton
	{
		private bool visible = true, enabled = true;
		private string caption = string.Empty;
		private ButtonPredefines kind;

		public EditorButton() : this(ButtonPredefines.Ellipsis) { }

		public EditorButton(ButtonPredefines kind)
		{
			this.kind = kind;
		}

		public EditorButton(ButtonPredefines kind, Image image, SuperToolTip superTip) : this(kind)
		{
			Image = image;
			SuperTip = superTip;
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
			object tag, SuperToolTip superTip, bool enableImageTransparency) : this(kind)
		{
			this.caption = caption ?? string.Empty;
			Width = width;
			this.enabled = enabled;
			this.visible = visible;
			IsLeft = isLeft;
			ImageLocation = imageLocation;
			Image = image;
			Shortcut = shortcut;
			if (appearance != null)
				Appearance.Assign(appearance);
			ToolTip = toolTip;
			Tag = tag;
			SuperTip = superTip;
		}

		internal event EventHandler Changed;

		public ButtonPredefines Kind { get { return kind; } set { kind = value; OnChanged(); } }
		public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
		/// <summary>
		/// Width, IsLeft, ImageLocation, Image, Shortcut, ToolTip, Tag and SuperTip are plain
		/// auto-properties in this stub, so setting them raises no Changed event and no
		/// CollectionChanged in the owning collection; in DevExpress, changing such a button
		/// property notifies the editor. Only Kind, Caption, Visible and Enabled notify here.
		/// </summary>
		public int Width { get; set; } = -1;
		public bool IsLeft { get; set; }
		public ImageLocation ImageLocation { get; set; }
		public Image Image { get; set; }
		public KeyShortcut Shortcut { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public string ToolTip { get; set; }
		public object Tag { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
		internal EditorButtonCollection Collection { get; set; }

		/// <summary>The text a Windows Forms button shows for this kind of button.</summary>
		internal string DisplayCaption
		{
			get
			{
				if (caption.Length > 0)
					return caption;
				switch (kind)
				{
					case ButtonPredefines.Ellipsis: return "...";
					case ButtonPredefines.Close:
					case ButtonPredefines.Delete:
					case ButtonPredefines.Clear: return "\u00d7";
					case ButtonPredefines.Combo:
					case ButtonPredefines.DropDown:
					case ButtonPredefines.Down:
					case ButtonPredefines.SpinDown: return "\u25be";
					case ButtonPredefines.Up:
					case ButtonPredefines.SpinUp: return "\u25b4";
					case ButtonPredefines.Left:
					case ButtonPredefines.SpinLeft: return "<";
					case ButtonPredefines.Right:
					case ButtonPredefines.SpinRight: return ">";
					case ButtonPredefines.OK: return "OK";
					case ButtonPredefines.Plus: return "+";
					case ButtonPredefines.Minus: return "-";
					case ButtonPredefines.Search: return "\u2315";
					case ButtonPredefines.Undo: return "\u21b6";
					case ButtonPredefines.Redo: return "\u21b7";
					default: return Image == null ? "..." : string.Empty;
				}
			}
		}

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class EditorButtonCollection : CollectionBase
	{
		public event EventHandler CollectionChanged;

		public EditorButton this[int index] { get { return (EditorButton)List[index]; } }

		/// <summary>Told before buttons are added (the editor's default button gives way to designer-listed ones).</summary>
		internal Action BeforeAdd { get; set; }

		public int Add(EditorButton button)
		{
			BeforeAdd?.Invoke();
			return List.Add(button);
		}

		public void AddRange(EditorButton[] buttons)
		{
			BeforeAdd?.Invoke();
			foreach (EditorButton b in buttons)
				List.Add(b);
		}

		public void Insert(int index, EditorButton button)
		{
			BeforeAdd?.Invoke();
			List.Insert(Math.Min(index, List.Count), button);
		}

		public void Remove(EditorButton button)
		{
			List.Remove(button);
		}

		public int IndexOf(EditorButton button)
		{
			return List.IndexOf(button);
		}

		public bool Contains(EditorButton button)
		{
			return List.Contains(button);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			EditorButton b = (EditorButton)value;
			b.Collection = this;
			b.Changed += Button_Changed;
			Raise();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			EditorButton b = (EditorButton)value;
			b.Collection = null;
			b.Changed -= Button_Changed;
			Raise();
		}

		protected override void OnClearComplete()
		{
			Raise();
		}

		private void Button_Changed(object sender, EventArgs e)
		{
			Raise();
		}

		private void Raise()
		{
			CollectionChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; }
		public object NewValue { get; set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, System.Windows.Forms.CheckState state)
		{
			Index = index;
			State = state;
		}

		public int Index { get; }
		public System.Windows.Forms.CheckState State { get; }
	}

	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	public class ItemCheckingEventArgs : CancelEventArgs
	{
		public ItemCheckingEventArgs(int index, System.Windows.Forms.CheckState newValue, System.Windows.Forms.CheckState oldValue)
		{
			Index = index;
			NewValue = newValue;
			OldValue = oldValue;
		}

		public int Index { get; }
		public System.Windows.Forms.CheckState NewValue { get; set; }
		public System.Windows.Forms.CheckState OldValue { get; }
	}

	public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

	public class LookUpColumnInfo
	{
		public LookUpColumnInfo() : this(string.Empty) { }

		public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }

		public LookUpColumnInfo(string fieldName, string caption)
		{
			FieldName = fieldName;
			Caption = caption;
		}

		public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption)
		{
			Width = width;
		}

		public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption, width) { }

		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; } = 20;
		public bool Visible { get; set; } = true;
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; }
		public HorzAlignment Alignment { get; set; }
	}

	public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
	{
		public LookUpColumnInfo this[string fieldName]
		{
			get { return Find(c => c.FieldName == fieldName); }
		}

		public void AddRange(LookUpColumnInfo[] columns)
		{
			base.AddRange(columns);
		}
	}

	public class ComboBoxItemCollection : CollectionBase
	{
		private int lockCount;

		public event CollectionChangeEventHandler CollectionChanged;

		public object this[int index] { get { return List[index]; } set { List[index] = value; } }

		public int Add(object item)
		{
			return List.Add(item);
		}

		public void AddRange(ICollection items)
		{
			BeginUpdate();
			try
			{
				foreach (object o in items)
					List.Add(o);
			}
			finally
			{
				EndUpdate();
			}
		}

		public void AddRange(object[] items)
		{
			AddRange((ICollection)items);
		}

		public void Insert(int index, object item) { List.Insert(index, item); }
		public void Remove(object item) { List.Remove(item); }
		public int IndexOf(object item) { return List.IndexOf(item); }
		public bool Contains(object item) { return List.Contains(item); }

		public void BeginUpdate() { lockCount++; }

		internal object[] InnerListCopy()
		{
			object[] items = new object[Count];
			InnerList.CopyTo(items, 0);
			return items;
		}

		public void EndUpdate()
		{
			if (lockCount > 0 && --lockCount == 0)
				Raise();
		}

		protected override void OnInsertComplete(int index, object value) { Raise(); }
		protected override void OnRemoveComplete(int index, object value) { Raise(); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { Raise(); }
		protected override void OnClearComplete() { Raise(); }

		private void Raise()
		{
			if (lockCount == 0)
				CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}
	}

	public class ImageComboBoxItem
	{
		public ImageComboBoxItem() { }
		public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; } = -1;
		public override string ToString() { return Description; }
	}

	public class CheckedListBoxItem
	{
		public CheckedListBoxItem() { }
		public CheckedListBoxItem(object value) { Value = value; }
		public CheckedListBoxItem(object value, bool isChecked) : this(value) { CheckState = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; }
		public CheckedListBoxItem(object value, string description) : this(value) { Description = description; }
		public CheckedListBoxItem(object value, string description, System.Windows.Forms.CheckState state) : this(value, description) { CheckState = state; }
		public object Value { get; set; }
		public string Description { get; set; }
		private System.Windows.Forms.CheckState checkState;

		/// <summary>The check box of the item; set on an item of a list it checks the list's box too.</summary>
		public System.Windows.Forms.CheckState CheckState
		{
			get { return checkState; }
			set
			{
				checkState = value;
				Owner?.ItemCheckStateChanged(this);
			}
		}

		internal DevExpress.XtraEditors.CheckedListBoxControl Owner { get; set; }

		internal void SetCheckState(System.Windows.Forms.CheckState state) { checkState = state; }

		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }
		public override string ToString() { return Description ?? Convert.ToString(Value); }
	}

	public class ListBoxItem
	{
		public ListBoxItem() { }
		public ListBoxItem(object value) { Value = value; }
		public object Value { get; set; }
		public override string ToString() { return Convert.ToString(Value); }
	}
}
