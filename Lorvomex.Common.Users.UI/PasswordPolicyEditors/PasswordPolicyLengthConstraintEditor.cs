/*
 * Edits the Min and Max of the length constraint; Min takes 0 up to MaxPasswordLength and Max
 * takes 1 up to MaxPasswordLength.
 */
using System.Windows.Forms;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI.PasswordPolicyEditors
{
	/// <summary>
	/// Edytor ograniczenia długości hasła: najmniejsza i największa długość.
	/// </summary>
	public class PasswordPolicyLengthConstraintEditor : DefaultPasswordPolicyEditor
	{
		private readonly NumericUpDown minBox;
		private readonly NumericUpDown maxBox;

		public PasswordPolicyLengthConstraintEditor()
		{
			minBox = AddNumber("Minimalna długość hasła:", 0, 0, CPasswordPolicyLengthConstraint.MaxPasswordLength);
			maxBox = AddNumber("Maksymalna długość hasła:", 1, 1, CPasswordPolicyLengthConstraint.MaxPasswordLength);
		}

		protected override void ShowValues()
		{
			CPasswordPolicyLengthConstraint length = (CPasswordPolicyLengthConstraint)Edited;
			// Setting the fields fires ValueChanged, but the base editor ignores it while it is
			// showing, so the half-shown pair is not read back.
			minBox.Value = length.Min;
			maxBox.Value = length.Max;
		}

		protected override void ReadValues()
		{
			CPasswordPolicyLengthConstraint length = (CPasswordPolicyLengthConstraint)Edited;
			length.Min = (int)minBox.Value;
			// Min and Max are each written as entered, with no check here between them.
			length.Max = (int)maxBox.Value;
		}
	}
}
