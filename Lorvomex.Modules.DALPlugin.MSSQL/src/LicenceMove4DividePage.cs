using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Interfaces;
using System.Windows.Forms;

using Lorvomex.Modules.DALPlugin.MSSQL.UI;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Przeniesienie licencji do nowej bazy
	/// </summary>
	internal class LicenceMove4DividePage : IDaltedorWizardPage, ILicenceMove4DividePage
	{
		/// <summary>
		/// Kontrolka strony przeniesienia licencji do nowej bazy
		/// </summary>
		private LicenceMove4DivideControl control = new LicenceMove4DivideControl();

		/// <summary>
		/// Kontrolka strony przeniesienia licencji do nowej bazy
		/// </summary>
		public DaltedorUIControl Control
		{
			// The ErrorProvider below is also the control's, so marks set by ValidateControl
			// belong to this page.
			get { return this.control; }
		}

		/// <summary>
		/// Podtytuł strony
		/// </summary>
		public string SubTitle => "Uwaga! Vendo Kadry i Płace od wersji 2020 wymaga, aby w bazie danych istniały tylko licencje dedykowane tej aplikacji (KIP, HRC, EDX, EPF)";

		/// <summary>
		/// Błąd
		/// </summary>
		public ErrorProvider ErrorProvider
		{
			get { return this.control.ErrorProvider; }
		}

		/// <summary>
		/// Sprawdza poprawność kontrolki
		/// </summary>
		/// <param name="valid">Poprawna</param>
		/// <returns>wynik sprawdzania</returns>
		public IResult Validate(out bool valid)
		{
			// Nothing is added to this result, so the outcome of the check travels only in valid.
			var result = new CResult("Validate");
			valid = this.control.ValidateControl();
			return result;
		}

		/// <summary>
		/// Procedura wykonywana przy przejściu do następnej strony
		/// </summary>
		/// <param name="cancel">
		/// Czy przejście do następnej strony jest anulowane
		/// </param>
		/// <returns>wynik przejścia do następnej strony</returns>
		public IResult ProceedToNextPage(out bool cancel)
		{
			var result = new CResult("ProceedToNextPage");
			// reset flagi
			cancel = true;
			bool valid;
			result.Add(this.Validate(out valid));
			if (result.Error)
				return result;

			// Only a choice that passed the check lets the wizard move on.
			cancel = !valid;
			return result;
		}

		/// <summary>
		/// Przeniesienie licencji
		/// </summary>
		public bool MoveLicences => this.control.MoveLicences;
	}
}
