using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Subjects.UI
{
	/// <summary>
	/// Skrócona nazwa firmy: etykieta i pole tekstowe. Poprawność sprawdza FCompany.ValidateCompanyShortName;
	/// błąd pokazywany jest przy polu. Kontrolka parametrów połączeniowych firmy (CompanyConnDataControl) czyta
	/// i zapisuje nią nazwę firmy.
	/// </summary>
	public class FirmCtrl : DaltedorUIControl
	{
		private DaltedorLabel m_LabelFirmShortName;
		private DaltedorTextBox m_TextBoxFirmShortName;

		public FirmCtrl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_LabelFirmShortName = new DaltedorLabel();
			m_TextBoxFirmShortName = new DaltedorTextBox();

			SuspendLayout();

			m_LabelFirmShortName.Location = new System.Drawing.Point(3, 6);
			m_LabelFirmShortName.Name = "m_LabelFirmShortName";
			m_LabelFirmShortName.Text = "Nazwa firmy:";

			m_TextBoxFirmShortName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_TextBoxFirmShortName.Location = new System.Drawing.Point(100, 3);
			m_TextBoxFirmShortName.Name = "m_TextBoxFirmShortName";
			m_TextBoxFirmShortName.Size = new System.Drawing.Size(240, 20);

			Controls.Add(m_TextBoxFirmShortName);
			Controls.Add(m_LabelFirmShortName);
			Name = "FirmCtrl";
			Size = new System.Drawing.Size(355, 50);

			ResumeLayout(false);
		}

		/// <summary>
		/// Etykieta pola nazwy firmy
		/// </summary>
		public string LabelFirmShortName
		{
			get { return m_LabelFirmShortName.Text; }
			set { m_LabelFirmShortName.Text = value; }
		}

		/// <summary>
		/// Skrócona nazwa firmy
		/// </summary>
		public string FirmShortName
		{
			get { return m_TextBoxFirmShortName.Text; }
			set { m_TextBoxFirmShortName.Text = value; }
		}

		/// <summary>
		/// Włącza lub wyłącza edycję nazwy firmy
		/// </summary>
		public void EnableControls(bool enable)
		{
			m_LabelFirmShortName.Enabled = enable;
			m_TextBoxFirmShortName.Enabled = enable;
		}

		/// <summary>
		/// Sprawdza skróconą nazwę firmy; błędy pokazuje przy polu nazwy.
		/// </summary>
		public bool Validate()
		{
			ErrorProvider.SetError(m_TextBoxFirmShortName, string.Empty);

			IResult result = FCompany.ValidateCompanyShortName(FirmShortName);
			if (!result.Success)
			{
				ErrorProvider.SetError(m_TextBoxFirmShortName, string.Join(Environment.NewLine, result.GetUsersInfos(string.Empty)));
				return false;
			}
			return true;
		}
	}
}
