/*
 * Drives the licence registration form on top of the registration data base view model. The
 * constructor loads temporary and current registration data from the licencing manager and, when a
 * database is open, fills in a blank company name, NIP and TargetId from that database. SendOrUse
 * either stores a multi-company licence source, or it validates the form, warns about earlier
 * licences the new entries would replace, sends the registration and copies the registered name
 * and NIP back into the company record. Cancel discards the temporary data. Both methods report
 * their outcome through Result, which the dialog subclass turns into its DialogResult.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Company.Interfaces.Services;
    using PrilaDex.Database.Interfaces;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Entities;
    using PrilaDex.OnlineLicencing.Interfaces.Enums;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
    using Lorvomex.Common.Subjects.Company;

    /// <summary>
    /// Manger rejestracji licenccji
    /// </summary>
    [DevExpress.Mvvm.DataAnnotations.POCOViewModel(ImplementIDataErrorInfo = true)]
    public class RegistrationViewModel : RegistrationDataViewModel
    {
        /// <summary>
        /// Manger licencji
        /// </summary>
        protected readonly ILicencingManager licencingManager;
        /// <summary>
        /// Used only when a database is open, to fill blank fields in the constructor.
        /// </summary>
        private readonly ICompanyDataProvider companyDataProvider;
        private readonly ITargetInfoProvider targetInfoProvider;
        private readonly IDatabaseManager databaseManager;
        /// <summary>
        /// Reads and saves the company record after registration. This is separate from
        /// companyDataProvider, which fills the form.
        /// </summary>
        private readonly ICompanyDataService companyDataService;
        private readonly IShowMessage showMessage;
        /// <summary>
        /// Serialises the validate-and-send part of SendOrUse, so overlapping calls on one instance
        /// run it one after another.
        /// </summary>
        private object sendLock = new object();

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="RegistrationViewModel" />.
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
        public RegistrationViewModel(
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
                  licencingServiceClient,
                  multiCompanyDatabaseList,
                  externalLicenceConfiguration,
                  licenceToRegisterValidator,
                  registeredModulesProvider,
                  registeredModuleToLicenceRelationProvider,
                  applicationInfoProvider)
        {
            this.licencingManager = licencingManager;
            this.companyDataProvider = companyDataProvider;
            this.databaseManager = databaseManager;
            this.companyDataService = companyDataService;
            this.showMessage = showMessage;
            this.targetInfoProvider = targetInfoProvider;

            // Any exception from the manager is swallowed, so the view model is still built and
            // the registration data properties stay as the base class left them.
            try
            {
                this.TempRegistrationData = licencingManager.TempRegistrationData;
                this.CurrentRegistrationData = licencingManager.CurrentRegistrationData;
            }
            catch
            {
            }

            if (databaseManager.IsDatabaseOpened == true)
            {
                CompanyData companyData = this.companyDataProvider.GetCompanyData();
                TargetInfo targetInfo = this.targetInfoProvider.GetTargetInfo();

                // Only blank fields are filled, so values already in the temporary registration
                // data take precedence over the database. If there is no temporary data, nothing
                // is filled.
                if (this.TempRegistrationData != null)
                {
                    if (string.IsNullOrEmpty(this.TempRegistrationData.CompanyData.NIP))
                    {
                        this.TempRegistrationData.CompanyData.NIP = companyData.NIP;
                    }

                    if (string.IsNullOrEmpty(this.TempRegistrationData.CompanyData.Name))
                    {
                        this.TempRegistrationData.CompanyData.Name = companyData.Name;
                    }

                    if (string.IsNullOrEmpty(this.TempRegistrationData.TargetInfo.TargetId))
                    {
                        this.TempRegistrationData.TargetInfo.TargetId = targetInfo.TargetId;
                    }
                }
            }

            // False means that SendOrUse, when not in multi-company mode, turns the external
            // licence off and clears its source configuration.
            this.HideExternalLicenceOptions = false;
        }

        /// <summary>
        /// Działania do wykonania po naciśnięciu Anuluj/Close.
        /// </summary>
        public virtual void Cancel()
        {
            try
            {
                // The manager's temporary data is cleared first and then read back, so the form
                // shows whatever the manager holds after the reset. Errors are ignored.
                this.licencingManager.TempRegistrationData = null;
                this.TempRegistrationData = this.licencingManager.TempRegistrationData;
            }
            catch
            {
            }

            // Error display is switched back off. The delegate may be unset, which is why it is
            // checked for null.
            if (this.ForceShowErrors != null)
            {
                this.ForceShowErrors(false);
            }

            this.Result = ActionResult.Quit;
        }

        /// <summary>
        /// Działania do wykonania po naciśnięciu SendOrUse.
        /// </summary>
        public virtual void SendOrUse()
        {
            // In multi-company mode every path ends inside this branch, and no registration is
            // sent.
            if (this.MultiCompany)
            {
                // Item2 carries the chosen database record; its location and database name become
                // the external licence server and database.
                if (this.SelectedDatabase != null && this.SelectedDatabase.Item2 != null)
                {
                    string errorMessage = string.Empty;
                    // errorMessage is passed by ref. Whatever text the check leaves in it is shown
                    // when the check returns false.
                    if (this.multiCompanyDatabaseList.ContainsMulticompanyLicence(this.SelectedDatabase.Item2, ref errorMessage))
                    {
                        this.externalLicenceConfiguration.SetExternalLicenceServerAndDatabase(
                            this.SelectedDatabase.Item2.Location,
                            this.SelectedDatabase.Item2.DatabaseName);
                        this.externalLicenceConfiguration.SetIsExternalLicence(true);

                        // Accepting here skips validation and sending entirely; only the licence
                        // source settings are saved.
                        this.Result = ActionResult.ChangesAccepted;
                        return;
                    }
                    else
                    {
                        // Result is left unchanged, so the dialog subclass does not set its
                        // DialogResult.
                        this.showMessage.ShowError(errorMessage, null);
                        return;
                    }
                }
                else
                {
                    this.showMessage.ShowError(
                        "Nie wybrano żadnej bazy.\nWybierz bazę z licencją wielofirmową.",
                        null);
                    return;
                }
            }
            else
            {
                // When the external licence options are visible and multi-company mode is off,
                // submitting turns the external licence source off and clears its server and
                // database.
                if (this.HideExternalLicenceOptions == false)
                {
                    this.externalLicenceConfiguration.SetIsExternalLicence(false);
                    this.externalLicenceConfiguration.ClearLicenceSourceConfiguration();
                }
            }

            // Turning multi-company mode off is accepted on its own, without validation and
            // without sending registration data.
            if (this.MultiCompanyChanged ||
                (this.MultiCompany && this.MultiCompanyDatabaseChanged))
            {
                this.Result = ActionResult.ChangesAccepted;
                return;
            }

            lock (this.sendLock)
            {
                // Errors are forced visible and all properties are raised again, so validation
                // messages appear before Validate decides.
                if (this.ForceShowErrors != null)
                {
                    this.ForceShowErrors(true);
                }

                this.RaisePropertiesChanged();
                // If validation fails, the method returns with Result unchanged and skips the
                // final InternetConnectionUpdate.
                if (this.Validate() == false)
                {
                    return;
                }

                try
                {
                    // Registration is sent only when the temporary data differs from the current
                    // data. Otherwise only the company record update below runs.
                    if (Same(this.TempRegistrationData, this.CurrentRegistrationData) == false)
                    {
                        // Licences from the default source are fetched once and reused for every
                        // entered number.
                        var availableLicences = this.licencingManager.GetAvailableLicences(LicenceSource.Default);

                        this.TempRegistrationData.ApplicationInfo = this.applicationInfoProvider.GetApplicationInfo();

                        StringBuilder messageStringBuilder = new StringBuilder();

                        foreach (LicenceToRegister ltr in this.TempRegistrationData.LicencesToRegister.Items)
                        {
                            // Each entered number is reduced to its licence code, which is then
                            // used as a prefix to find other licences of the same module.
                            var prefix = GetLicenceCode(ltr.LicenceNumber);
                            var moduleName = this.GetModuleNameFromLicenceCode(prefix);

                            // A conflict is a licence of kind Seryjna (compared ordinally) whose
                            // number starts with the same prefix but is not the entered number.
                            // For example, with prefix P, entering P-2 while P-1 is available as
                            // Seryjna adds one warning line, while entering P-1 again adds none.
                            var registered = availableLicences.FirstOrDefault(l =>
                                l.LicenceNumber != null &&
                                l.LicenceNumber.StartsWith(prefix) &&
                                string.Equals(l.Kind, "Seryjna", StringComparison.Ordinal) &&
                                !string.Equals(l.LicenceNumber, ltr.LicenceNumber, StringComparison.Ordinal));

                            if (registered != null)
                            {
                                if (moduleName != null)
                                {
                                    messageStringBuilder.AppendLine(string.Format(
                                        "W bazie danych istnieje już licencja seryjna dla modułu '{0}' o numerze '{1}'.",
                                        moduleName,
                                        registered.LicenceNumber));
                                }
                                else
                                {
                                    messageStringBuilder.AppendLine(string.Format(
                                        "W bazie danych istnieje już licencja seryjna o numerze '{0}'.",
                                        registered.LicenceNumber));
                                }
                            }
                            else
                            {
                                // Checked only when no serial licence conflicts. It looks in the
                                // current registration for another number with the same prefix; a
                                // null current registration gives no match.
                                var current = this.CurrentRegistrationData?.LicencesToRegister.Items.FirstOrDefault(l =>
                                    l.LicenceNumber != null &&
                                    l.LicenceNumber.StartsWith(prefix) &&
                                    !l.LicenceNumber.Equals(ltr.LicenceNumber));

                                if (current != null)
                                {
                                    if (moduleName != null)
                                    {
                                        messageStringBuilder.AppendLine(string.Format(
                                            "Dla modułu '{0}' została wcześniej zarejestrowana licencja o numerze '{1}'.",
                                            moduleName,
                                            current.LicenceNumber));
                                    }
                                    else
                                    {
                                        messageStringBuilder.AppendLine(string.Format(
                                            "Licencja o prefiksie '{0}' została wcześniej zarejestrowana z numerem '{1}'.",
                                            prefix,
                                            current.LicenceNumber));
                                    }
                                }
                            }
                        }

                        // All conflict lines are shown together in one Yes/No warning that
                        // defaults to No. Any answer other than Yes aborts with Result unchanged.
                        if (messageStringBuilder.Length > 0)
                        {
                            if (this.showMessage.ShowMessage(
                                    messageStringBuilder.AppendLine()
                                        .AppendLine("Rejestracja wprowadzonych licencji spowoduje usunięcie wcześniejszych rejestracji.")
                                        .AppendLine()
                                        .AppendLine("Czy mimo to chcesz zarejestrować wprowadzone licencje?").ToString(),
                                    "Rejestracja licencji",
                                    PossibleResults.YesNo,
                                    MessageType.Warning,
                                    MessageResult.No,
                                    null) != MessageResult.Yes)
                            {
                                return;
                            }
                        }

                        try
                        {
                            // After a successful send, the form takes the manager's current data,
                            // hides the internet connection notice and refreshes Info.
                            this.licencingManager.SendRegistration(this.TempRegistrationData);

                            this.CurrentRegistrationData = this.licencingManager.CurrentRegistrationData;

                            this.InternetConnectionVisibility = Visibility.Hidden;

                            this.RaisePropertiesChanged("Info");

                            this.showMessage.ShowMessage(
                                "Dane zostały przesłane, licencja jest w trakcie rejestracji.\nOdśwież informację o licencji.\nProces może potrwać ok. 15 minut.",
                                null);
                        }
                        catch (LicencingException lex)
                        {
                            this.RaisePropertiesChanged("Info");
                            this.InternetConnectionUpdate();

                            // A server communication error is only a warning, and execution
                            // continues to the company update and ChangesAccepted. Any other
                            // licencing error shows its message and ends the method.
                            if (lex.ErrorCode.Equals("SERVER_COMMUNICATION_ERROR"))
                            {
                                this.showMessage.ShowWarning(
                                    string.Format("{0}\n\nDane zostaną zapisane i wysłane kiedy będzie to możliwe.", lex.Message),
                                    null);
                            }
                            else
                            {
                                this.showMessage.ShowError(
                                    lex.Message,
                                    null);
                                return;
                            }
                        }
                    }

                    // aktualizacja w bazie nazwy firmy i nip
                    if (this.databaseManager.IsDatabaseOpened)
                    {
                        // Name and NIP from the manager's current registration overwrite the
                        // company record when at least one is non-empty and they differ. An empty
                        // value never overwrites; for example, Name X with an empty NIP applied
                        // over a record with Y/123 gives X/123.
                        PrilaDex.Company.Interfaces.DTO.CompanyData companyData = this.companyDataService.GetCompanyData();
                        if (this.licencingManager.CurrentRegistrationData != null)
                        {
                            if (!string.IsNullOrEmpty(this.licencingManager.CurrentRegistrationData.CompanyData.Name) ||
                                !string.IsNullOrEmpty(this.licencingManager.CurrentRegistrationData.CompanyData.NIP))
                            {
                                if (this.licencingManager.CurrentRegistrationData.CompanyData.Name != companyData.Name ||
                                    this.licencingManager.CurrentRegistrationData.CompanyData.NIP != companyData.Nip)
                                {
                                    if (!string.IsNullOrEmpty(this.licencingManager.CurrentRegistrationData.CompanyData.Name))
                                    {
                                        companyData.Name = this.licencingManager.CurrentRegistrationData.CompanyData.Name;
                                    }

                                    if (!string.IsNullOrEmpty(this.licencingManager.CurrentRegistrationData.CompanyData.NIP))
                                    {
                                        companyData.Nip = this.licencingManager.CurrentRegistrationData.CompanyData.NIP;
                                    }

                                    // Both the modification and the OnCompanyModified call run
                                    // inside the SaveCompanyWithoutCheckingPermissions scope,
                                    // which is disposed afterwards.
                                    using (new SaveCompanyWithoutCheckingPermissions())
                                    {
                                        this.companyDataService.ModifyCompanyData(companyData);
                                        SaveCompanyWithoutCheckingPermissions.OnCompanyModified();
                                    }
                                }
                            }
                        }
                    }

                    // Also reached when nothing was sent because the data was unchanged, or after
                    // a communication warning.
                    this.Result = ActionResult.ChangesAccepted;
                }
                catch (Exception ex)
                {
                    // Any other exception is shown with its message, and Result is left unchanged.
                    this.showMessage.ShowError(string.Format("Błąd.\n{0}", ex.Message), null);
                }

                // Runs after a success and after a caught exception, but not after the early
                // returns for failed validation, a declined warning or a licencing error.
                this.InternetConnectionUpdate();
            }
        }
    }
}
