namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
    using PrilaDex.Company.Interfaces.Services;
    using PrilaDex.Database.Interfaces;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Enums;

    /// <summary>
    /// Dialog do rejestrowania licencji.
    /// </summary>
    [DevExpress.Mvvm.DataAnnotations.POCOViewModel(ImplementIDataErrorInfo = true)]
    public class RegistrationDialogViewModel : RegistrationViewModel
    {
        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="RegistrationDialogViewModel" />.
        /// </summary>
        /// <param name="licencingManager">ILicencingManager Manager licencji</param>
        /// <param name="licencingServiceClient">ILicenceActivationService Klient usługi do rejestrowania licencji</param>
        /// <param name="companyDataProvider">ICompanyDataProvider Asystent pozyskiwania danych firmy</param>
        /// <param name="targetInfoProvider">ITargetInfoProvider  Asystent pozyskiwania informacji o licencji</param>
        /// <param name="databaseManager">IDatabaseManager Manager bazy danych</param>
        /// <param name="companyDataService">ICompanyDataService Asystent pozyskiwania danych firmy z bazy danych</param>
        /// <param name="multiCompanyDatabaseList">IMultiCompanyDatabaseList Asystent pozyskiwania bazy z licencja wielofirmową</param>
        /// <param name="externalLicenceConfiguration">IExternalLicenceConfiguration Asystent ustawień licencji wielofirmowej</param>
        /// <param name="showMessage">IShowMessage Asystent wyświetlania okienek z komunikatami</param>
        /// <param name="licenceToRegisterValidator">ILicenceToRegisterValidator Asystent sprawdzania wprowadzonego numeru licencji</param>
        /// <param name="registeredModulesProvider">IRegisteredModulesProvider Asystent pozyskiwania modułów zarejestrowanych</param>
        /// <param name="registeredModuleToLicenceRelationProvider">IRegisteredModuleToLicenceRelationProvider Asystent pozyskiwania powiązań modułów z licencjami</param>
        /// <param name="applicationInfoProvider">IApplicationInfoProvider Asystent pozyskiwania informacji o zastosowaniu rejestraji</param>
        public RegistrationDialogViewModel(
            ILicencingManager licencingManager,
            ILicenceActivationService licencingServiceClient,
            ICompanyDataProvider companyDataProvider,
            ITargetInfoProvider targetInfoProvider,
            IDatabaseManager databaseManager,
            ICompanyDataService companyDataService,    // Tylko do ustawienia nazwy firmy dla demka :(
            IMultiCompanyDatabaseList multiCompanyDatabaseList,
            IExternalLicenceConfiguration externalLicenceConfiguration,
            PrilaDex.Common.Interfaces.IShowMessage showMessage,
            ILicenceToRegisterValidator licenceToRegisterValidator,
            IRegisteredModulesProvider registeredModulesProvider,
            IRegisteredModuleToLicenceRelationProvider registeredModuleToLicenceRelationProvider,
            IApplicationInfoProvider applicationInfoProvider)
            : base(
                licencingManager,
                licencingServiceClient,
                companyDataProvider,
                targetInfoProvider,
                databaseManager,
                companyDataService,
                multiCompanyDatabaseList,
                externalLicenceConfiguration,
                showMessage,
                licenceToRegisterValidator,
                registeredModulesProvider,
                registeredModuleToLicenceRelationProvider,
                applicationInfoProvider)
        {
        }

        /// <summary>
        /// Gets or sets wynik dialogu.
        /// </summary>
        public virtual bool? DialogResult { get; set; }

        /// <summary>
        /// Działania do wykonania po naciśnięciu Anuluj/Close.
        /// </summary>
        public override void Cancel()
        {
            // The base call clears the pending registration and sets Result to Quit; the dialog
            // result then reports the close as not accepted.
            base.Cancel();
            this.DialogResult = false;
        }

        /// <summary>
        /// Działania do wykonania po naciśnięciu SendOrUse.
        /// </summary>
        public override void SendOrUse()
        {
            // The base call may return early without touching Result, for example when validation
            // fails or the replacement warning is declined.
            base.SendOrUse();
            // While Result stays None the dialog remains open, so the user can correct input and
            // try again.
            if (this.Result != ActionResult.None)
            {
                // Only ChangesAccepted closes the dialog as accepted; any other set result closes
                // it as rejected.
                this.DialogResult = this.Result == ActionResult.ChangesAccepted;
            }
        }
    }
}
