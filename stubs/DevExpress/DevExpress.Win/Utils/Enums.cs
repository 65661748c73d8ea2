// Stand-in for DevExpress: the DevExpress.Utils enumerations (alignment, wrapping, formatting, tooltips)
// that the project's forms set.
namespace DevExpress.Utils
{
	public enum DefaultBoolean { True = 0, False = 1, Default = 2 }

	public enum HorzAlignment { Default, Near, Center, Far }

	public enum VertAlignment { Default, Top, Center, Bottom }

	public enum WordWrap { Default, Wrap, NoWrap }

	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	public enum FormatType { None, Numeric, DateTime, Custom }

	public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindowsLogo }

	public enum ToolTipType { Default, Standard, SuperTip, Flyout }

	public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

	public enum GroupElementLocation { Default, BeforeText, AfterText }

	public enum Locations { Default, Left, Top, Right, Bottom }
}
