/*
 * Edits the open company's name, short name, NIP and REGON. OnLoad reads the company into
 * m_Company and fills the boxes. Save copies the boxes back into that same object, validates it,
 * saves it and closes the host form with OK. Cancel closes the host form with Cancel. m_Company is
 * the state shared between loading and saving.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI.Company
{
	/// <summary>
	/// Dane firmy: nazwa, skrót i identyfikatory otwartej firmy (FCompany.GetCompany), zapisywane przez
	/// FCompany.ValidateCompany i FCompany.SaveCompany. Moduł firmy otwiera ją modalnie z menu "Dane firmy".
	/// </summary>
	public class NewCompanyData : DaltedorUIControl
	{
		/// <summary>
		/// Null until OnLoad reads a company; Save does nothing while it is null.
		/// </summary>
		private ICompany m_Company;

		private TableLayoutPanel m_Layout;
		private TextBox m_Name;
		private TextBox m_ShortName;
		private TextBox m_NIP;
		private TextBox m_REGON;
		private Button m_Save;
		private Button m_Cancel;

		public NewCompanyData()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_Layout = new TableLayoutPanel();
			m_Name = new TextBox();
			m_ShortName = new TextBox();
			m_NIP = new TextBox();
			m_REGON = new TextBox();
			m_Save = new Button();
			m_Cancel = new Button();

			m_Layout.SuspendLayout();
			SuspendLayout();

			m_Layout.ColumnCount = 2;
			m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
			m_Layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_Layout.Dock = DockStyle.Fill;
			AddRow("Nazwa firmy", m_Name, 0);
			AddRow("Skrót", m_ShortName, 1);
			AddRow("NIP", m_NIP, 2);
			AddRow("REGON", m_REGON, 3);

			m_Save.Text = "&Zapisz";
			m_Save.Click += new EventHandler(Save_Click);
			m_Cancel.Text = "&Anuluj";
			m_Cancel.Click += new EventHandler(Cancel_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Fill;
			buttons.Controls.Add(m_Cancel);
			buttons.Controls.Add(m_Save);
			m_Layout.Controls.Add(buttons, 0, 4);
			m_Layout.SetColumnSpan(buttons, 2);

			Controls.Add(m_Layout);
			Name = "NewCompanyData";
			Size = new System.Drawing.Size(420, 170);

			m_Layout.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Puts the label in column 0 and the box in column 1 of the given row; rows 0-3 hold
		/// fields and row 4 holds the buttons.
		/// </summary>
		private void AddRow(string label, TextBox box, int row)
		{
			Label l = new Label();
			l.Text = label;
			l.Dock = DockStyle.Fill;
			l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			box.Dock = DockStyle.Fill;
			m_Layout.Controls.Add(l, 0, row);
			m_Layout.Controls.Add(box, 1, row);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (DesignMode)
				return;

			CResult result = CResult.New("Odczyt danych firmy");
			try
			{
				// A failed read or a null company leaves all boxes empty.
				if (result.Check(FCompany.GetCompany(out m_Company)) && m_Company != null)
				{
					m_Name.Text = m_Company.Name;
					m_ShortName.Text = m_Company.ShortName;
					m_NIP.Text = m_Company.NIP;
					m_REGON.Text = m_Company.REGON;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			if (!result)
				UserInteraction.ShowResult(result);
		}

		private void Save_Click(object sender, EventArgs e)
		{
			CResult result = CResult.New("Zapis danych firmy");
			try
			{
				// The return inside try leaves the method, so no message is shown and the form
				// stays open.
				if (m_Company == null)
					return;

				// The edited values go into m_Company before validation, so the object keeps them
				// even when validation fails.
				m_Company.Name = m_Name.Text;
				m_Company.ShortName = m_ShortName.Text;
				m_Company.NIP = m_NIP.Text;
				m_Company.REGON = m_REGON.Text;

				// Zapis tylko po udanej walidacji, jak w FCompany
				if (result.Check(FCompany.ValidateCompany(m_Company)))
					result.Check(FCompany.SaveCompany(m_Company));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			// The form closes only on success; on error the message is shown and the user can
			// correct the fields.
			if (!result)
				UserInteraction.ShowResult(result);
			else
				CloseParentForm(DialogResult.OK);
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			CloseParentForm(DialogResult.Cancel);
		}

		private void CloseParentForm(DialogResult dialogResult)
		{
			// When the control is not hosted in a form, ParentForm is null and nothing closes.
			Form form = ParentForm;
			if (form != null)
			{
				form.DialogResult = dialogResult;
				form.Close();
			}
		}
	}
}
