namespace Lorvomex.Common.Subjects {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SubjectsResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SubjectsResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorvomex.Common.Subjects.SubjectsResource", typeof(SubjectsResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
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
        ///   Looks up a localized string similar to AccountNo.
        /// </summary>
        internal static string AccountNo {
            get {
                return ResourceManager.GetString("AccountNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dodawanie podmiotu.
        /// </summary>
        internal static string AddSubject {
            get {
                return ResourceManager.GetString("AddSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd przy dodawaniu podmiotu.
        /// </summary>
        internal static string AddSubjectError {
            get {
                return ResourceManager.GetString("AddSubjectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BankName.
        /// </summary>
        internal static string BankName {
            get {
                return ResourceManager.GetString("BankName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie można wykonać operacji: {0}.
        /// </summary>
        internal static string CannotExe {
            get {
                return ResourceManager.GetString("CannotExe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency.
        /// </summary>
        internal static string Currency {
            get {
                return ResourceManager.GetString("Currency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deinicjalizacja podsystemu podmiotów.
        /// </summary>
        internal static string Deinitialize {
            get {
                return ResourceManager.GetString("Deinitialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Electronic.
        /// </summary>
        internal static string Electronic {
            get {
                return ResourceManager.GetString("Electronic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie można usunąć słownika używanego przez rachunki bankowe.
        /// </summary>
        internal static string ErrorCannotDeleteDict {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteDict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nie można usunąć atrybutu używanego przez rachunki bankowe.
        /// </summary>
        internal static string ErrorCannotDeleteExtAttr {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteExtAttr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informacja bankowa jest używana w danych firmy.
        /// </summary>
        internal static string FK_BankingInfos_CompanyData_UserInfo {
            get {
                return ResourceManager.GetString("FK_BankingInfos_CompanyData_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informacja bankowa jest używana przez kontrahenta.
        /// </summary>
        internal static string FK_BankingInfos_Contractors_UserInfo {
            get {
                return ResourceManager.GetString("FK_BankingInfos_Contractors_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Informacja bankowa jest używana przez osobę.
        /// </summary>
        internal static string FK_BankingInfos_Persons_UserInfo {
            get {
                return ResourceManager.GetString("FK_BankingInfos_Persons_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firma ma dane firmy.
        /// </summary>
        internal static string FK_Company_CompanyData_UserInfo {
            get {
                return ResourceManager.GetString("FK_Company_CompanyData_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontakt jest używany w danych firmy.
        /// </summary>
        internal static string FK_Contacts_CompanyData_UserInfo {
            get {
                return ResourceManager.GetString("FK_Contacts_CompanyData_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontakt jest używany przez kontrahenta.
        /// </summary>
        internal static string FK_Contacts_Contractors_UserInfo {
            get {
                return ResourceManager.GetString("FK_Contacts_Contractors_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontakt jest używany przez osobę.
        /// </summary>
        internal static string FK_Contacts_Persons_UserInfo {
            get {
                return ResourceManager.GetString("FK_Contacts_Persons_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontakt jest używany przez podmiot.
        /// </summary>
        internal static string FK_Contacts_Subjects_UserInfo {
            get {
                return ResourceManager.GetString("FK_Contacts_Subjects_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontrahent jest używany w repozytorium kontrahentów.
        /// </summary>
        internal static string FK_Contractors_RepositoryContractors_UserInfo {
            get {
                return ResourceManager.GetString("FK_Contractors_RepositoryContractors_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontrahent jest używany przez podmiot.
        /// </summary>
        internal static string FK_Contractors_Subjects_UserInfo {
            get {
                return ResourceManager.GetString("FK_Contractors_Subjects_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element jest używany przez kontrahenta.
        /// </summary>
        internal static string FK_Elements_Contractors_UserInfo {
            get {
                return ResourceManager.GetString("FK_Elements_Contractors_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element jest używany przez pracownika.
        /// </summary>
        internal static string FK_Elements_Employees_UserInfo {
            get {
                return ResourceManager.GetString("FK_Elements_Employees_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Osoba jest używana przez kontrahenta.
        /// </summary>
        internal static string FK_Persons_Contractors_UserInfo {
            get {
                return ResourceManager.GetString("FK_Persons_Contractors_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Osoba jest używana przez pracownika.
        /// </summary>
        internal static string FK_Persons_Employees_UserInfo {
            get {
                return ResourceManager.GetString("FK_Persons_Employees_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Osoba jest używana przez podmiot.
        /// </summary>
        internal static string FK_Persons_SUbjects_UserInfo {
            get {
                return ResourceManager.GetString("FK_Persons_SUbjects_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adres pocztowy jest używany przez kontakt.
        /// </summary>
        internal static string FK_PostOfficeAddresses_Contacts_UserInfo {
            get {
                return ResourceManager.GetString("FK_PostOfficeAddresses_Contacts_UserInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie podmiotu.
        /// </summary>
        internal static string GetSubject {
            get {
                return ResourceManager.GetString("GetSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pobieranie czytnika podmiotów.
        /// </summary>
        internal static string GetSubjectsReader {
            get {
                return ResourceManager.GetString("GetSubjectsReader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inicjalizacja podsystemu podmiotów.
        /// </summary>
        internal static string Initialize {
            get {
                return ResourceManager.GetString("Initialize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modyfikacja podmiotu.
        /// </summary>
        internal static string ModifySubject {
            get {
                return ResourceManager.GetString("ModifySubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usuwanie podmiotu.
        /// </summary>
        internal static string RemoveSubject {
            get {
                return ResourceManager.GetString("RemoveSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd przy zapisie podmiotu.
        /// </summary>
        internal static string SaveSubjectError {
            get {
                return ResourceManager.GetString("SaveSubjectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zapisywanie podmiotu.
        /// </summary>
        internal static string SavingSubject {
            get {
                return ResourceManager.GetString("SavingSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd weryfikacji parametrów.
        /// </summary>
        internal static string STCParamsValidationError {
            get {
                return ResourceManager.GetString("STCParamsValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd inicjalizacji podsystemu podmiotów.
        /// </summary>
        internal static string SubjectInitializeError {
            get {
                return ResourceManager.GetString("SubjectInitializeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd odczytu podmiotu.
        /// </summary>
        internal static string SubjectReadError {
            get {
                return ResourceManager.GetString("SubjectReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Błąd odczytu tabeli podmiotów.
        /// </summary>
        internal static string SubjectsTableReadError {
            get {
                return ResourceManager.GetString("SubjectsTableReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uzupełnianie identyfikatora podmiotu.
        /// </summary>
        internal static string SupplySubjectGuid {
            get {
                return ResourceManager.GetString("SupplySubjectGuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SWIFT_BIC.
        /// </summary>
        internal static string SWIFT_BIC {
            get {
                return ResourceManager.GetString("SWIFT_BIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VatAccount.
        /// </summary>
        internal static string VatAccount {
            get {
                return ResourceManager.GetString("VatAccount", resourceCulture);
            }
        }
    }
}
