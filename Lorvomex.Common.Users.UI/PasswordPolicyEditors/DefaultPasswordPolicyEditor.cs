using System;
using System.Windows.Forms;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI.PasswordPolicyEditors
{
	/// <summary>
	/// Edytor ograniczenia polityki haseł bez ustawień (CPasswordPolicyConstraint): pokazuje jego nazwę.
	/// Edytory ograniczeń z ustawieniami dziedziczą po nim: zmiany idą do kopii ograniczenia, którą
	/// AcceptChanges przepisuje do edytowanego ograniczenia, a RejectChanges odtwarza z niego.
	/// </summary>
	public class DefaultPasswordPolicyEditor : UserControl, IPasswordPolicyConstraintEditor
	{
		private IPasswordPolicyConstraint constraint;
		private IPasswordPolicyConstraint edited;
		private bool showing;
		private readonly Label nameLabel = new Label { Left = 8, Top = 8, Width = 300 };

		public DefaultPasswordPolicyEditor()
		{
			Size = new System.Drawing.Size(320, 120);
			Controls.Add(nameLabel);
		}

		public event EventHandler Changed;

		/// <summary>
		/// Edytowane ograniczenie.
		/// </summary>
		public IPasswordPolicyConstraint PasswordPolicyConstraint
		{
			get { return constraint; }
			set
			{
				constraint = value;
				edited = value != null ? (IPasswordPolicyConstraint)value.Clone() : null;
				ShowConstraint();
			}
		}

		/// <summary>
		/// Kopia ograniczenia, do której idą zmiany.
		/// </summary>
		protected IPasswordPolicyConstraint Edited
		{
			get { return edited; }
		}

		public bool HasChanges
		{
			get { return constraint != null && !constraint.Equals(edited); }
		}

		public void AcceptChanges()
		{
			if (constraint != null)
				constraint.CopyFrom(edited);
		}

		public void RejectChanges()
		{
			if (constraint == null)
				return;
			edited.CopyFrom(constraint);
			ShowConstraint();
		}

		private void ShowConstraint()
		{
			showing = true;
			try
			{
				nameLabel.Text = edited != null ? edited.Name : "";
				if (edited != null)
					ShowValues();
			}
			finally
			{
				showing = false;
			}
		}

		/// <summary>
		/// Pokazuje ustawienia kopii ograniczenia w polach edytora.
		/// </summary>
		protected virtual void ShowValues()
		{
		}

		/// <summary>
		/// Przepisuje ustawienie z pól edytora do kopii ograniczenia.
		/// </summary>
		protected virtual void ReadValues()
		{
		}

		/// <summary>
		/// Obsługa zmiany pola edytora.
		/// </summary>
		protected void OnFieldChanged(object sender, EventArgs e)
		{
			if (showing || edited == null)
				return;
			ReadValues();
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Pole liczbowe z etykietą w kolejnym wierszu edytora.
		/// </summary>
		protected NumericUpDown AddNumber(string caption, int row, int min, int max)
		{
			Controls.Add(new Label { Text = caption, Left = 8, Top = 38 + row * 28, Width = 200 });
			NumericUpDown number = new NumericUpDown { Minimum = min, Maximum = max };
			number.SetBounds(210, 36 + row * 28, 80, 20);
			number.ValueChanged += new EventHandler(OnFieldChanged);
			Controls.Add(number);
			return number;
		}

		/// <summary>
		/// Pole wyboru w kolejnym wierszu edytora.
		/// </summary>
		protected CheckBox AddCheck(string caption, int row)
		{
			CheckBox check = new CheckBox { Text = caption, Left = 8, Top = 36 + row * 24, Width = 300 };
			check.CheckedChanged += new EventHandler(OnFieldChanged);
			Controls.Add(check);
			return check;
		}
	}
}
