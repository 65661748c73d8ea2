/*
 * Lists persons, one row per CPerson, with columns filled in the order surname, first name, second
 * name, PESEL, NIP and unique code. LoadPersons rebuilds the list when the control loads and on
 * each Refresh click. It collects errors into a result, and ShowErrors displays that result only
 * when it reports Error.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI
{
	/// <summary>
	/// Lista osób (FPersons.GetPersons bez warunku): nazwisko, imiona, PESEL, NIP i kod. Okno otwiera pozycja
	/// menu "Osoby" modułu Podmiotów.
	/// </summary>
	public class PersonsControl : DaltedorUIControl
	{
		private ListView m_List;
		private Button m_Refresh;

		public PersonsControl()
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
			m_List.Columns.Add("Nazwisko", 160);
			m_List.Columns.Add("Imię", 120);
			m_List.Columns.Add("Drugie imię", 100);
			m_List.Columns.Add("PESEL", 100);
			m_List.Columns.Add("NIP", 100);
			m_List.Columns.Add("Kod", 100);

			m_Refresh.Text = "&Odśwież";
			m_Refresh.AutoSize = true;
			m_Refresh.Click += new EventHandler(Refresh_Click);

			buttons.Dock = DockStyle.Top;
			buttons.Height = 34;
			buttons.Controls.Add(m_Refresh);

			Controls.Add(m_List);
			Controls.Add(buttons);
			Name = "PersonsControl";
			Size = new System.Drawing.Size(700, 380);

			ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
				ShowErrors(LoadPersons());
		}

		private IResult LoadPersons()
		{
			CResult result = CResult.New("Lista osób");
			try
			{
				// EndUpdate in finally keeps the list repainting even if reading throws.
				m_List.BeginUpdate();
				m_List.Items.Clear();

				DREnumerable<CPerson> persons;
				// On a failed read or a null enumerable the list stays empty.
				if (result.Check(FPersons.GetPersons(out persons, null)) && persons != null)
				{
					// The enumerable is disposed as soon as iteration ends, even if building a row
					// throws.
					using (persons)
					{
						foreach (CPerson person in persons)
						{
							ListViewItem item = new ListViewItem(person.Surname);
							item.SubItems.Add(person.Firstname);
							item.SubItems.Add(person.SecondName);
							item.SubItems.Add(person.Pesel);
							item.SubItems.Add(person.Nip);
							item.SubItems.Add(person.UniqueCode);
							// The row keeps the whole CPerson.
							item.Tag = person;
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

		private void Refresh_Click(object sender, EventArgs e)
		{
			ShowErrors(LoadPersons());
		}

		private static void ShowErrors(IResult result)
		{
			if (result != null && result.Error)
				UserInteraction.ShowResult(result);
		}
	}
}
