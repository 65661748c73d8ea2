// Stand-in for DevExpress: DevExpress.XtraEditors.Repository, the settings objects ("Properties") of the
// editors. An editor's RepositoryItem holds what the forms set (read-only, formats, masks, buttons, items,
// lookup source, ranges, appearances) and tells its editor to apply each change to the Windows Forms control
// underneath. Grid columns and bar edit items use the same objects as their cell/item editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool readOnly;
		private BorderStyles borderStyle = BorderStyles.Default;
		private string nullText = string.Empty;
		private int initCount;
		private bool allowFocused = true;

		public RepositoryItem()
		{
			DisplayFormat.Changed += Part_Changed;
			EditFormat.Changed += Part_Changed;
			Appearance.Changed += Part_Changed;
			AppearanceDisabled.Changed += Part_Changed;
			AppearanceReadOnly.Changed += Part_Changed;
			AppearanceFocused.Changed += Part_Changed;
		}

		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		public event EventHandler PropertiesChanged;

		private readonly List<BaseEdit> owners = new List<BaseEdit>();

		/// <summary>Set while CreateEditor builds an editor that is to share these settings.</summary>
		[ThreadStatic]
		internal static RepositoryItem PendingShared;

		internal void AddOwner(BaseEdit edit)
		{
			if (!owners.Contains(edit))
				owners.Add(edit);
		}

		internal void RemoveOwner(BaseEdit edit)
		{
			owners.Remove(edit);
		}

		public string Name { get; set; }
		public object Tag { get; set; }
		public virtual string EditorTypeName { get { return "BaseEdit"; } }

		public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
		public bool AllowFocused { get { return allowFocused; } set { allowFocused = value; OnPropertiesChanged(); } }
		public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnPropertiesChanged(); } }
		public string NullText { get { return nullText; } set { nullText = value ?? string.Empty; OnPropertiesChanged(); } }
		public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
		/// <summary>
		/// AutoHeight, ValidateOnEnterKey, ShowToolTipForTrimmedText, UseParentBackground and
		/// ExportMode are only stored and raise no OnPropertiesChanged, so they change nothing
		/// here, unlike DevExpress, where for example AutoHeight fits the editor's height to its
		/// font.
		/// </summary>
		public bool AutoHeight { get; set; } = true;
		public bool ValidateOnEnterKey { get; set; }
		public DefaultBoolean ShowToolTipForTrimmedText { get; set; }
		public bool UseParentBackground { get; set; }
		public ExportMode ExportMode { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FormatInfo EditFormat { get; } = new FormatInfo();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
		public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

		public bool IsLoading { get { return initCount > 0; } }

		public virtual void BeginInit()
		{
			initCount++;
		}

		public virtual void EndInit()
		{
			if (initCount > 0 && --initCount == 0)
				OnPropertiesChanged();
		}

		public void BeginUpdate() { BeginInit(); }
		public void EndUpdate() { EndInit(); }

		private void Part_Changed(object sender, EventArgs e)
		{
			OnPropertiesChanged();
		}

		/// <summary>Tells the owning editor (if any) to apply the settings again.</summary>
		protected internal virtual void OnPropertiesChanged()
		{
			if (initCount > 0)
				return;
			foreach (BaseEdit edit in owners.ToArray())
				edit.OnPropertiesChanged();
			PropertiesChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The text the editor shows for a value when it is not being edited.</summary>
		public virtual string GetDisplayText(object editValue)
		{
			if (editValue == null || editValue is DBNull)
				return nullText;
			return DisplayFormat.GetDisplayText(editValue);
		}

		/// <summary>Creates an editor that uses these very settings (used for bar edit items); its events reach this item's handlers.</summary>
		public virtual BaseEdit CreateEditor()
		{
			PendingShared = this;
			BaseEdit edit;
			try
			{
				edit = CreateEditorCore();
			}
			finally
			{
				PendingShared = null;
			}
			if (edit.Properties != this)
				edit.Properties.Assign(this);
			return edit;
		}

		protected virtual BaseEdit CreateEditorCore()
		{
			return new TextEdit();
		}

		public virtual void Assign(RepositoryItem item)
		{
			if (item == null || item == this)
				return;
			BeginInit();
			try
			{
				// Only these settings are copied here; AutoHeight, ValidateOnEnterKey, the
				// disabled, read-only and focused appearances, Name and the item's event handlers
				// keep their own values, whereas DevExpress's Assign copies them too.
				readOnly = item.readOnly;
				allowFocused = item.allowFocused;
				borderStyle = item.borderStyle;
				nullText = item.nullText;
				AllowNullInput = item.AllowNullInput;
				DisplayFormat.Assign(item.DisplayFormat);
				EditFormat.Assign(item.EditFormat);
				Appearance.Assign(item.Appearance);
				Tag = item.Tag;
				AssignCore(item);
			}
			finally
			{
				EndInit();
			}
		}

		protected virtual void AssignCore(RepositoryItem item)
		{
		}

		internal void RaiseEditValueChanged(object sender, EventArgs e)
		{
			EditValueChanged?.Invoke(sender, e);
		}

		internal void RaiseEditValueChanging(object sender, ChangingEventArgs e)
		{
			EditValueChanging?.Invoke(sender, e);
		}
	}

	public enum ExportMode { Default, Value, DisplayText }

	public class RepositoryItemTextEdit : RepositoryItem
	{
		private int maxLength;
		private CharacterCasing characterCasing;
		private char passwordChar;
		private bool useSystemPasswordChar;

		public RepositoryItemTextEdit()
		{
			Mask.Changed += (s, e) => OnPropertiesChanged();
			MaskSettings = new MaskSettings(Mask);
		}

		public override string EditorTypeName { get { return "TextEdit"; } }

		public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
		public CharacterCasing CharacterCasing { get { return characterCasing; } set { characterCasing = value; OnPropertiesChanged(); } }
		public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
		public bool UseSystemPasswordChar { get { return useSystemPasswordChar; } set { useSystemPasswordChar = value; OnPropertiesChanged(); } }
		public bool HideSelection { get; set; } = true;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MaskProperties Mask { get; } = new MaskProperties();

		public MaskSettings MaskSettings { get; }

		public bool UseMaskAsDisplayFormat
		{
			get { return Mask.UseMaskAsDisplayFormat; }
			set { Mask.UseMaskAsDisplayFormat = value; }
		}

		public override string GetDisplayText(object editValue)
		{
			if (editValue != null && !(editValue is DBNull) && Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask)
				&& (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime) && editValue is IFormattable)
			{
				try
				{
					return ((IFormattable)editValue).ToString(Mask.EditMask, null);
				}
				catch (FormatException)
				{
				}
			}
			return base.GetDisplayText(editValue);
		}

		protected override BaseEdit CreateEditorCore()
		{
			return new TextEdit();
		}

		protected override void AssignCore(RepositoryItem item)
		{
			RepositoryItemTextEdit source = item as RepositoryItemTextEdit;
			if (source == null)
				return;
			maxLength = source.maxLength;
			characterCasing = source.characterCasing;
			passwordChar = source.passwordChar;
			useSystemPasswordChar = source.useSystemPasswordChar;
			Mask.Assign(source.Mask);
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		private ScrollBars scrollBars = ScrollBars.Vertical;
		private bool wordWrap = true;
		private bool acceptsReturn = true;

		public override string EditorTypeName { get { return "MemoEdit"; } }
		public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnPropertiesChanged(); } }
		public bool WordWrap { get { return wordWrap; } set { wordWrap = value; OnPropertiesChanged(); } }
		public bool AcceptsReturn { get { return acceptsReturn; } set { acceptsReturn = value; OnPropertiesChanged(); } }
		public bool AcceptsTab { get; set; }
		public int LinesCount { get; set; }

		protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }

		protected override void AssignCore(RepositoryItem item)
		{
			base.AssignCore(item);
			RepositoryItemMemoEdit source = item as RepositoryItemMemoEdit;
			if (source == null)
				return;
			scrollBars = source.scrollBars;
			wordWrap = source.wordWrap;
			acceptsReturn = source.acceptsReturn;
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private TextEditStyles textEditStyle = TextEditStyles.Standard;
		private EditorButton defaultButton;
		private bool replaceDefaultButton;

		public RepositoryItemButtonEdit()
		{
			defaultButton = CreateDefaultButton();
			if (defaultButton != null)
				Buttons.Add(defaultButton);
			Buttons.BeforeAdd = BeforeButtonsAdded;
			Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
		}

		public event ButtonPressedEventHandler ButtonClick;
		public event ButtonPressedEventHandler ButtonPressed;

		public override string EditorTypeName { get { return "ButtonEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

		public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }

		public bool ButtonsVisible { get; set; } = true;

		protected virtual EditorButton CreateDefaultButton()
		{
			return new EditorButton(ButtonPredefines.Ellipsis);
		}

		/// <summary>
		/// Designer code lists every button of the editor between BeginInit and EndInit; the default button made by
		/// the constructor then gives way to that list.
		/// </summary>
		public override void BeginInit()
		{
			if (!IsLoading && Buttons.Count == 1 && Buttons[0] == defaultButton)
				replaceDefaultButton = true;
			base.BeginInit();
		}

		public override void EndInit()
		{
			base.EndInit();
			if (!IsLoading)
				replaceDefaultButton = false;
		}

		internal void BeforeButtonsAdded()
		{
			if (replaceDefaultButton && Buttons.Count == 1 && Buttons[0] == defaultButton)
				Buttons.Remove(defaultButton);
			replaceDefaultButton = false;
		}

		internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
		{
			ButtonClick?.Invoke(sender, e);
		}

		internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			ButtonPressed?.Invoke(sender, e);
		}

		protected override BaseEdit CreateEditorCore() { return new ButtonEdit(); }

		protected override void AssignCore(RepositoryItem item)
		{
			base.AssignCore(item);
			RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
			if (source == null)
				return;
			textEditStyle = source.textEditStyle;
			Buttons.Clear();
			foreach (EditorButton b in source.Buttons)
				Buttons.Add(b);
		}
	}

	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{
		public override string EditorTypeName { get { return "HyperLinkEdit"; } }
		public string Caption { get; set; }
		public bool SingleClick { get; set; }
		protected override EditorButton CreateDefaultButton() { return null; }
		protected override BaseEdit CreateEditorCore() { return new HyperLinkEdit(); }
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		public event CloseUpEventHandler CloseUp;

		/// <summary>
		/// These are only stored: popups here are the inner controls' own drop-downs, so popup
		/// size, sizing and ShowDropDown have no effect, unlike DevExpress.
		/// </summary>
		public Size PopupFormMinSize { get; set; }
		public Size PopupFormSize { get; set; }
		public bool PopupSizeable { get; set; } = true;
		public ShowDropDown ShowDropDown { get; set; }

		protected override EditorButton CreateDefaultButton()
		{
			return new EditorButton(ButtonPredefines.Combo);
		}

		internal bool RaiseQueryPopUp(object sender)
		{
			CancelEventArgs e = new CancelEventArgs();
			QueryPopUp?.Invoke(sender, e);
			return !e.Cancel;
		}

		internal void RaisePopup(object sender)
		{
			Popup?.Invoke(sender, EventArgs.Empty);
		}

		internal void RaiseCloseUp(object sender, CloseUpEventArgs e)
		{
			CloseUp?.Invoke(sender, e);
		}
	}

	public class CloseUpEventArgs : EventArgs
	{
		public CloseUpEventArgs(bool acceptValue) { AcceptValue = acceptValue; }
		public object Value { get; set; }
		public bool AcceptValue { get; set; }
	}

	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		private int dropDownRows = 7;
		private bool autoComplete = true;

		public RepositoryItemComboBox()
		{
			Items.CollectionChanged += (s, e) => OnPropertiesChanged();
		}

		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;

		public override string EditorTypeName { get { return "ComboBoxEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

		public int DropDownRows { get { return dropDownRows; } set { dropDownRows = value; OnPropertiesChanged(); } }
		/// <summary>
		/// Unlike DropDownRows, a new DropDownItemHeight does not call OnPropertiesChanged, so it
		/// reaches the ComboBox only when some other change is applied; DevExpress applies it at
		/// once.
		/// </summary>
		public int DropDownItemHeight { get; set; }
		public bool AutoComplete { get { return autoComplete; } set { autoComplete = value; OnPropertiesChanged(); } }
		/// <summary>
		/// CaseSensitiveSearch, Sorted, UseDropDownRowsAsMaxCount and ImmediatePopup are only
		/// stored; the editor keeps the items' order and never opens its list as the user types.
		/// </summary>
		public bool CaseSensitiveSearch { get; set; }
		public bool Sorted { get; set; }
		public bool UseDropDownRowsAsMaxCount { get; set; }
		public bool ImmediatePopup { get; set; }

		internal void RaiseSelectedIndexChanged(object sender)
		{
			SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
		}

		internal void RaiseSelectedValueChanged(object sender)
		{
			SelectedValueChanged?.Invoke(sender, EventArgs.Empty);
		}

		protected override BaseEdit CreateEditorCore() { return new ComboBoxEdit(); }

		protected override void AssignCore(RepositoryItem item)
		{
			base.AssignCore(item);
			RepositoryItemComboBox source = item as RepositoryItemComboBox;
			if (source == null)
				return;
			Items.Clear();
			Items.AddRange(source.Items.InnerListCopy());
			dropDownRows = source.dropDownRows;
			autoComplete = source.autoComplete;
		}
	}

	public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
	{
		private object dataSource;
		private string displayMember = string.Empty, valueMember = string.Empty;

		public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
		public string DisplayMember { get { return displayMember; } set { displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
		public string ValueMember { get { return valueMember; } set { valueMember = value ?? string.Empty; OnPropertiesChanged(); } }
		/// <summary>
		/// KeyMember, SearchMode and TextEditStyleDefault are only stored; lookups here match rows
		/// by ValueMember alone and search as the ComboBox does.
		/// </summary>
		public string KeyMember { get; set; }
		public int DropDownRows { get; set; } = 7;
		public SearchMode SearchMode { get; set; } = SearchMode.AutoComplete;
		public TextEditStyles TextEditStyleDefault { get; set; }

		/// <summary>The rows of the data source as a list.</summary>
		internal IList GetRows()
		{
			if (dataSource == null)
				return new object[0];
			IList list = DevExpress.Data.ListHelper.GetList(dataSource) as IList;
			if (list != null)
				return list;
			IEnumerable e = dataSource as IEnumerable;
			if (e == null)
				return new object[0];
			List<object> rows = new List<object>();
			foreach (object o in e)
				rows.Add(o);
			return rows;
		}

		internal static object GetMemberValue(object row, string member)
		{
			if (row == null)
				return null;
			if (string.IsNullOrEmpty(member))
				return row;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
			return pd == null ? null : pd.GetValue(row);
		}

		public object GetDataSourceRowByKeyValue(object keyValue)
		{
			foreach (object row in GetRows())
				if (Equals(GetMemberValue(row, valueMember), keyValue))
					return row;
			return null;
		}

		public object GetDataSourceValue(string fieldName, int rowIndex)
		{
			IList rows = GetRows();
			return rowIndex >= 0 && rowIndex < rows.Count ? GetMemberValue(rows[rowIndex], fieldName) : null;
		}

		public object GetKeyValueByDisplayValue(object displayValue)
		{
			foreach (object row in GetRows())
				if (Equals(Convert.ToString(GetMemberValue(row, displayMember)), Convert.ToString(displayValue)))
					return GetMemberValue(row, valueMember);
			return null;
		}

		public override string GetDisplayText(object editValue)
		{
			if (editValue == null || editValue is DBNull)
				return NullText;
			object row = GetDataSourceRowByKeyValue(editValue);
			if (row == null)
				return NullText;
			return DisplayFormat.GetDisplayText(GetMemberValue(row, displayMember));
		}

		protected override void AssignCore(RepositoryItem item)
		{
			base.AssignCore(item);
			RepositoryItemLookUpEditBase source = item as RepositoryItemLookUpEditBase;
			if (source == null)
				return;
			dataSource = source.dataSource;
			displayMember = source.displayMember;
			valueMember = source.valueMember;
			DropDownRows = source.DropDownRows;
			SearchMode = source.SearchMode;
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		public RepositoryItemLookUpEdit()
		{
		}

		public override string EditorTypeName { get { return "LookUpEdit"; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

		public bool ShowHeader { get; set; } = true;
		public bool ShowFooter { get; set; } = true;
		public bool ShowLines { get; set; } = true;
		public int DropDownItemHeight { get; set; }
		public bool UseDropDownRowsAsMaxCount { get; set; }
		public BestFitMode BestFitMode { get; set; }

		public void PopulateColumns()
		{
			Columns.Clear();
			IList rows = GetRows();
			foreach (PropertyDescriptor pd in DevExpress.Data.ListHelper.GetItemProperties(rows))
				Columns.Add(new LookUpColumnInfo(pd.Name, pd.DisplayName));
		}

		protected override BaseEdit CreateEditorCore() { return new LookUpEdit(); }
	}

	public enum BestFitMode { None, BestFit, BestFitResizePopup }

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		private DateTime minValue = DateTime.MinValue, maxValue = DateTime.MinValue;

		public override string EditorTypeName { get { return "DateEdit"; } }

		public DateTime MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
		public DateTime MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

		public DefaultBoolean ShowClear { get; set; }
		public bool ShowToday { get; set; } = true;
		public DateTime NullDate { get; set; } = DateTime.MinValue;

		public override string GetDisplayText(object editValue)
		{
			if (editValue is DateTime && !DisplayFormat.IsEmpty)
				return DisplayFormat.GetDisplayText(editValue);
			if (editValue is DateTime)
			{
				string mask = Mask.EditMask;
				return ((DateTime)editValue).ToString(string.IsNullOrEmpty(mask) ? "d" : mask);
			}
			return base.GetDisplayText(editValue);
		}

		protected override BaseEdit CreateEditorCore() { return new DateEdit(); }
	}

	/// <summary>
	/// No CreateEditorCore is given here, so CreateEditor returns the inherited ButtonEdit rather
	/// than the time editor DevExpress creates.
	/// </summary>
	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{
		public override string EditorTypeName { get { return "TimeEdit"; } }
		protected override EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.SpinUp); }
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal minValue, maxValue, increment = 1;
		private bool isFloatValue = true;

		public override string EditorTypeName { get { return "SpinEdit"; } }

		public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
		public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
		public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
		public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnPropertiesChanged(); } }
		public bool AllowMouseWheel { get; set; } = true;
		public SpinStyles SpinStyle { get; set; }

		protected override EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.SpinUp); }

		/// <summary>Number of decimal places the editor shows, taken from the mask or the display format (-1: as the value has).</summary>
		internal int DecimalPlaces
		{
			get
			{
				if (!isFloatValue)
					return 0;
				int places = PlacesOf(Mask.EditMask);
				if (places < 0)
					places = PlacesOf(DisplayFormat.FormatString);
				if (places < 0)
					places = PlacesOf(MaskSettings.Mask);
				return places;
			}
		}

		private static int PlacesOf(string format)
		{
			if (string.IsNullOrEmpty(format))
				return -1;
			string f = format.Trim();
			if (f.StartsWith("{0:"))
				f = f.Substring(3).TrimEnd('}');
			if (f.Length >= 1 && "nNfFcCpP".IndexOf(f[0]) >= 0)
			{
				int n;
				return f.Length == 1 ? 2 : int.TryParse(f.Substring(1), out n) ? n : -1;
			}
			int dot = f.IndexOf('.');
			if (dot < 0)
				return f.IndexOfAny(new[] { '#', '0' }) >= 0 ? 0 : -1;
			int count = 0;
			for (int i = dot + 1; i < f.Length && (f[i] == '0' || f[i] == '#'); i++)
				count++;
			return count;
		}

		protected override BaseEdit CreateEditorCore() { return new SpinEdit(); }

		protected override void AssignCore(RepositoryItem item)
		{
			base.AssignCore(item);
			RepositoryItemSpinEdit source = item as RepositoryItemSpinEdit;
			if (source == null)
				return;
			minValue = source.minValue;
			maxValue = source.maxValue;
			increment = source.increment;
			isFloatValue = source.isFloatValue;
		}
	}

	public enum SpinStyles { Vertical, Horizontal }

	public class RepositoryItemCalcEdit : RepositoryItemPopupBase
	{
		public override string EditorTypeName { get { return "CalcEdit"; } }
		public int Precision { get; set; } = 6;
		protected override BaseEdit CreateEditorCore() { return new CalcEdit(); }
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption = string.Empty;
		private CheckStyles checkStyle;
		private bool allowGrayed;

		public event EventHandler CheckedChanged;

		public override string EditorTypeName { get { return "CheckEdit"; } }

		public string Caption { get { return caption; } set { caption = value ?? string.Empty; OnPropertiesChanged(); } }
		public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnPropertiesChanged(); } }
		public bool AllowGrayed { get { return allowGrayed; } set { allowGrayed = value; OnPropertiesChanged(); } }
		public int RadioGroupIndex { get; set; } = -1;
		/// <summary>
		/// ValueChecked, ValueUnchecked, ValueGrayed and RadioGroupIndex do not call
		/// OnPropertiesChanged, so a change shows only when the edit value is next applied, whereas
		/// DevExpress refreshes the editor at once.
		/// </summary>
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public object ValueGrayed { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }

		internal void RaiseCheckedChanged(object sender)
		{
			CheckedChanged?.Invoke(sender, EventArgs.Empty);
		}

		public override string GetDisplayText(object editValue)
		{
			return Equals(editValue, ValueChecked) ? "True" : "False";
		}

		protected override BaseEdit CreateEditorCore() { return new CheckEdit(); }

		protected override void AssignCore(RepositoryItem item)
		{
			RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
			if (source == null)
				return;
			caption = source.caption;
			checkStyle = source.checkStyle;
			allowGrayed = source.allowGrayed;
			ValueChecked = source.ValueChecked;
			ValueUnchecked = source.ValueUnchecked;
			ValueGrayed = source.ValueGrayed;
		}
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		private PictureSizeMode sizeMode = PictureSizeMode.Clip;

		public override string EditorTypeName { get { return "PictureEdit"; } }
		public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnPropertiesChanged(); } }
		public bool ShowMenu { get; set; } = true;
		public Image InitialImage { get; set; }
		public Image ErrorImage { get; set; }
		public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;
		public string PictureStoreMode { get; set; }

		public override string GetDisplayText(object editValue)
		{
			return string.Empty;
		}

		protected override BaseEdit CreateEditorCore() { return new PictureEdit(); }
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		private int minimum, maximum = 100, step = 10;

		public override string EditorTypeName { get { return "ProgressBarControl"; } }
		public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
		public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
		public int Step { get { return step; } set { step = value; OnPropertiesChanged(); } }
		public bool ShowTitle { get; set; }
		public bool PercentView { get; set; } = true;
		protected override BaseEdit CreateEditorCore() { return new ProgressBarControl(); }
	}

	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		private int marqueeAnimationSpeed = 100;
		private bool stopped;

		public override string EditorTypeName { get { return "MarqueeProgressBarControl"; } }
		public int MarqueeAnimationSpeed { get { return marqueeAnimationSpeed; } set { marqueeAnimationSpeed = value; OnPropertiesChanged(); } }
		public bool Stopped { get { return stopped; } set { stopped = value; OnPropertiesChanged(); } }
		public bool ShowTitle { get; set; }
		protected override BaseEdit CreateEditorCore() { return new MarqueeProgressBarControl(); }
	}

	public class RepositoryItemRichTextEdit : RepositoryItem
	{
		public override string EditorTypeName { get { return "RichTextEdit"; } }
		/// <summary>
		/// MaxHeight, DocumentFormat and CustomHeight are only stored and change nothing here.
		/// </summary>
		public int MaxHeight { get; set; }
		public string DocumentFormat { get; set; }
		public int CustomHeight { get; set; }
		public System.Text.Encoding Encoding { get; set; }

		/// <summary>The web name of Encoding ("iso-8859-2"); setting it looks the encoding up.</summary>
		public string EncodingWebName
		{
			get { return Encoding == null ? string.Empty : Encoding.WebName; }
			set { Encoding = string.IsNullOrEmpty(value) ? null : System.Text.Encoding.GetEncoding(value); }
		}
		public bool ShowCaretInReadOnly { get; set; }

		/// <summary>Rich text shown as plain text: RTF is read through a RichTextBox.</summary>
		public override string GetDisplayText(object editValue)
		{
			string s = editValue as string;
			if (s != null && s.StartsWith("{\\rtf"))
			{
				using (RichTextBox box = new RichTextBox())
				{
					try
					{
						box.Rtf = s;
						return box.Text;
					}
					catch (ArgumentException)
					{
						return s;
					}
				}
			}
			return base.GetDisplayText(editValue);
		}

		/// <summary>
		/// The editor made is a MemoEdit, which shows and edits plain text, whereas DevExpress's
		/// rich text editor shows the formatted document.
		/// </summary>
		protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }
	}

	public class RepositoryItemCollection : CollectionBase
	{
		public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }

		public int Add(RepositoryItem item)
		{
			return List.Contains(item) ? List.IndexOf(item) : List.Add(item);
		}

		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem i in items)
				Add(i);
		}

		public RepositoryItem Add(string editorTypeName)
		{
			RepositoryItem item;
			// Names outside this switch, such as "PictureEdit" or "TimeEdit", give a
			// RepositoryItemTextEdit here, whereas DevExpress creates the item of the named
			// editor.
			switch (editorTypeName)
			{
				case "CheckEdit": item = new RepositoryItemCheckEdit(); break;
				case "ComboBoxEdit": item = new RepositoryItemComboBox(); break;
				case "LookUpEdit": item = new RepositoryItemLookUpEdit(); break;
				case "DateEdit": item = new RepositoryItemDateEdit(); break;
				case "SpinEdit": item = new RepositoryItemSpinEdit(); break;
				case "MemoEdit": item = new RepositoryItemMemoEdit(); break;
				case "ButtonEdit": item = new RepositoryItemButtonEdit(); break;
				default: item = new RepositoryItemTextEdit(); break;
			}
			Add(item);
			return item;
		}

		public void Remove(RepositoryItem item) { List.Remove(item); }
		public bool Contains(RepositoryItem item) { return List.Contains(item); }
	}
}
