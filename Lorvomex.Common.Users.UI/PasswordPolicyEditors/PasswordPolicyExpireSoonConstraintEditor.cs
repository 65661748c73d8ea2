/*
 * Edits the warning lead time of the expire-soon constraint, kept in its Start time span, as whole
 * days from 0 to 3650.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI.PasswordPolicyEditors
{
	/// <summary>
	/// Edytor ostrzeżenia o wygasającym haśle: ile dni przed wygaśnięciem hasła użytkownik jest ostrzegany.
	/// </summary>
	public class PasswordPolicyExpireSoonConstraintEditor : DefaultPasswordPolicyEditor
	{
		private readonly NumericUpDown daysBox;

		public PasswordPolicyExpireSoonConstraintEditor()
		{
			daysBox = AddNumber("Ostrzegaj na dni przed wygaśnięciem:", 0, 0, 3650);
		}

		protected override void ShowValues()
		{
			// The value is clamped to the field's range and only whole days are kept: a Start of
			// 5000 days shows as 3650, and 2.5 days shows as 2.
			daysBox.Value = Math.Max(daysBox.Minimum, Math.Min(daysBox.Maximum, ((CPasswordPolicyPasswordExpireSoonConstraint)Edited).Start.Days));
		}

		protected override void ReadValues()
		{
			((CPasswordPolicyPasswordExpireSoonConstraint)Edited).Start = TimeSpan.FromDays((int)daysBox.Value);
		}
	}
}
