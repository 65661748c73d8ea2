/*
 * Edits MaxAge of the too-old constraint as whole days from 1 to 3650.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI.PasswordPolicyEditors
{
	/// <summary>
	/// Edytor ograniczenia wieku hasła: po ilu dniach hasło trzeba zmienić.
	/// </summary>
	public class PasswordPolicyPasswordTooOldConstraintEditor : DefaultPasswordPolicyEditor
	{
		private readonly NumericUpDown daysBox;

		public PasswordPolicyPasswordTooOldConstraintEditor()
		{
			daysBox = AddNumber("Maksymalny wiek hasła (dni):", 0, 1, 3650);
		}

		protected override void ShowValues()
		{
			// The value is clamped and only whole days are kept: a MaxAge of zero shows as 1, and
			// 3650 days is written back only after a field changes.
			daysBox.Value = Math.Max(daysBox.Minimum, Math.Min(daysBox.Maximum, ((CPasswordPolicyPasswordTooOldConstraint)Edited).MaxAge.Days));
		}

		protected override void ReadValues()
		{
			((CPasswordPolicyPasswordTooOldConstraint)Edited).MaxAge = TimeSpan.FromDays((int)daysBox.Value);
		}
	}
}
