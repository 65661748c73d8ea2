namespace Lorvomex.Common.Subjects.Company {
    /// <summary>
    ///   Klasa zasobu wymagająca innego rzutowania itp.
    /// </summary>
    // Ta klasa została automatycznie wygenerowana za pomocą klasy StronglyTypedResourceBuilder
    // wykorzystując narzędzie, takie jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, należy edytować plik .ResX, a następnie ponownie uruchomić narzędzie ResGen
    // z opcją /str lub ponownie utworzyć projekt programu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FCompanyResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FCompanyResource() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager używane w tej klasie.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Subjects.Company.FCompanyResource", typeof(FCompanyResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość ResourceCulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów, używając tej silnie określonej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Przyznano prawa dostępu do firmy.
        /// </summary>
        internal static string _GetCompanyReader {
            get {
                return ResourceManager.GetString("_GetCompanyReader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not possible to change dates of selected company found in user session!.
        /// </summary>
        internal static string CantChangeDatesOfCompanyDataException {
            get {
                return ResourceManager.GetString("CantChangeDatesOfCompanyDataException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firma: {0} nie może zostać usunięta!
        ///Prawdopodobnie dane firmy przed {1} nie mogą zostać usunięte.
        ///Usunięcie takich danych spowoduje błędne obliczenia dla następnych okresów..
        /// </summary>
        internal static string CantRemoveActualDataException {
            get {
                return ResourceManager.GetString("CantRemoveActualDataException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t unlink data for valid date!.
        /// </summary>
        internal static string CantUnlinkException {
            get {
                return ResourceManager.GetString("CantUnlinkException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zamknij firmę.
        /// </summary>
        internal static string CloseCompany {
            get {
                return ResourceManager.GetString("CloseCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wykonywanie opreacji installOrUpgrade na danych firmy wybranej.
        /// </summary>
        internal static string CompanyActionInstallOrUpgradeException {
            get {
                return ResourceManager.GetString("CompanyActionInstallOrUpgradeException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wykonywanie operacji na parametrach na danych firmy wybranej.
        /// </summary>
        internal static string CompanyBadDatasExpetionException {
            get {
                return ResourceManager.GetString("CompanyBadDatasExpetionException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t remove selected company found in user session!.
        /// </summary>
        internal static string CompanyCannotRemoveException {
            get {
                return ResourceManager.GetString("CompanyCannotRemoveException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie posiadasz uprawnień do zmienia firmy: {0}, nazwa domeny: {1}, pliku bazy: {2}, w serwerze: {3}.    
        /// </summary>
        internal static string CompanyDataNoRightsException {
            get {
                return ResourceManager.GetString("CompanyDataNoRightsException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie odnaleziono firmy: {0}, nazwa domeny: {1}, pliku bazy: {2}, w serwerze: {3}.
        /// </summary>
        internal static string CompanyDataNotFoundException {
            get {
                return ResourceManager.GetString("CompanyDataNotFoundException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System EK.
        /// </summary>
        internal static string CompanyEKName {
            get {
                return ResourceManager.GetString("CompanyEKName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wykonanie operacji wymaga zainstalowania lub uaktualnienia danych firmy z użyciem Menadżera Konfiguracji Systemu.
        ///Proszę kliknąć w niżej znajdujący się przycisk wybierając opcję Instaluj / Uaktualnij.
        ///
        ///Zarekomendowane jest wykonanie kopii zapasowej przed zainstalowaniem / uaktualnieniem baz danych firmy.
        ///
        ///Jeżeli podczas wykonywania operacji wystąpi nieoczekiwany błąd proszę zachować informację w postaci
        ///kodu oraz treści błędu i skontaktować się z serwisem systemu..
        /// </summary>
        internal static string CompanyNeedsDataInstallOrUpgradeToNewVersion {
            get {
                return ResourceManager.GetString("CompanyNeedsDataInstallOrUpgradeToNewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie posiadasz uprawnień do zmiany danych firmy przed dniem dzisiejszym.
        ///Nie możesz przeglądać historii firmy..
        /// </summary>
        internal static string CompanyPastDataNoRightsException {
            get {
                return ResourceManager.GetString("CompanyPastDataNoRightsException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utwórz firmę.
        /// </summary>
        internal static string CreateCompany {
            get {
                return ResourceManager.GetString("CreateCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Utwórz nową bazę danych i firmę.
        /// </summary>
        internal static string CreateDBAndCompany {
            get {
                return ResourceManager.GetString("CreateDBAndCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Found running configuration in progress
        ///Please back and choose data base.
        /// </summary>
        internal static string DALFInitialization_ConfigurationInProgress {
            get {
                return ResourceManager.GetString("DALFInitialization_ConfigurationInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wybrany punkt w czasie nie istnieje!.
        /// </summary>
        internal static string DataChangeNotExistsException {
            get {
                return ResourceManager.GetString("DataChangeNotExistsException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Umożliwia zmianę danych firmy w czasie.
        /// </summary>
        internal static string DataChangeOpDescription {
            get {
                return ResourceManager.GetString("DataChangeOpDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cok nie tak!.
        /// </summary>
        internal static string DataChangeOpException {
            get {
                return ResourceManager.GetString("DataChangeOpException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zmiana danych firmy w czasie.
        /// </summary>
        internal static string DataChangeOpName {
            get {
                return ResourceManager.GetString("DataChangeOpName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Handler already registered.
        /// </summary>
        internal static string EX_HANDLER_ALREADY_REGISTERED {
            get {
                return ResourceManager.GetString("EX_HANDLER_ALREADY_REGISTERED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Handler not registered.
        /// </summary>
        internal static string EX_HANDLER_NOT_REGISTERED {
            get {
                return ResourceManager.GetString("EX_HANDLER_NOT_REGISTERED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deinicjalizacja firmy.
        /// </summary>
        internal static string FCompanyDeinitialize {
            get {
                return ResourceManager.GetString("FCompanyDeinitialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inicjalizacja firmy.
        /// </summary>
        internal static string FCompanyInitialize {
            get {
                return ResourceManager.GetString("FCompanyInitialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Podczas pobierania firmy wystąpił błąd nr {0}:
        ///{1}.
        /// </summary>
        internal static string GetCompany1 {
            get {
                return ResourceManager.GetString("GetCompany1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firma nr {0} nie została odnaleziona w bazie danych.
        /// </summary>
        internal static string GetCompany2 {
            get {
                return ResourceManager.GetString("GetCompany2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Podczas pobierania firmy wystąpił błąd nr {0}:
        ///{1}.
        /// </summary>
        internal static string GetCompany3 {
            get {
                return ResourceManager.GetString("GetCompany3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Podczas pobierania firmy (DataBase) wystąpił błąd nr {0}:
        ///{1}.
        /// </summary>
        internal static string GetCompany4 {
            get {
                return ResourceManager.GetString("GetCompany4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Podczas pobierania firmy (DataChange) wystąpił błąd nr {0}:
        ///{1}.
        /// </summary>
        internal static string GetCompany5 {
            get {
                return ResourceManager.GetString("GetCompany5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobranie ID ostatnio otwartej firmy na stanowisku.
        /// </summary>
        internal static string GetLastOpenedCompanyOnWorkstation {
            get {
                return ResourceManager.GetString("GetLastOpenedCompanyOnWorkstation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dołącz firmę.
        /// </summary>
        internal static string JoinCompany {
            get {
                return ResourceManager.GetString("JoinCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wybierz firmę.
        /// </summary>
        internal static string OpenCompany {
            get {
                return ResourceManager.GetString("OpenCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usuwanie danych firmy.
        /// </summary>
        internal static string RemoveCompanyData {
            get {
                return ResourceManager.GetString("RemoveCompanyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zapisz firmę.
        /// </summary>
        internal static string SaveCompany {
            get {
                return ResourceManager.GetString("SaveCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zapisuje ID ostatnio otwartej firmy na stanowisku.
        /// </summary>
        internal static string SaveLastOpenedCompanyOnWorkstation {
            get {
                return ResourceManager.GetString("SaveLastOpenedCompanyOnWorkstation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Szybkie odłączenie firmy.
        /// </summary>
        internal static string UnlinkCompany {
            get {
                return ResourceManager.GetString("UnlinkCompany", resourceCulture);
            }
        }
    }
}
