using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI.Company
{
	/// <summary>
	/// Kreator konwersji firmy do nowej wersji. Moduł administracji otwiera go, gdy FCompany zgłasza
	/// potrzebę instalacji lub aktualizacji modułów (lista modułów; konwersja przez FCompany.UpgradeDBAndCompany)
	/// albo gdy konwersji nie można rozpocząć (pokazuje przyczynę z przekazanego rezultatu).
	/// WizardResult oddaje wynik kreatora: wynik konwersji, anulowanie jako CompanyActionInstallOrUpgradeCancelException.
	/// </summary>
	public class UpgradeFirmWizardForm : Form
	{
		private const string OPERATION = "Konwersja firmy do nowej wersji";

		private readonly IResult m_CantStartResult;
		private CResult m_WizardResult;
		private bool m_Upgraded;

		private Label m_Info;
		private ListView m_Modules;
		private Button m_Upgrade;
		private Button m_Close;

		public UpgradeFirmWizardForm(IResult cantStartResult)
			: this(cantStartResult, null, false)
		{
		}

		public UpgradeFirmWizardForm(IResult cantStartResult, IEnumerable<IModuleDataBaseVersion> modulesToInstallOrUpgrade, bool databaseHasJustBeenMigrated)
		{
			m_CantStartResult = cantStartResult;
			m_WizardResult = CResult.New(OPERATION);

			InitializeComponent();

			if (cantStartResult != null)
			{
				// Konwersji nie można rozpocząć: tylko informacja i zamknięcie
				m_Info.Text = "Nie można rozpocząć konwersji firmy do nowej wersji:" + Environment.NewLine + cantStartResult.ToString();
				m_Modules.Visible = false;
				m_Upgrade.Visible = false;
				m_Close.Text = "&Zamknij";
			}
			else
			{
				m_Info.Text = (databaseHasJustBeenMigrated ? "Baza danych firmy została przeniesiona. " : string.Empty)
					+ "Firma wymaga konwersji do nowej wersji. Moduły do zainstalowania lub aktualizacji:";
				if (modulesToInstallOrUpgrade != null)
				{
					foreach (IModuleDataBaseVersion module in modulesToInstallOrUpgrade)
					{
						ListViewItem item = new ListViewItem(module.Name);
						item.SubItems.Add(module.Code);
						item.SubItems.Add(module.VersionInfo);
						m_Modules.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Wynik kreatora (konwersji, anulowania lub - gdy konwersji nie można było rozpocząć - pusty).
		/// </summary>
		public IResult WizardResult
		{
			get { return m_WizardResult; }
		}

		private void InitializeComponent()
		{
			m_Info = new Label();
			m_Modules = new ListView();
			m_Upgrade = new Button();
			m_Close = new Button();
			FlowLayoutPanel buttons = new FlowLayoutPanel();

			SuspendLayout();

			m_Info.Dock = DockStyle.Top;
			m_Info.Height = 60;

			m_Modules.Dock = DockStyle.Fill;
			m_Modules.View = View.Details;
			m_Modules.FullRowSelect = true;
			m_Modules.Columns.Add("Moduł", 220);
			m_Modules.Columns.Add("Kod", 80);
			m_Modules.Columns.Add("Wersja", 120);

			m_Upgrade.Text = "&Konwertuj";
			m_Upgrade.AutoSize = true;
			m_Upgrade.Click += new EventHandler(Upgrade_Click);
			m_Close.Text = "&Anuluj";
			m_Close.AutoSize = true;
			m_Close.Click += new EventHandler(Close_Click);

			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			buttons.Controls.Add(m_Close);
			buttons.Controls.Add(m_Upgrade);

			Controls.Add(m_Modules);
			Controls.Add(buttons);
			Controls.Add(m_Info);

			Text = OPERATION;
			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new System.Drawing.Size(460, 300);

			ResumeLayout(false);
		}

		private void Upgrade_Click(object sender, EventArgs e)
		{
			m_Upgraded = true;
			m_WizardResult = CResult.New(OPERATION);
			try
			{
				using (new CursorScope(Cursors.WaitCursor))
				{
					m_WizardResult.Check(FCompany.UpgradeDBAndCompany());
				}
			}
			catch (Exception ex)
			{
				m_WizardResult.Add(ex);
			}

			if (!m_WizardResult)
				UserInteraction.ShowResult(m_WizardResult);

			DialogResult = m_WizardResult ? DialogResult.OK : DialogResult.Abort;
			Close();
		}

		private void Close_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Zamknięcie bez konwersji (przyciskiem lub krzyżykiem), gdy konwersję można było rozpocząć, jest
			// anulowaniem, które moduł administracji rozpoznaje i po którym nie pokazuje kreatora ponownie.
			if (!m_Upgraded && m_CantStartResult == null)
			{
				m_WizardResult = CResult.New(OPERATION);
				m_WizardResult.Add(new CompanyActionInstallOrUpgradeCancelException("Konwersja firmy do nowej wersji została anulowana przez użytkownika"));
			}
			base.OnFormClosing(e);
		}
	}
}
