using System;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Page of the company dividing wizard that checks whether the company's database can be divided:
	/// its system version must be at least DividingCompanyScope.VersionEligible2Divide, and it must not
	/// have been divided already (the database keeps the marker "ERPDbDividedToPayroll" once its
	/// payroll part was divided off). The page shows what it found.
	/// </summary>
	internal class Check4DividePage : IDaltedorWizardPage
	{
		private const string ErpDbDividedToPayroll = "ERPDbDividedToPayroll";

		private readonly DaltedorUIControl control = new DaltedorUIControl();
		private readonly Label infoLabel = new Label { Dock = DockStyle.Fill };

		public Check4DividePage()
		{
			this.control.Controls.Add(this.infoLabel);
		}

		/// <summary>
		/// Kontrolka strony
		/// </summary>
		public DaltedorUIControl Control
		{
			get { return this.control; }
		}

		public string SubTitle
		{
			get { return "Sprawdzenie, czy baza danych firmy może zostać podzielona"; }
		}

		public ErrorProvider ErrorProvider
		{
			get { return this.control.ErrorProvider; }
		}

		/// <summary>
		/// Reads the database's system version and dividing marker (with the company logged on for
		/// the time of the check) and tells whether the database can be divided.
		/// </summary>
		public IResult Validate(out bool valid)
		{
			CResult result = new CResult("Rozdzielanie firmy - sprawdzenie bazy danych");
			valid = false;
			try
			{
				result.Check(FApplication.FirmLogOn());
				try
				{
					IModuleDataBaseVersion dbVersion;
					if (!result.Check(FModulesVersions.GetSystemVersion(out dbVersion)).Success)
						return result;

					object divided;
					if (!result.Check(FConfigDB.LoadData(ErpDbDividedToPayroll, out divided)).Success)
						return result;

					if (dbVersion.SystemVersion < DividingCompanyScope.VersionEligible2Divide)
						this.infoLabel.Text = EVRIVIKUtility.FormatString("Baza danych jest w wersji {0}. Podzielić można bazę danych w wersji {1} lub nowszej.",
							dbVersion.SystemVersion, DividingCompanyScope.VersionEligible2Divide);
					else if (divided != null)
						this.infoLabel.Text = "Baza danych firmy została już podzielona.";
					else
					{
						this.infoLabel.Text = EVRIVIKUtility.FormatString("Baza danych w wersji {0} może zostać podzielona.", dbVersion.SystemVersion);
						valid = true;
					}
				}
				finally
				{
					result.Check(FApplication.FirmLogOff());
				}
			}
			catch (Exception ex)
			{
				valid = false;
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Procedura wykonywana przy przejściu do następnej strony
		/// </summary>
		public IResult ProceedToNextPage(out bool cancel)
		{
			CResult result = new CResult("Rozdzielanie firmy - sprawdzenie bazy danych");
			cancel = true;
			bool valid;
			result.Add(this.Validate(out valid));
			if (result.Error)
				return result;

			cancel = !valid;
			return result;
		}
	}
}
