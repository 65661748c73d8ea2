/*
 * Four check boxes mirror the Letters, MixedCase, Digits and Specials flags of the strength
 * constraint's working copy, and any change writes all four back.
 */
using System.Windows.Forms;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI.PasswordPolicyEditors
{
	/// <summary>
	/// Edytor ograniczenia siły hasła: jakich znaków hasło musi zawierać.
	/// </summary>
	public class PasswordPolicyStrengthConstraintEditor : DefaultPasswordPolicyEditor
	{
		private readonly CheckBox mixedCaseBox;
		private readonly CheckBox lettersBox;
		private readonly CheckBox digitsBox;
		private readonly CheckBox specialsBox;

		public PasswordPolicyStrengthConstraintEditor()
		{
			// The check boxes sit 24 px apart from top 36, so row 3 starts at 36+72=108, inside
			// the editor's 120 px height.
			lettersBox = AddCheck("Litery", 0);
			mixedCaseBox = AddCheck("Małe i wielkie litery", 1);
			digitsBox = AddCheck("Cyfry", 2);
			specialsBox = AddCheck("Znaki specjalne", 3);
		}

		protected override void ShowValues()
		{
			CPasswordPolicyStrengthConstraint strength = (CPasswordPolicyStrengthConstraint)Edited;
			// Setting Checked fires CheckedChanged, which the base editor ignores while it is
			// showing, so the partly updated boxes are not read back.
			lettersBox.Checked = strength.Letters;
			mixedCaseBox.Checked = strength.MixedCase;
			digitsBox.Checked = strength.Digits;
			specialsBox.Checked = strength.Specials;
		}

		protected override void ReadValues()
		{
			CPasswordPolicyStrengthConstraint strength = (CPasswordPolicyStrengthConstraint)Edited;
			// All four flags are copied back on any single change, so the working copy always
			// matches the boxes.
			strength.Letters = lettersBox.Checked;
			strength.MixedCase = mixedCaseBox.Checked;
			strength.Digits = digitsBox.Checked;
			strength.Specials = specialsBox.Checked;
		}
	}
}
