/*
 * Lists subjects by name and kind, rebuilding the list when the control loads and on each Refresh
 * click. LoadSubjects reads all subjects, adds one row per CSubject tagged with that subject, and
 * uses _TypeText to turn the type into a Polish word. Errors collected in the result are shown
 * only when it reports Error.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Subjects;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI
{
	/// <summary>
	/// Lista podmiotów (FSubjects.GetSubjects bez warunku): nazwa i rodzaj podmiotu (osoba, kontrahent, inny).
	/// </summary>
	public class SubjectsControl : DaltedorUIControl
	{
		private ListView m_List;
		private Button m_Refresh;

		public SubjectsControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_List = new ListView();
			m_Refresh = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();

			SuspendLayout();

			m_List.Dock = DockStyle.Fill;
			m_List.View = View.Details;
			m_List.FullRowSelect = true;
			m_List.MultiSelect = false;
			m_List.HideSelection = false;
			m_List.Columns.Add("Nazwa", 300);
			m_List.Columns.Add("Rodzaj", 120);

			m_Refresh.Text = "&Odśwież";
			m_Refresh.AutoSize = true;
			m_Refresh.Click += new EventHandler(Refresh_Click);

			buttons.Dock = DockStyle.Top;
			buttons.Height = 34;
			buttons.Controls.Add(m_Refresh);

			Controls.Add(m_List);
			Controls.Add(buttons);
			Name = "SubjectsControl";
			Size = new System.Drawing.Size(460, 320);

			ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
				ShowErrors(LoadSubjects());
		}

		private IResult LoadSubjects()
		{
			CResult result = CResult.New("Lista podmiotów");
			try
			{
				m_List.BeginUpdate();
				m_List.Items.Clear();

				DREnumerable<CSubject> subjects;
				// On a failed read or a null enumerable the list stays empty, and the failure
				// stays in result.
				if (result.Check(FSubjects.GetSubjects(out subjects, null)) && subjects != null)
				{
					// The enumerable is disposed after iteration, even if adding a row throws.
					using (subjects)
					{
						foreach (CSubject subject in subjects)
						{
							ListViewItem item = new ListViewItem(subject.Name);
							item.SubItems.Add(_TypeText(subject.Type));
							item.Tag = subject;
							m_List.Items.Add(item);
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				m_List.EndUpdate();
			}
			return result;
		}

		/// <summary>
		/// Person and Contractor get their own words, and every other SubjectType value falls to
		/// "Inny"; for example, SubjectType.Contractor gives "Kontrahent".
		/// </summary>
		private static string _TypeText(SubjectType type)
		{
			switch (type)
			{
				case SubjectType.Person:
					return "Osoba";
				case SubjectType.Contractor:
					return "Kontrahent";
				default:
					return "Inny";
			}
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			ShowErrors(LoadSubjects());
		}

		private static void ShowErrors(IResult result)
		{
			// Null or successful results show nothing.
			if (result != null && result.Error)
				UserInteraction.ShowResult(result);
		}
	}
}
