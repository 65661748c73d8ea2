/*
 * Edits MaxRememberedPasswords of the history constraint with a number field from 0 to 100.
 */
using System.Windows.Forms;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI.PasswordPolicyEditors
{
	/// <summary>
	/// Edytor ograniczenia historii haseł: ile poprzednich haseł nie wolno użyć ponownie.
	/// </summary>
	public class PasswordPolicyHistoryConstraintEditor : DefaultPasswordPolicyEditor
	{
		private readonly NumericUpDown countBox;

		public PasswordPolicyHistoryConstraintEditor()
		{
			countBox = AddNumber("Liczba pamiętanych haseł:", 0, 0, 100);
		}

		protected override void ShowValues()
		{
			// No clamping is done here, so the stored count must lie in the range 0–100 that the
			// field accepts.
			countBox.Value = ((CPasswordPolicyHistoryConstraint)Edited).MaxRememberedPasswords;
		}

		protected override void ReadValues()
		{
			((CPasswordPolicyHistoryConstraint)Edited).MaxRememberedPasswords = (int)countBox.Value;
		}
	}
}
