/*
 * Backs a WPF licence registration form. Bindable properties edit a RegistrationData draft
 * (TempRegistrationData), and the free-text box of serial numbers and tokens is parsed into that
 * draft's licence and token lists as soon as it changes. The info text, the button caption and
 * several visibilities depend on whether a multi-company (external) licence is in use. That flag
 * and the selected database are read lazily from the external licence configuration and compared
 * with its initial values to detect pending changes. Per-field checks come from the static
 * CustomValidation methods, whole-form checks from Validate, and a throttled background task
 * probes the licence server and publishes any problem in InternetConnection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;

using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;

using PrilaDex.OnlineLicencing.ApplicationLayer.Constans;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Properties;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.Common.Styles.Generic.Commons;


#endregion // Using Directives

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels
{
    /// <summary>
    /// The attribute has DevExpress POCO support implement IDataErrorInfo from the CustomValidation
    /// attributes on the properties below, and most members are virtual so the generated type can
    /// override them.
    /// </summary>
    [POCOViewModel(ImplementIDataErrorInfo = true)]
    public class RegistrationDataViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Compiled once and shared by every instance. GetLicenceCode reads a named group "Code"
        /// from licenceRegex, so its pattern must define that group.
        /// </summary>
        private static readonly Regex licenceRegex = new Regex(RegexPatterns.LicenceNumber);
        private static readonly Regex tokenRegex = new Regex(RegexPatterns.TokenNumber);
        private static readonly Regex clientNumberRegex = new Regex(RegexPatterns.ClientNumber);
        private static readonly Regex companyNameRegex = new Regex(RegexPatterns.CompanyName);
        private static readonly Regex taxIdRegex = new Regex(RegexPatterns.TaxId);

        /// <summary>
        /// Injected collaborators. Only applicationInfoProvider is null-checked in the constructor;
        /// the others are dereferenced directly by the properties and validators that use them.
        /// </summary>
        protected ILicenceActivationService licencingServiceClient;
        protected IMultiCompanyDatabaseList multiCompanyDatabaseList;
        protected IExternalLicenceConfiguration externalLicenceConfiguration;
        protected ILicenceToRegisterValidator licenceToRegisterValidator;
        protected IRegisteredModuleToLicenceRelationProvider registeredModuleToLicenceRelationProvider;
        protected IApplicationInfoProvider applicationInfoProvider;
        protected IRegisteredModulesProvider registeredModulesProvider;

        /// <summary>
        /// tempRegistrationData is the draft the form edits. currentRegistrationData is the data
        /// last sent, which Info compares with the draft to decide whether the data has already
        /// been sent.
        /// </summary>
        protected RegistrationData tempRegistrationData;
        protected RegistrationData currentRegistrationData;
        /// <summary>
        /// Raw text typed by the user. It is the source from which the draft's licence and token
        /// lists are rebuilt.
        /// </summary>
        protected string serialNumbersAndTokens;
        protected string internetConnection;

        /// <summary>
        /// Time of the last started connection probe. It starts at DateTime.MinValue, so the first
        /// InternetConnectionUpdate call always runs.
        /// </summary>
        protected DateTime internetConnectionUpdateTime;

        /// <summary>
        /// When true, multi-company options are suppressed: MultiCompany reads false and
        /// DatabasesList is built empty.
        /// </summary>
        protected bool hideExternalLicenceOptions;
        protected bool showTargetID;
        protected bool multiCompany;
        /// <summary>
        /// Makes MultiCompany copy the configured IsExternalLicence only once, so a later user
        /// choice is not overwritten on the next read.
        /// </summary>
        protected bool multiCompanyWasRead;
        /// <summary>
        /// Set only by the Info getter. It then drives the button caption and whether Validate also
        /// checks the base number.
        /// </summary>
        protected bool sended;
        protected bool enabled;

        /// <summary>
        /// Built lazily by DatabasesList. Item1 is the record's UniqueName for display and Item2
        /// the record itself.
        /// </summary>
        protected ObservableCollection<Tuple<string, MultiCompanyDatabaseRecord>> databasesList;
        protected Tuple<string, MultiCompanyDatabaseRecord> selectedDatabase;

        protected Visibility infoVisibility = Visibility.Collapsed;
        protected Visibility internetConnectionVisibility = Visibility.Collapsed;

        /// <summary>
        /// Guards only the scheduling of the probe task, not the task's body.
        /// </summary>
        private object internetConnectionLock = new object();

        /// <summary>
        /// Stays empty unless the application info provider supplies a code. It forms the resource
        /// key for disabled licence prefixes.
        /// </summary>
        protected string appCode = string.Empty;
        /// <summary>
        /// Captures a bracketed server and database pair of word characters; for example
        /// "[srv1].[db_a]" gives SERVER "srv1" and DATABASENAME "db_a".
        /// </summary>
        protected readonly static Regex serverDatabaseRegex = new Regex(@"\[(?<SERVER>\w+)\]\.\[(?<DATABASENAME>\w+)\]");

        #endregion

        /// <summary>
        /// Stores the services and reads the application code before assigning
        /// TempRegistrationData. That assignment builds an empty draft and starts the first
        /// connection probe, and the probe reads the fields assigned above, so the order matters.
        /// </summary>
        public RegistrationDataViewModel(ILicenceActivationService licencingServiceClient,
            IMultiCompanyDatabaseList multiCompanyDatabaseList,
            IExternalLicenceConfiguration externalLicenceConfiguration,
            ILicenceToRegisterValidator licenceToRegisterValidator,
            IRegisteredModulesProvider registeredModulesProvider,
            IRegisteredModuleToLicenceRelationProvider registeredModuleToLicenceRelationProvider,
            IApplicationInfoProvider applicationInfoProvider)
        {
            this.licencingServiceClient = licencingServiceClient;
            this.externalLicenceConfiguration = externalLicenceConfiguration;
            this.multiCompanyDatabaseList = multiCompanyDatabaseList;
            this.licenceToRegisterValidator = licenceToRegisterValidator;
            this.registeredModulesProvider = registeredModulesProvider;
            this.registeredModuleToLicenceRelationProvider = registeredModuleToLicenceRelationProvider;
            if (applicationInfoProvider != null)
            {
                var info = applicationInfoProvider.GetApplicationInfo();
                if (info != null)
                {
                    appCode = info.ApplicationCode;
                }
            }

            this.enabled = true;
            this.applicationInfoProvider = applicationInfoProvider;

            // Passing null makes the setter create a draft with empty CompanyData and TargetInfo,
            // so the CompanyName, TaxId and BaseNumber getters have objects to read from.
            TempRegistrationData = null;
            RaisePropertiesChanged();
        }

        /// <summary>
        /// Built on first read and then cached, so changing HideExternalLicenceOptions afterwards
        /// does not rebuild it. The setter discards any assigned value.
        /// </summary>
        public virtual ObservableCollection<Tuple<string, MultiCompanyDatabaseRecord>> DatabasesList
        {
            get
            {
                if (databasesList == null)
                {
                    databasesList = HideExternalLicenceOptions ? new ObservableCollection<Tuple<string, MultiCompanyDatabaseRecord>>()
                        : new ObservableCollection<Tuple<string, MultiCompanyDatabaseRecord>>(
                            multiCompanyDatabaseList.GetAllList().Select(
                                i => new Tuple<string, MultiCompanyDatabaseRecord>(i.UniqueName, i)));
                }
                return databasesList;
            }
            set
            {
            }
        }

        public virtual Tuple<string, MultiCompanyDatabaseRecord> SelectedDatabase
        {
            get
            {
                // Until a match is found, every read retries the lookup against the configured
                // external server and database using ordinal comparison. If no record matches, the
                // result stays null.
                if (!HideExternalLicenceOptions && selectedDatabase == null)
                {
                    var externalLicenceServer = externalLicenceConfiguration.ExternalLicenceServer;
                    var externalLicenceDatabase = externalLicenceConfiguration.ExternalLicenceDatabase;
                    selectedDatabase = DatabasesList.FirstOrDefault(i => 
                        string.Equals(i.Item2.Location, externalLicenceServer) && string.Equals(i.Item2.DatabaseName, externalLicenceDatabase));
                }

                return selectedDatabase;
            }
            set
            {
                selectedDatabase = value;
                // Info depends on the selection through MultiCompanyDatabaseChanged, so it is
                // re-evaluated here.
                RaisePropertiesChanged("Info");
            }
        }

        public RegistrationData TempRegistrationData
        {
            get { return tempRegistrationData; }
            // A non-null draft is turned back into text via GetSerialNumbersAndTokens. If that
            // text differs from the current text, the SerialNumbersAndTokens setter re-parses it
            // and rebuilds the draft's licence list, with licence numbers upper-cased.
            set
            {
                if (value == null)
                {
                    tempRegistrationData = new RegistrationData();
                    tempRegistrationData.CompanyData = new CompanyData();
                    tempRegistrationData.TargetInfo = new TargetInfo();
                    SerialNumbersAndTokens = string.Empty;
                }
                else
                {
                    tempRegistrationData = value;
                    SerialNumbersAndTokens = GetSerialNumbersAndTokens(tempRegistrationData);
                }

                RaisePropertiesChanged("CustomerNumber");
                RaisePropertiesChanged("CompanyName");
                RaisePropertiesChanged("BaseName");
                RaisePropertiesChanged("TaxId");
                RaisePropertiesChanged("Info");
                // Throttled to one start per second, so repeated assignments within a second start
                // only one probe.
                InternetConnectionUpdate();
            }
        }

        /// <summary>
        /// Setting this re-evaluates Info, which compares it with the draft through Same.
        /// </summary>
        public RegistrationData CurrentRegistrationData
        {
            get { return currentRegistrationData; }
            set
            {
                currentRegistrationData = value;
                RaisePropertiesChanged("Info");
            }
        }

        /// <summary>
        /// When true the target ID area is Hidden, which keeps its layout space, rather than
        /// Collapsed.
        /// </summary>
        public bool ShowTargetID
        {
            get { return showTargetID; }
            set
            {
                showTargetID = value;
                RaisePropertiesChanged("ShowTargetIDVisibility");
                RaisePropertiesChanged("SerialNumbersAndTokensVisibility");
            }
        }

        /// <summary>
        /// Affects the caption and several visibilities, so each dependent property is re-raised.
        /// </summary>
        public bool HideExternalLicenceOptions
        {
            get { return hideExternalLicenceOptions; }
            set
            {
                hideExternalLicenceOptions = value;
                RaisePropertiesChanged("RegisterOrUseContent");
                RaisePropertiesChanged("UseMultiCompanyLicenceVisibility");
                RaisePropertiesChanged("MultiCompanyVisibility");
                RaisePropertiesChanged("SerialNumbersAndTokensVisibility");
            }
        }

        /// <summary>
        /// The getter always returns false while external options are hidden. Otherwise it seeds
        /// the value once from IsExternalLicence.
        /// </summary>
        public virtual bool MultiCompany
        {
            get
            {
                if (!multiCompanyWasRead && !HideExternalLicenceOptions)
                {
                    multiCompany = externalLicenceConfiguration.IsExternalLicence;
                    multiCompanyWasRead = true;
                }

                return multiCompany && !HideExternalLicenceOptions;
            }
            set
            {
                // Runs only on an actual change. It re-raises every dependent property and
                // restarts the probe, because the probe is skipped while multi-company is on.
                if (multiCompany != value)
                {
                    multiCompany = value;
                    RaisePropertiesChanged("RegisterOrUseContent");
                    RaisePropertiesChanged("MultiCompanyVisibility");
                    RaisePropertiesChanged("SerialNumbersAndTokensVisibility");
                    RaisePropertiesChanged("Info");
                    RaisePropertiesChanged("Enabled");
                    InternetConnectionUpdate();
                }
            }
        }

        /// <summary>
        /// True when the user's choice differs from the configuration's initial flag; for example,
        /// an initial value of true with the box now unchecked gives true.
        /// </summary>
        public virtual bool MultiCompanyChanged
        {
            get { return !HideExternalLicenceOptions && (externalLicenceConfiguration.IsInitialExternalLicence != MultiCompany); }
        }

        /// <summary>
        /// Compares the selected record's location and database name with the initial configuration
        /// using ordinal comparison. It is false when nothing is selected.
        /// </summary>
        public virtual bool MultiCompanyDatabaseChanged
        {
            get
            {
                var initialExternalLicenceServer = externalLicenceConfiguration.InitialExternalLicenceServer;
                var initialExternalLicenceDatabase = externalLicenceConfiguration.InitialExternalLicenceDatabase;
                return !HideExternalLicenceOptions && SelectedDatabase != null && 
                    (!string.Equals(initialExternalLicenceServer, SelectedDatabase.Item2.Location) ||
                    !string.Equals(initialExternalLicenceDatabase, SelectedDatabase.Item2.DatabaseName));
            }
        }

        /// <summary>
        /// Reads and writes straight into the draft's LicencesToRegister, so the draft always
        /// reflects the field. The validator rejects null or empty input before applying
        /// clientNumberRegex.
        /// </summary>
        [CustomValidation(typeof(RegistrationDataViewModel), "ValidateCustomerNumber")]
        public virtual string CustomerNumber
        {
            get
            {
                return TempRegistrationData.LicencesToRegister.CustomerNumber;
            }
            set
            {
                if (TempRegistrationData.LicencesToRegister.CustomerNumber != value)
                {
                    TempRegistrationData.LicencesToRegister.CustomerNumber = value;
                    RaisePropertiesChanged("CustomerNumber");
                    RaisePropertiesChanged("Info");
                }
            }
        }

        /// <summary>
        /// Maps to TargetInfo.TargetId. Its attribute validator always succeeds; Validate checks it
        /// through Validate_BaseName, and only once the data has been sent.
        /// </summary>
        [CustomValidation(typeof(RegistrationDataViewModel), "ValidateBaseNumber")]
        public virtual string BaseNumber
        {
            get
            {
                return TempRegistrationData.TargetInfo.TargetId;
            }
            set
            {
                if (TempRegistrationData.TargetInfo.TargetId != value)
                {
                    TempRegistrationData.TargetInfo.TargetId = value;
                    RaisePropertiesChanged("BaseNumber");
                    RaisePropertiesChanged("Info");
                }
            }
        }

        /// <summary>
        /// Maps to CompanyData.Name on the draft.
        /// </summary>
        [CustomValidation(typeof(RegistrationDataViewModel), "ValidateCompanyName")]
        public virtual string CompanyName
        {
            get
            {
                return TempRegistrationData.CompanyData.Name;
            }
            set
            {
                if (TempRegistrationData.CompanyData.Name != value)
                {
                    TempRegistrationData.CompanyData.Name = value;
                    RaisePropertiesChanged("CompanyName");
                    RaisePropertiesChanged("Info");
                }
            }
        }

        /// <summary>
        /// Maps to CompanyData.NIP on the draft.
        /// </summary>
        [CustomValidation(typeof(RegistrationDataViewModel), "ValidateTaxId")]
        public virtual string TaxId
        {
            get
            {
                return TempRegistrationData.CompanyData.NIP;
            }
            set
            {
                if (TempRegistrationData.CompanyData.NIP != value)
                {
                    TempRegistrationData.CompanyData.NIP = value;
                    RaisePropertiesChanged("TaxId");
                    RaisePropertiesChanged("Info");
                }
            }
        }

        /// <summary>
        /// Fields are editable only while the raw flag is set, multi-company is off and no
        /// multi-company change is pending.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return enabled && !MultiCompany && !MultiCompanyChanged;
            }
            set
            {
                enabled = value;
                RaisePropertiesChanged("Enabled");
                RaisePropertiesChanged("MultiCompanyCheckBoxEnabled");
                // Lets the view refresh its error display; the callback is optional.
                if (ForceShowErrors != null)
                {
                    ForceShowErrors(false);
                }
            }
        }

        /// <summary>
        /// Returns the raw flag without the multi-company terms, so the multi-company switch stays
        /// usable while the other fields are locked.
        /// </summary>
        public virtual bool MultiCompanyEnabled
        {
            get
            {
                return enabled;
            }
        }

        /// <summary>
        /// The getter has side effects: it sets InfoVisibility and the sent flag, and re-raises
        /// RegisterOrUseContent. The setters above raise "Info" precisely so that this
        /// recomputation runs. Cases are tried in order: a pending multi-company change, then
        /// active multi-company, then data already sent.
        /// </summary>
        public virtual string Info
        {
            get
            {
                if (MultiCompanyChanged || (MultiCompany && MultiCompanyDatabaseChanged))
                {
                    InfoVisibility = Visibility.Visible;
                    RaisePropertiesChanged("RegisterOrUseContent");
                    return "Zmiana konfiguracji licencji wielofirmowej zostanie zastosowana po ponownym zalogowaniu.";
                }
                else if (MultiCompany)
                {
                    InfoVisibility = Visibility.Visible;
                    RaisePropertiesChanged("RegisterOrUseContent");
                    return "Korzystasz z licencji wielofirmowej.";
                }
                else
                {
                    if (CurrentRegistrationData != null)
                    {
                        // For example, when multi-company is off and CurrentRegistrationData holds
                        // the same customer number, company data, licences and tokens as the
                        // draft, the sent flag becomes true, the sent message is shown and the
                        // caption switches to the "use" action.
                        sended = Same(TempRegistrationData, CurrentRegistrationData);
                        if (sended)
                        {
                            InfoVisibility = Visibility.Visible;
                            RaisePropertiesChanged("RegisterOrUseContent");
                            return "Dane rejestracyjne zostały przesłane.";
                        }
                    }
                    else
                    {
                        sended = false;
                    }

                    InfoVisibility = Visibility.Collapsed;
                    RaisePropertiesChanged("RegisterOrUseContent");
                    return string.Empty;
                }
            }
            set
            {
                // NOTE: ignored
            }
        }

        /// <summary>
        /// Raises only on a real change, which stops the Info getter's repeated assignments from
        /// flooding notifications.
        /// </summary>
        public virtual Visibility InfoVisibility
        {
            get { return infoVisibility; }
            set
            {
                if (infoVisibility != value)
                {
                    infoVisibility = value;
                    RaisePropertiesChanged("InfoVisibility");
                }
            }
        }

        /// <summary>
        /// Hidden keeps the control's space in the layout. The empty setters on this and the
        /// following computed properties discard bound writes.
        /// </summary>
        public virtual Visibility UseMultiCompanyLicenceVisibility
        {
            get { return HideExternalLicenceOptions ? Visibility.Hidden : Visibility.Visible; }
            set { }
        }

        public virtual Visibility MultiCompanyVisibility
        {
            get { return MultiCompany ? Visibility.Visible : Visibility.Collapsed; }
            set { }
        }

        public virtual Visibility SerialNumbersAndTokensVisibility
        {
            get { return MultiCompany ? Visibility.Collapsed : Visibility.Visible; }
            set { }
        }

        public virtual Visibility ShowTargetIDVisibility
        {
            get { return ShowTargetID ? Visibility.Hidden : Visibility.Visible; }
            set { }
        }

        /// <summary>
        /// The leading underscore marks the WPF access key. The "use" caption is shown when the
        /// data was sent or multi-company is on or pending; otherwise the "register" caption is
        /// shown.
        /// </summary>
        public virtual string RegisterOrUseContent
        {
            get
            {
                return sended || MultiCompany || MultiCompanyChanged ? "_Użyj" : "_Zarejestruj";
            }
            set
            {
                // ignore
            }
        }

        public virtual string InternetConnection
        {
            get { return internetConnection; }
            // Can be called from the probe task's thread. A null or empty message collapses the
            // notice.
            set
            {
                internetConnection = value;
                RaisePropertiesChanged("InternetConnection");
                InternetConnectionVisibility = string.IsNullOrEmpty(internetConnection) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public virtual Visibility InternetConnectionVisibility
        {
            get { return internetConnectionVisibility; }
            set
            {
                if (internetConnectionVisibility != value)
                {
                    internetConnectionVisibility = value;
                    RaisePropertiesChanged("InternetConnectionVisibility");
                }
            }
        }

        /// <summary>
        /// Throttles with wall-clock time: calls at t=0s and t=0.4s start one probe, and a call at
        /// t=1.2s starts another. The timestamp check runs outside the lock.
        /// </summary>
        public void InternetConnectionUpdate()
        {
            if (DateTime.Now - internetConnectionUpdateTime < TimeSpan.FromSeconds(1))
            {
                return;
            }
            internetConnectionUpdateTime = DateTime.Now;

            lock (internetConnectionLock)
            {
                Task.Factory.StartNew(() =>
                {
                    // No server check is needed for multi-company setups, so any previous message
                    // is cleared.
                    if (MultiCompany || MultiCompanyChanged || MultiCompanyDatabaseChanged)
                    {
                        InternetConnection = string.Empty;
                    }
                    else
                    {
                        InternetConnection = GetServerConnectionErrorInfo();
                    }
                });
            }
        }

        /// <summary>
        /// Set by the view to re-show validation errors. It is invoked with false on Enabled
        /// changes and on mouse down.
        /// </summary>
        public virtual Action<bool> ForceShowErrors { get; set; }

        /// <summary>
        /// Set from outside. When true, Validate fails before checking any field.
        /// </summary>
        public virtual bool HasErrors { get; set; }

        public virtual ActionResult Result { get; protected set; }

        /// <summary>
        /// The setter parses immediately, so the draft's lists follow the text even when the text
        /// is invalid. Its return value is discarded here; the attribute re-runs the same check for
        /// display.
        /// </summary>
        [CustomValidation(typeof(RegistrationDataViewModel), "ValidateSerialNumbersAndTokens")]
        public virtual string SerialNumbersAndTokens 
        {
            get
            {
                return serialNumbersAndTokens;
            }
            set
            {
                if (serialNumbersAndTokens != value)
                {
                    serialNumbersAndTokens = value;
                    Validate_SerialNumbersAndTokens(serialNumbersAndTokens, TempRegistrationData, this);

                    RaisePropertiesChanged("SerialNumbersAndTokens");
                    RaisePropertiesChanged("Info");
                }
            }
        }

        #region Validation

        public static ValidationResult ValidateCustomerNumber(object value, ValidationContext context)
        {
            // The cast to string turns a non-string value into null, which then fails the empty
            // check.
            return ValidationExtensions.ProtectCustomValidation(() => Validate_CustomerNumber(value as string));
        }

        public static ValidationResult Validate_CustomerNumber(string text)
        {
            return ValidationExtensions.ProtectCustomValidation(() => !string.IsNullOrEmpty(text) && clientNumberRegex.IsMatch(text) ? ValidationResult.Success : new ValidationResult("Numer klienta musi mieć 8 cyfr"));
        }

        /// <summary>
        /// Takes the view model from context.ObjectInstance. Like the setter, it rebuilds the
        /// draft's lists as a side effect.
        /// </summary>
        public static ValidationResult ValidateSerialNumbersAndTokens(object value, ValidationContext context)
        {
            return ValidationExtensions.ProtectCustomValidation(() =>
            {
                var viewModel = context.ObjectInstance as RegistrationDataViewModel;
                return Validate_SerialNumbersAndTokens(value as string, viewModel.TempRegistrationData, viewModel);
            });
        }

        /// <summary>
        /// Splits the text into entries and checks each against the licence regex and validator,
        /// the disabled prefixes and the token regex. Valid entries are added to the draft. It then
        /// returns the first error in this order: unknown entries, nothing valid, duplicate licence
        /// codes, and finally a warning about disabled entries alone. Any product-line warning is
        /// prefixed to each error.
        /// </summary>
        public static ValidationResult Validate_SerialNumbersAndTokens(string text, RegistrationData registrationData, RegistrationDataViewModel viewModel)
        {
            // The draft's licence list is rebuilt from scratch on every call.
            registrationData.LicencesToRegister.Items.Clear();

            if (string.IsNullOrEmpty(text))
            {
                return new ValidationResult("Nie wprowadzono numerów licencji lub tokenów.");
            }

            var wrongLicences = new List<String>();
            // For example, "A1 B2,C3;\tD4" splits into A1, B2, C3 and D4; separators in a row
            // leave no empty entries.
            var lines = text.Split(new string[] { Environment.NewLine, " ", ",", ";", "\t", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
            var licencesChecked = false;
            var tokensChecked = false;
            var disableLicences = new string[] { };
            var productLineWarn = "Wprowadzono licencje niezgodne z linią produktową: ";
            var disableLicencesWarnOccured = new List<String>();
            if (lines.Length > 0)
            {
                // For example, an application code of "abc" looks up the resource
                // "ABCInvalidLicences", read as a comma-separated list of prefixes.
                var appCode = viewModel.appCode.ToUpper() + "InvalidLicences";
                var disabledLicencesString = Resources.ResourceManager.GetString(appCode);
                if (!string.IsNullOrEmpty(disabledLicencesString))
                {
                    disableLicences = disabledLicencesString.Split(',') ?? new string[] { };
                }
            }
            foreach (var serialNumber in lines)
            {
                var isLicence = false;
                var isToken = false;
                isLicence = licenceRegex.IsMatch(serialNumber);
                // A regex match counts as a licence only if the injected validator, given the
                // upper-cased number, returns no errors.
                if (isLicence && viewModel != null)
                {
                    var validationErrors = viewModel.licenceToRegisterValidator.Validate(new LicenceToRegister { LicenceNumber = serialNumber.ToUpper() });
                    if (validationErrors != null && validationErrors.Any())
                    {
                        isLicence = false;
                    }
                }
                // An entry starting with a disabled prefix, compared case-insensitively, is
                // recorded once for the warning and skipped entirely. It is neither added nor
                // reported as invalid. A match on an empty prefix does not count.
                if (disableLicences != null && disableLicences.Length > 0)
                {
                    var foundStartsWithLicence = disableLicences.FirstOrDefault(x => serialNumber.StartsWith(x, StringComparison.InvariantCultureIgnoreCase));
                    if (foundStartsWithLicence != null && foundStartsWithLicence.Length > 0)
                    {
                        if(!disableLicencesWarnOccured.Contains(serialNumber))
                        {
                            disableLicencesWarnOccured.Add(serialNumber);                            
                        }                        
                        continue; //do not consider disabled licences
                    }
                } 
                licencesChecked = licencesChecked || isLicence;

                // Licence and token checks are independent, so an entry matching both patterns is
                // added to both lists.
                isToken = tokenRegex.IsMatch(serialNumber);
                tokensChecked = tokensChecked || isToken;

                if (!isLicence && !isToken)
                {
                    wrongLicences.Add(serialNumber);
                }
                else
                {
                    // An item is skipped when an existing item's number equals the entry. Licence
                    // numbers are stored upper-cased.
                    if (isLicence && registrationData.LicencesToRegister.Items.Where(l => l.LicenceNumber == serialNumber).FirstOrDefault() == null)
                    {
                        registrationData.LicencesToRegister.Items.Add(new LicenceToRegister { LicenceNumber = serialNumber.ToUpper() });
                    }

                    if (isToken && registrationData.Tokens.Items.Where(t => t.Number == serialNumber).FirstOrDefault() == null)
                    {
                        registrationData.Tokens.Items.Add(new Token { Number = serialNumber });
                    }
                }
            }
            var productLineWarnErrorMsg = string.Empty;
            if (disableLicencesWarnOccured.Count > 0)
            {
                // For example, disabled entries P1 and P2 give the warning text followed by "P1,
                // P2" and a newline, prepended to whatever result follows.
                productLineWarnErrorMsg = productLineWarn + string.Join(", ", disableLicencesWarnOccured) + Environment.NewLine;
            }
            if (wrongLicences.Any())
            {
                var onExceptionOccured = "Wprowadzono nieprawidłowe numery licencji lub tokeny: " + string.Join(", ", wrongLicences);
                return new ValidationResult(productLineWarnErrorMsg + onExceptionOccured);
            }

            if (!licencesChecked && !tokensChecked)
            {
                return new ValidationResult(productLineWarnErrorMsg + "Nie wprowadzono poprawnych numerów licencji lub tokenów.");
            }

            // Groups every entry, including skipped ones, by its licence Code. For example, two
            // entries whose Code is K produce one line reporting duplicate numbers with prefix
            // 'K'.
            var duplicates = lines.GroupBy(sn => GetLicenceCode(sn))
                                  .Where(g => g.Count() > 1)
                                  .Select(g => new { Code = g.Key, Licences = g.ToList() });

            if (duplicates.Any())
            {
                var errs = new StringBuilder();
                foreach (var d in duplicates)
                {
                    errs.AppendLine(String.Format("Wprowadzono zduplikowane numery licencji o prefiksie '{0}'", d.Code));
                }

                return new ValidationResult(productLineWarnErrorMsg + errs.ToString());
            }
            else if (disableLicencesWarnOccured.Count > 0)
            {
                return new ValidationResult(productLineWarnErrorMsg);
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Returns the Code group of the first regex match, or null when the text does not match
        /// the licence pattern.
        /// </summary>
        protected static string GetLicenceCode(string licenceNumber)
        {
            var licenceRegexMatches = licenceRegex.Matches(licenceNumber);
            var hasMatches = licenceRegexMatches.Count > 0;
            return hasMatches && licenceRegexMatches[0].Groups.Count > 0 ?
                licenceRegexMatches[0].Groups["Code"].Value :
                null;
        }

        /// <summary>
        /// Two-step lookup from licence code to module code to registered module name. It returns
        /// null if any step yields nothing.
        /// </summary>
        protected string GetModuleNameFromLicenceCode(string licenceCode)
        {
            if (string.IsNullOrEmpty(licenceCode))
            {
                return null;
            }

            var moduleCode = registeredModuleToLicenceRelationProvider.GetModuleCodeForLicenceCode(licenceCode);
            if (string.IsNullOrEmpty(moduleCode))
            {
                return null;
            }

            var moduleInfo = registeredModulesProvider.GetRegisteredModuleInfo(moduleCode);
            return moduleInfo != null ? moduleInfo.Name : null;
        }

        /// <summary>
        /// Always succeeds, so the base number field never shows an attribute error.
        /// </summary>
        public static ValidationResult ValidateBaseNumber(object value, ValidationContext context)
        {
            return ValidationResult.Success;
        }

        public static ValidationResult ValidateCompanyName(object value, ValidationContext context)
        {
            return ValidationExtensions.ProtectCustomValidation(() => Validate_CompanyName(value as string));
        }

        public static ValidationResult Validate_CompanyName(string text)
        {
            // Checked in order, so text failing the regex reports the alphanumeric rule even when
            // it is also longer than 150 characters.
            if (string.IsNullOrEmpty(text) || !companyNameRegex.IsMatch(text))
            {
                return new ValidationResult("Nazwa firmy powinna zawierać conajmniej jeden znak alfanumeryczny.");
            }
            if (text.Length > 150)
            {
                return new ValidationResult("Nazwa firmy nie może przekraczać 150 znaków.");
            }

            return ValidationResult.Success;
        }

        public static ValidationResult ValidateBaseName(object value, ValidationContext context)
        {
            return ValidationExtensions.ProtectCustomValidation(() => Validate_BaseName(value as string));
        }

        /// <summary>
        /// Only rejects null or empty text.
        /// </summary>
        private static ValidationResult Validate_BaseName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new ValidationResult("Numer bazy musi zawierać conajmniej 73 znaki.");
            }

            return ValidationResult.Success;
        }

        public static ValidationResult ValidateTaxId(object value, ValidationContext context)
        {
            return ValidationExtensions.ProtectCustomValidation(() => Validate_TaxId(value as string));
        }

        public static ValidationResult Validate_TaxId(string text)
        {
            // Null or empty text fails before taxIdRegex is applied.
            if (string.IsNullOrEmpty(text) || !taxIdRegex.IsMatch(text))
            {
                return new ValidationResult("Podany numer musi zawierać conajmniej 9 znaków");
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Returns true without checking when the form is locked or multi-company is on, and false
        /// when HasErrors is set. Otherwise every field must pass.
        /// </summary>
        public virtual bool Validate()
        {
            if (!Enabled)
            {
                // don't validate
                return true;
            }

            if (MultiCompany)
            {
                return true;
            }

            if (HasErrors)
            {
                return false;
            }

            // ValidationResult.Success is null, so each == is a null check, and any returned
            // message object means failure. The serial number check also re-syncs the draft's
            // lists before it is used.
            return
                Validate_TaxId(TaxId) == ValidationResult.Success
                && Validate_CompanyName(CompanyName) == ValidationResult.Success
                && Validate_CustomerNumber(CustomerNumber) == ValidationResult.Success
                && Validate_SerialNumbersAndTokens(SerialNumbersAndTokens, TempRegistrationData, this) == ValidationResult.Success
                && (!sended || Validate_BaseName(BaseNumber) == ValidationResult.Success);
        }

        #endregion

        /// <summary>
        /// Tokens come first, then licences, one per line, and the result is trimmed. For example,
        /// token T1 with licences L1 and L2 gives "T1", "L1" and "L2" on separate lines; with no
        /// tokens, the leading newline is removed by Trim.
        /// </summary>
        protected string GetSerialNumbersAndTokens(RegistrationData registrationData)
        {
            var tokensString = string.Join(Environment.NewLine, registrationData.Tokens.Items.Select(i => i.Number).ToArray());
            var licenceStrings = string.Join(Environment.NewLine, registrationData.LicencesToRegister.Items.Select(i => i.LicenceNumber).ToArray());
            var result = string.Join(Environment.NewLine, new string[] { tokensString, licenceStrings }).Trim();
            return result;
        }

        /// <summary>
        /// Two nulls count as equal and one null as different. Otherwise it compares the customer
        /// number, tax ID, company name, licences and tokens; TargetInfo is not compared.
        /// </summary>
        protected static bool Same(RegistrationData registrationData1, RegistrationData registrationData2)
        {
            if (registrationData1 == null && registrationData2 == null)
            {
                return true;
            }
            if (registrationData1 == null || registrationData2 == null)
            {
                return false;
            }

            if (registrationData1.LicencesToRegister == null || registrationData2.LicencesToRegister == null)
            {
                return false;
            }
            if (registrationData1.LicencesToRegister.CustomerNumber != registrationData2.LicencesToRegister.CustomerNumber)
            {
                return false;
            }

            if (registrationData1.CompanyData == null || registrationData2.CompanyData == null)
            {
                return false;
            }
            if (registrationData1.CompanyData.NIP != registrationData2.CompanyData.NIP)
            {
                return false;
            }
            if (registrationData1.CompanyData.Name != registrationData2.CompanyData.Name)
            {
                return false;
            }

            if (!RegistrationData.HaveSameLicencesToRegister(registrationData1, registrationData2))
            {
                return false;
            }

            if (!RegistrationData.HaveSameTokens(registrationData1, registrationData2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when GetServerInfo completes. A LicencingServiceException with code
        /// OFFLINE_MODE gives the offline message. Any other exception gives a no-connection
        /// message whose second sentence depends on HideExternalLicenceOptions: data is saved but
        /// Internet access is needed before first use, or data is saved and sent when possible.
        /// </summary>
        public string GetServerConnectionErrorInfo()
        {
            try
            {
                licencingServiceClient.GetServerInfo();
                return null;
            }
            catch (Exception ex)
            {
                if ((ex is LicencingServiceException) && (ex as LicencingServiceException).ErrorCode == "OFFLINE_MODE")
                {
                    return "Aplikacja działa w trybie offline.";
                }
                else
                {
                    return HideExternalLicenceOptions
                        ? "Brak połączenia z serwerem licencji.\nWprowadzone dane zostaną zapisane jednak do pierwszego uruchomienia programu dostęp do Internetu jest niezbędny."
                        : "Brak połączenia z serwerem licencji.\nWprowadzone dane zostaną zapisane i wysłane kiedy będzie to możliwe.";
                }
            }
        }

        /// <summary>
        /// Re-shows errors through the view's callback when one is set.
        /// </summary>
        public virtual void OnMouseLeftButtonDown()
        {
            if (ForceShowErrors != null)
            {
                ForceShowErrors(false);
            }
        }

        /// <summary>
        /// Clipboard.SetText throws on a null string, so a target ID must be present before this is
        /// invoked.
        /// </summary>
        public void CopyToClipboard()
        {
            Clipboard.SetText(BaseNumber);
        }
    }
}
