using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI.Company
{
	/// <summary>
	/// Dane otwartej firmy (nazwa, skrót, NIP, REGON: FCompany.GetCompany) na stronie okna programu; "Zapisz" zapisuje
	/// je przez FCompany.ValidateCompany i FCompany.SaveCompany. Przy zamykaniu kontrolka z niezapisanymi zmianami pyta,
	/// czy je zapisać (DaltedorUIControl.OnClosing): zapis idzie tą samą drogą, odrzucenie czyta dane firmy ponownie.
	/// </summary>
	public class CompanyControl : DaltedorUIControl
	{
		private ICompany m_Company;

		private TableLayoutPanel m_Layout;
		private TextBox m_Name;
		private TextBox m_ShortName;
		private TextBox m_NIP;
		private TextBox m_REGON;
		private Button m_Save;

		public CompanyControl()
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
			m_Layout.Controls.Add(m_Save, 1, 4);

			Controls.Add(m_Layout);
			Name = "CompanyControl";
			Size = new System.Drawing.Size(420, 170);

			m_Layout.ResumeLayout(false);
			ResumeLayout(false);
		}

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
			if (!DesignMode)
				ReadCompany();
		}

		private bool ReadCompany()
		{
			CResult result = CResult.New("Odczyt danych firmy");
			try
			{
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
			return result.Success;
		}

		/// <summary>
		/// Zmienione, gdy któreś pole różni się od odczytanych danych firmy.
		/// </summary>
		public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
		{
			if (m_Company == null)
				return false;
			return m_Name.Text != (m_Company.Name ?? string.Empty) || m_ShortName.Text != (m_Company.ShortName ?? string.Empty)
				|| m_NIP.Text != (m_Company.NIP ?? string.Empty) || m_REGON.Text != (m_Company.REGON ?? string.Empty);
		}

		/// <summary>
		/// Zapis tylko po udanej walidacji, jak w FCompany; błędy pokazywane są użytkownikowi.
		/// </summary>
		public override bool SaveChanges()
		{
			CResult result = CResult.New("Zapis danych firmy");
			try
			{
				if (m_Company == null)
					return true;

				m_Company.Name = m_Name.Text;
				m_Company.ShortName = m_ShortName.Text;
				m_Company.NIP = m_NIP.Text;
				m_Company.REGON = m_REGON.Text;

				if (result.Check(FCompany.ValidateCompany(m_Company)))
					result.Check(FCompany.SaveCompany(m_Company));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			if (!result)
				UserInteraction.ShowResult(result);
			return result.Success;
		}

		/// <summary>
		/// Odrzuca zmiany: dane firmy czytane są ponownie.
		/// </summary>
		public override bool CancelChanges()
		{
			return ReadCompany();
		}

		private void Save_Click(object sender, EventArgs e)
		{
			SaveChanges();
		}
	}
}
