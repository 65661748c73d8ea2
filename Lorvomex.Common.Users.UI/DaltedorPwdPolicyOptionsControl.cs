/*
 * Reads the stored password policy from FUsers when the control is built, then shows the policy's
 * security level in a combo box and its constraints in a list. Selecting a constraint creates its
 * editor control once, through the constraint class's PasswordPolicyConstraintEditor attribute,
 * caches it in editors and docks it in the panel. Changing the level replaces the whole policy and
 * drops every cached editor. Saving copies the changes from each changed editor into its
 * constraint and writes the policy with FUsers.SetPasswordPolicy. The showing flag mutes both
 * selection handlers while ShowPolicy refills the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users.UI.PasswordPolicyEditors;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Polityka haseł (FUsers.GetPasswordPolicy / SetPasswordPolicy): poziom polityki (podstawowa,
	/// podwyższona, użytkownika) i lista jej ograniczeń; wybrane ograniczenie edytuje edytor, który
	/// nazywa jego atrybut PasswordPolicyConstraintEditor. Zapisz przyjmuje zmiany edytorów i zapisuje
	/// politykę.
	/// </summary>
	public class DaltedorPwdPolicyOptionsControl : DaltedorUIControl
	{
		/// <summary>
		/// The combo index is cast to and from PasswordSecurityLevel, so this order must follow the
		/// enum's numeric values.
		/// </summary>
		private static readonly string[] levelNames = { "Podstawowa", "Podwyższona", "Użytkownika" };

		private IPasswordPolicy policy;
		private bool showing;
		/// <summary>
		/// The editors are keyed by constraint instance and are cleared whenever the policy is
		/// replaced, so SavePolicy only touches constraints of the current policy.
		/// </summary>
		private readonly Dictionary<IPasswordPolicyConstraint, IPasswordPolicyConstraintEditor> editors = new Dictionary<IPasswordPolicyConstraint, IPasswordPolicyConstraintEditor>();

		private readonly ComboBox levelBox = new ComboBox { Name = "levelBox", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ListBox constraintsBox = new ListBox { Name = "constraintsBox", DisplayMember = "Name" };
		private readonly Panel editorPanel = new Panel { Name = "editorPanel" };
		private readonly Button saveButton = new Button { Name = "saveButton", Text = "Zapisz" };

		public DaltedorPwdPolicyOptionsControl()
		{
			Size = new System.Drawing.Size(560, 300);
			Controls.Add(new Label { Text = "Poziom polityki haseł:", Left = 8, Top = 11, Width = 150 });
			levelBox.SetBounds(160, 8, 200, 21);
			levelBox.Items.AddRange(levelNames);
			levelBox.SelectedIndexChanged += new EventHandler(OnLevelChanged);
			Controls.Add(levelBox);
			constraintsBox.SetBounds(8, 40, 210, 220);
			constraintsBox.SelectedIndexChanged += new EventHandler(OnConstraintChanged);
			Controls.Add(constraintsBox);
			editorPanel.SetBounds(226, 40, 326, 220);
			Controls.Add(editorPanel);
			saveButton.SetBounds(477, 268, 75, 25);
			saveButton.Click += new EventHandler(OnSave);
			Controls.Add(saveButton);

			IPasswordPolicy stored;
			// The policy is shown only when the read succeeds; otherwise the controls stay empty.
			if (HandleResult(FUsers.GetPasswordPolicy(out stored)))
				ShowPolicy(stored);
		}

		/// <summary>
		/// Edytowana polityka.
		/// </summary>
		public IPasswordPolicy Policy
		{
			get { return policy; }
		}

		private void ShowPolicy(IPasswordPolicy newPolicy)
		{
			// Without this flag, setting levelBox.SelectedIndex below would run OnLevelChanged and
			// replace the policy that is being shown.
			showing = true;
			try
			{
				policy = newPolicy;
				editors.Clear();
				editorPanel.Controls.Clear();
				levelBox.SelectedIndex = (int)policy.SecurityLevel;
				constraintsBox.Items.Clear();
				foreach (IPasswordPolicyConstraint constraint in policy.PolicyConstraints)
					constraintsBox.Items.Add(constraint);
			}
			finally
			{
				// The finally block clears the flag even if filling the controls throws, so the
				// handlers do not stay muted.
				showing = false;
			}
			// This selection runs after the flag is cleared, so OnConstraintChanged fires and
			// shows the first constraint's editor; an empty list leaves the panel empty.
			if (constraintsBox.Items.Count > 0)
				constraintsBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Zmiana poziomu: podstawowa i podwyższona to gotowe polityki, polityka użytkownika zaczyna się od
		/// domyślnej.
		/// </summary>
		private void OnLevelChanged(object sender, EventArgs e)
		{
			if (showing)
				return;
			// Whatever the user had edited in the previous policy is lost, because ShowPolicy
			// drops its editors.
			switch ((PasswordSecurityLevel)levelBox.SelectedIndex)
			{
				case PasswordSecurityLevel.Basic:
					ShowPolicy(new BasicPasswordPolicy());
					break;
				case PasswordSecurityLevel.Elevated:
					ShowPolicy(new ElevatedPasswordPolicy());
					break;
				default:
					ShowPolicy(new CPasswordPolicy(new DefaultPasswordPolicy()));
					break;
			}
		}

		private void OnConstraintChanged(object sender, EventArgs e)
		{
			if (showing)
				return;
			// The panel is cleared first, so a constraint with no editor shows an empty panel.
			editorPanel.Controls.Clear();
			IPasswordPolicyConstraint constraint = constraintsBox.SelectedItem as IPasswordPolicyConstraint;
			if (constraint == null)
				return;
			IPasswordPolicyConstraintEditor editor;
			// The cache keeps unsaved edits when the user switches between constraints, and it is
			// where SavePolicy finds them.
			if (!editors.TryGetValue(constraint, out editor))
			{
				editor = CreateEditor(constraint);
				// A constraint with no editor is not cached, so CreateEditor runs again every time
				// it is selected.
				if (editor == null)
					return;
				editor.PasswordPolicyConstraint = constraint;
				editors.Add(constraint, editor);
			}
			// An editor that is not a Control is still cached and saved, but nothing is shown for
			// it.
			Control editorControl = editor as Control;
			if (editorControl != null)
			{
				editorControl.Dock = DockStyle.Fill;
				editorPanel.Controls.Add(editorControl);
			}
		}

		/// <summary>
		/// Edytor, który nazywa atrybut PasswordPolicyConstraintEditor klasy ograniczenia (dziedziczony po
		/// klasie bazowej: DefaultPasswordPolicyEditor).
		/// </summary>
		public static IPasswordPolicyConstraintEditor CreateEditor(IPasswordPolicyConstraint constraint)
		{
			// Passing true for inherit lets a base class's attribute apply to its subclasses, and
			// only the first attribute found is used.
			object[] attributes = constraint.GetType().GetCustomAttributes(typeof(PasswordPolicyConstraintEditorAttribute), true);
			if (attributes.Length == 0)
				return null;
			string typeName = ((PasswordPolicyConstraintEditorAttribute)attributes[0]).ClassType;
			// The name is looked up first in the editors' assembly; Type.GetType otherwise needs
			// an assembly-qualified name or a type in the calling assembly or mscorlib.
			Type editorType = typeof(DefaultPasswordPolicyEditor).Assembly.GetType(typeName) ?? Type.GetType(typeName);
			if (editorType == null)
				return null;
			// The editor type needs a parameterless constructor, and a type that doesn't implement
			// IPasswordPolicyConstraintEditor yields null.
			return Activator.CreateInstance(editorType) as IPasswordPolicyConstraintEditor;
		}

		/// <summary>
		/// Przyjmuje zmiany edytorów i zapisuje politykę.
		/// </summary>
		public IResult SavePolicy()
		{
			CResult result = new CResult("Zapis polityki haseł");
			try
			{
				// Only editors that were opened are in the dictionary, so constraints that were
				// never selected are saved unchanged.
				foreach (IPasswordPolicyConstraintEditor editor in editors.Values)
				{
					if (editor.HasChanges)
						editor.AcceptChanges();
				}
				result.Check(FUsers.SetPasswordPolicy(policy));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		private void OnSave(object sender, EventArgs e)
		{
			HandleResult(SavePolicy());
		}
	}
}
