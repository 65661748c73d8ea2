// Stand-in for DevExpress: DevExpress.XtraRichEdit (RichEditControl, its options and view types) and
// DevExpress.XtraRichEdit.API.Native (Document, ranges, positions, character properties). The control is a
// RichTextBox: a document range is a span of its characters, and character properties are applied to the
// RichTextBox selection.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
	public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }

	public enum RichEditViewType { Simple, Draft, PrintLayout }

	public class ScrollbarOptions
	{
		private readonly RichEditControl owner;
		private RichEditScrollbarVisibility visibility;

		internal ScrollbarOptions(RichEditControl owner) { this.owner = owner; }

		public RichEditScrollbarVisibility Visibility
		{
			get { return visibility; }
			set { visibility = value; owner.ApplyScrollBars(); }
		}
	}

	public class MailMergeOptions
	{
		public bool KeepLastParagraph { get; set; }
	}

	public class RichEditControlOptions
	{
		internal RichEditControlOptions(RichEditControl owner)
		{
			HorizontalScrollbar = new ScrollbarOptions(owner);
			VerticalScrollbar = new ScrollbarOptions(owner);
		}

		public ScrollbarOptions HorizontalScrollbar { get; }
		public ScrollbarOptions VerticalScrollbar { get; }
		public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
	}

	public class RichEditAppearance
	{
		public AppearanceObject Text { get; } = new AppearanceObject();
	}

	/// <summary>
	/// This is a RichTextBox here, unlike DevExpress, whose RichEditControl is not one, so the
	/// inherited RichTextBox members, events and key handling all come with it.
	/// </summary>
	public class RichEditControl : RichTextBox
	{
		private BorderStyles borderStyle = BorderStyles.Default;

		public RichEditControl()
		{
			Options = new RichEditControlOptions(this);
			Document = new Document(this);
			Appearance.Text.Changed += (s, e) => Appearance.Text.ApplyTo(this);
			TextChanged += (s, e) => ContentChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Raised when the document's content changes.</summary>
		public event EventHandler ContentChanged;

		public RichEditControlOptions Options { get; }
		public Document Document { get; }
		public RichEditAppearance Appearance { get; } = new RichEditAppearance();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		/// <summary>
		/// Stored only: the RichTextBox looks the same for every view type, while DevExpress lays
		/// the document out differently for each view.
		/// </summary>
		public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.PrintLayout;
		public bool ShowCaretInReadOnly { get; set; } = true;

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

		/// <summary>False leaves the Enter key to the form (its accept button) instead of starting a new paragraph.</summary>
		public bool AcceptsReturn { get; set; } = true;

		protected override bool IsInputKey(Keys keyData)
		{
			if (!AcceptsReturn && (keyData & Keys.KeyCode) == Keys.Enter)
				return false;
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!AcceptsReturn && e.KeyChar == '\r')
				e.Handled = true;
			base.OnKeyPress(e);
		}

		public string RtfText
		{
			get { return Rtf; }
			set { Rtf = value; }
		}

		internal void ApplyScrollBars()
		{
			RichEditScrollbarVisibility h = Options.HorizontalScrollbar.Visibility, v = Options.VerticalScrollbar.Visibility;
			bool hs = h != RichEditScrollbarVisibility.Hidden, vs = v != RichEditScrollbarVisibility.Hidden;
			bool forced = h == RichEditScrollbarVisibility.Visible || v == RichEditScrollbarVisibility.Visible;
			if (hs && vs)
				ScrollBars = forced ? RichTextBoxScrollBars.ForcedBoth : RichTextBoxScrollBars.Both;
			else if (vs)
				ScrollBars = v == RichEditScrollbarVisibility.Visible ? RichTextBoxScrollBars.ForcedVertical : RichTextBoxScrollBars.Vertical;
			else if (hs)
				ScrollBars = h == RichEditScrollbarVisibility.Visible ? RichTextBoxScrollBars.ForcedHorizontal : RichTextBoxScrollBars.Horizontal;
			else
				ScrollBars = RichTextBoxScrollBars.None;
			WordWrap = !hs;
		}
	}
}

namespace DevExpress.XtraRichEdit.API.Native
{
	public enum StrikeoutType { None, Single, Double }

	public enum UnderlineType { None, Single, Double, Dotted, Dashed, Thick, Wave }

	public class DocumentPosition
	{
		internal DocumentPosition(int offset) { ToInt = offset; }

		public int ToInt { get; }
		public override string ToString() { return ToInt.ToString(); }
	}

	public class DocumentRange
	{
		internal DocumentRange(int start, int length)
		{
			Start = new DocumentPosition(start);
			End = new DocumentPosition(start + length);
			Length = length;
		}

		public DocumentPosition Start { get; }
		public DocumentPosition End { get; }
		public int Length { get; }
	}

	/// <summary>The character formatting of a range, applied by Document.EndUpdateCharacters.</summary>
	public class CharacterProperties
	{
		internal CharacterProperties(DocumentRange range) { Range = range; }

		internal DocumentRange Range { get; }

		public Color? ForeColor { get; set; }
		public Color? BackColor { get; set; }
		public string FontName { get; set; }
		public float? FontSize { get; set; }
		public bool? Bold { get; set; }
		public bool? Italic { get; set; }
		public StrikeoutType? Strikeout { get; set; }
		public UnderlineType? Underline { get; set; }
	}

	public class Document
	{
		private readonly RichEditControl owner;

		internal Document(RichEditControl owner) { this.owner = owner; }

		public string Text { get { return owner.Text; } }

		public DocumentRange Range { get { return new DocumentRange(0, owner.TextLength); } }

		public DocumentRange Selection
		{
			get { return new DocumentRange(owner.SelectionStart, owner.SelectionLength); }
			set
			{
				if (value != null)
					owner.Select(value.Start.ToInt, value.Length);
			}
		}

		public DocumentPosition CaretPosition { get { return new DocumentPosition(owner.SelectionStart); } }

		public DocumentPosition CreatePosition(int start)
		{
			return new DocumentPosition(Math.Max(0, Math.Min(start, owner.TextLength)));
		}

		public DocumentRange CreateRange(int start, int length)
		{
			start = Math.Max(0, Math.Min(start, owner.TextLength));
			return new DocumentRange(start, Math.Max(0, Math.Min(length, owner.TextLength - start)));
		}

		public DocumentRange CreateRange(DocumentPosition start, int length)
		{
			return CreateRange(start == null ? 0 : start.ToInt, length);
		}

		public void Delete(DocumentRange range)
		{
			if (range == null || range.Length <= 0)
				return;
			int selStart = owner.SelectionStart, selLength = owner.SelectionLength;
			owner.Select(range.Start.ToInt, range.Length);
			bool ro = owner.ReadOnly;
			owner.ReadOnly = false;
			owner.SelectedText = string.Empty;
			owner.ReadOnly = ro;
			owner.Select(Math.Min(selStart, owner.TextLength), 0);
		}

		public void InsertText(DocumentPosition position, string text)
		{
			owner.Select(position == null ? owner.TextLength : position.ToInt, 0);
			owner.SelectedText = text ?? string.Empty;
		}

		public CharacterProperties BeginUpdateCharacters(DocumentRange range)
		{
			return new CharacterProperties(range ?? Selection);
		}

		/// <summary>Applies the properties set on cp to its range (the RichTextBox selection is kept).</summary>
		public void EndUpdateCharacters(CharacterProperties cp)
		{
			if (cp == null || cp.Range.Length <= 0)
				return;
			int selStart = owner.SelectionStart, selLength = owner.SelectionLength;
			owner.Select(cp.Range.Start.ToInt, cp.Range.Length);
			if (cp.ForeColor.HasValue)
				owner.SelectionColor = cp.ForeColor.Value;
			if (cp.BackColor.HasValue)
				owner.SelectionBackColor = cp.BackColor.Value;
			Font current = owner.SelectionFont ?? owner.Font;
			FontStyle style = current.Style;
			if (cp.Bold.HasValue) style = cp.Bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
			if (cp.Italic.HasValue) style = cp.Italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
			// A Font has only one strikeout style, so Double strikes out like Single here, while
			// DevExpress keeps the two apart.
			if (cp.Strikeout.HasValue) style = cp.Strikeout.Value != StrikeoutType.None ? style | FontStyle.Strikeout : style & ~FontStyle.Strikeout;
			// Every underline type other than None becomes the one plain underline a Font has,
			// while DevExpress draws double, dotted, dashed, thick and wave underlines.
			if (cp.Underline.HasValue) style = cp.Underline.Value != UnderlineType.None ? style | FontStyle.Underline : style & ~FontStyle.Underline;
			string name = string.IsNullOrEmpty(cp.FontName) ? current.FontFamily.Name : cp.FontName;
			float size = cp.FontSize.HasValue && cp.FontSize.Value > 0 ? cp.FontSize.Value : current.Size;
			try
			{
				owner.SelectionFont = new Font(name, size, style);
			}
			catch (ArgumentException)
			{
				owner.SelectionFont = new Font(current.FontFamily, size, style);
			}
			owner.Select(selStart, selLength);
		}
	}
}
