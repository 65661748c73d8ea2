using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Interfaces;
using System;
using System.Windows.Forms;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Kontrola dostępu do bazy
	/// </summary>
	public class CheckAppUser4DividePage : IDaltedorWizardPage, IDBCreatorPluginParamsControl
	{
		/// <summary>
		/// The page creates its own ErrorProvider and returns it, not the one of its control.
		/// </summary>
		private ErrorProvider errorProvider;
		private CheckAppUser4DivideCtrl checkAppUser4DivideCtrl;
		private DALPluginParameterHolderList pluginParams;
		private Guid pluginGuid;

		public CheckAppUser4DividePage()
		{
			this.errorProvider = new ErrorProvider();
			// The error icon shows steadily instead of blinking.
			this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.checkAppUser4DivideCtrl = new CheckAppUser4DivideCtrl();
			// The subtitle is fixed here and cannot be changed from outside.
			this.SubTitle = Resource.DivideCompanyDescription;
		}

		/// <summary>
		/// Kontrolka strony
		/// </summary>
		public DaltedorUIControl Control
		{
			get { return this.checkAppUser4DivideCtrl; }
		}
		public string SubTitle { get; private set; }
		
		/// <summary>
		/// Sprawdza poprawność kontrolki
		/// </summary>
		/// <param name="valid">Poprawna</param>
		/// <returns>wynik sprawdzania</returns>
		public IResult Validate(out bool valid)
		{
			CResult result = new CResult( "Rozdzielanie firmy - walidacja" );
			// valid comes straight from the control, and the control's errors are merged into this
			// result.
			result.Add(this.checkAppUser4DivideCtrl.Validate(out valid));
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
			CResult result = new CResult( "Rozdzielanie firmy" );
			// reset flagi
			cancel = true;
			bool valid;
			result.Add(this.Validate(out valid));
			if (result.Error)
				return result;
			
			// Only a login that passed every check lets the wizard move on.
			cancel = !valid;
			return result;
		}
		
		/// <summary>
		/// Błąd
		/// </summary>
		public ErrorProvider ErrorProvider
		{
			get { return this.errorProvider; }
		}
		
		// implementacja IDBCreatorPluginParamsControl
		/// <summary>
		/// Ustawia GUID pluginu
		/// </summary>
		public Guid PluginGuid
		{
			set { this.pluginGuid = value; }
		}
		
		/// <summary>
		/// Parametry pluginu, które mają być wyświetlone w kontroli
		/// </summary>
		public DALPluginParameterHolderList PluginParameters
		{
			get { return this.pluginParams; }
			set { this.pluginParams = value; }
		}
		
		/// <summary>
		/// Odczytuje parametry pluginu
		/// </summary>
		public IResult ReadFromPluginParams()
		{
			CResult result = new CResult(Resource.FRes_MSSQLPlugin_SaveConfig);
			return result;
		}

		/// <summary>
		/// Zapisuje parametry pluginu
		/// </summary>
		public IResult SaveToPluginParams()
		{
			CResult result = new CResult(Resource.FRes_MSSQLPlugin_SaveConfig);
			// Passes on whatever list was last assigned to PluginParameters. This result carries
			// no errors of its own.
			Lorvomex.Common.DAL.FDALPlugin.SetMainPluginParameters( this.pluginParams );
			return result;
		}
	}
}
