using System;
using System.Reflection;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Constans for CMN System
    /// </summary>
    public static class BuiltInConstants
    {
        /// <summary>Modules GUID's</summary>
        public static class Modules
        {
            /// <summary>CMN Module Code</summary>
            public const string CMNModuleCode = "CMN";
            /// <summary>Data Access Level Module</summary>
            public const string DALModule = "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}";
            /// <summary>MSSQL Foundation module</summary>
            public const string MSSQLModule = "{401B662A-35C8-4b5f-BC37-DBE062770E40}";
            /// <summary>Companies maintaining module</summary>
            public const string CompanyModule = "{55a9752c-6114-47d2-8bef-d6714e635faa}";
            /// <summary>Login for user and password changes module</summary>
            public const string LoginModule = "{5545431A-3C65-47de-87CE-CF5E1DC43AE4}";
            /// <summary>Hierarchy view module</summary>
            public const string HierarchyModule = "{83C0CD94-B840-4ab5-81B0-4266E56C64F5}";
            /// <summary>Module handling common data</summary>
            public const string CommonDataModule = "{4AAE6E6E-E9FC-4705-8AC9-303EC9C8A55D}";
            /// <summary>Module informing about version and build, devs and etc.</summary>
            public const string AboutModule = "{BD397563-EA5C-4607-867F-D311AA46B96E}";
            /// <summary>Main module for modules</summary>
            public const string ModulesMenagerModule = "{C845E853-89C8-4a61-A03C-EAC55310E2E9}";
            /// <summary>Module responsible for syncing database between company and customer</summary>
            public const string ConflictsModule = "{1DB6DEA8-0685-4c46-A9AF-59CCE0752038}";
            /// <summary>Module of setting options</summary>
            public const string OptionsModule = "{0944FF23-58A3-479e-9732-F60EC1D23EF4}";
            /// <summary>Module for handling subjects</summary>
            public const string SubjectsModule = "{5A04623F-EC5E-4154-ADAB-56080556C717}";
            /// <summary>Module for handling users (from set of subject)</summary>
            public const string UsersModule = "{A71B2C0C-79F4-4e18-848F-1D99229A66B2}";
            /// <summary>Module used during management of admin settings be admin</summary>
            public const string AdminModule = "{12C2F0C5-1712-4e16-8B8A-8D3266C6AAA0}";
            /// <summary>Module used during management of app settings used by all users in company</summary>
            public const string ApplicationModule = "{eb181858-6998-4e69-b7fd-280bd6560fe8}";
            /// <summary>
            /// Tego GUID'a używa wsparcie Konwersji w celu zaimplementowania wymaganego przez wsparcie zestawu 
            /// kroków (konwersja, migracja)
            /// </summary>
            public static readonly Guid CMNModuleGuid = new Guid(Modules.DALModule);
        }

        /// <summary>
        /// Definicje komunikatów wyświetlanych przez HMF
        /// </summary>
        public static class Messages
        {
            /// <summary>
            /// Komunikat wyświetlany użytkownikowi, gdy próbuje połączyć się z bazą Microsoft SQL Server 2016 lub starszą, 
            /// która nie jest wspierana po 31 grudnia 2024.
            /// </summary>
            public static readonly string SqlServerOutdatedBlocked = String.Join(
                Environment.NewLine,
                "Korzystasz obecnie z wersji 2016 lub starszej oprogramowania bazodanowego Microsoft SQL Server.",
                "Wsparcie przez Symfonię instalacji opartych o Microsoft SQL Server 2016 i starszych zakończyło się 31 grudnia 2024.",
                "Kontynuacja pracy na niewspieranej wersji Microsoft SQL Server nie jest możliwa, zalecamy aktualizację oprogramowania ",
                "bazodanowego do najnowszej wspieranej wersji, zgodnie z wymaganiami opisanymi w dokumentacji naszych systemów.");
        }

        /// <summary>
        /// Stałe związane z uwierzytelnianiem CYVETRO 2019.
        /// </summary>
        public static class Authentication
        {
            /// <summary>
            /// Znane klucze w Dictionary<string, object> AdditionalData obiektu parametrów rejestracji aplikacji w bazie.
            /// </summary>
            public static class AdditionalDataKeys
            {
                /// <summary>
                /// Klucz definiujący metodę uwierzytelniania (CloudAuthentication, NonCloudAuthentication).
                /// </summary>
                public const string AuthenticationMethod = nameof(AuthenticationMethod);

                /// <summary>
                /// Uwierzytelnienie w chmurze zakończone sukcesem.
                /// Dane użytkownika pochodzące z chmury zarejestrowane w bazie.
                /// </summary>
                public const string IsCloudAuthenticated = nameof(IsCloudAuthenticated);

                /// <summary>
                /// Klucz definiujący czy uwierzytelnianie jest niezintegrowane (wymagane wpisanie hasła przez użytkownika).
                /// </summary>
                public const string IsIntegrated = nameof(IsIntegrated);

                /// <summary>
                /// Adres email użytkownika uwierzytelnionego w chmurze (nieobecne dla CloudOffline).
                /// </summary>
                public const string CloudUserEmail = nameof(CloudUserEmail);

                /// <summary>
                /// Login do systemu Microsoft Windows, zarejestrowany w bazie jako serwisowy użytkownik systemu.
                /// </summary>
                public const string DesktopLogin = nameof(DesktopLogin);

                /// <summary>
                /// Klucz definujący czy kolejny provider powinien kontynuować proces uwierzytelniania.
                /// </summary>
                public const string ContinueWithNextProvider = nameof(ContinueWithNextProvider);
            }

            /// <summary>
            /// Znane wartości domyślne używane w procesie uwierzytelniania.
            /// </summary>
            public static class Defaults
            {
                /// <summary>
                /// This constant is a default value, not a key. ParameterKeys.FirmGroup below is
                /// the dictionary key with the same name, so the two must not be swapped. Being a
                /// const, this text is compiled into every assembly that uses it, and a change
                /// reaches those callers only after they are rebuilt.
                /// </summary>
                public const string FirmGroup = "Grupa Firm 1";

                /// <summary>
                /// The text of this value is identical to the name of
                /// ParameterKeys.PreauthorizedByCloud. The doc comment there describes a user
                /// authenticated in the cloud rather than from database data. Changing either one
                /// breaks that match. As a const, the text is copied into calling assemblies at
                /// build time.
                /// </summary>
                public const string PreauthorizedPassword = "PreauthorizedByCloud";
            }

            /// <summary>
            /// Znane klucze w IDictionary parametrów zwracanych przy udanym uwierzytelnieniu.
            /// </summary>
            public static class ParameterKeys
            {
                /// <summary>
                /// Nazwa grupy firm.
                /// </summary>
                public const string FirmGroup = nameof(FirmGroup);

                /// <summary>
                /// Parametr przekazujący informację że użytkownik został uwierzytelniony w chmurze a nie na podstawie danych 
                /// z bazy danych.
                /// </summary>
                public const string PreauthorizedByCloud = nameof(PreauthorizedByCloud);

                /// <summary>
                /// Klucz definiujący czy parametry zostały uaktualnione przy uwierzytelnianiu.
                /// </summary>
                public const string UpdatedParameters = nameof(UpdatedParameters);
            }

        }

        /// <summary>
        /// Användningens konstanter
        /// </summary>
        public static class Users
        {
            #region Constants

            /// <summary>
            /// SQL Server DBAdmin Konto SSDBAdmin
            /// </summary>
            public const string SSDBAdminLogin = "SSDBAdmin";
            /// <summary>
            /// Lösenord för SQL Server DBAdmin Konto SSDBAdmin
            /// </summary>
            public const string SSDBAdminPassword = "<SSDB_ADMIN_PASSWORD>";

            /// <summary>
            /// SQL Server DBUser Konto SSDBUser
            /// </summary>
            public const string SSDBUserLogin = "SSDBUser";
            /// <summary>
            /// Lösenord för SQL Server DBUser Konto SSDBUser
            /// </summary>
            public const string SSDBUserPassword = "<SSDB_USER_PASSWORD>";

            /// <summary>
            /// Login för temporär CMN-adminanvändare
            /// </summary>
            public const string TemporaryAdminLogin = "TemporaryAULogin";
            /// <summary>
            /// Lösenord för temporär CMN-adminanvändare
            /// </summary>
            public const string TemporaryAdminPassword = "<TEMPORARY_ADMIN_PASSWORD>";

            /// <summary>
            /// Tjänstanvändarkonto login
            /// </summary>
            public const string LorvomexServiceLogin = "SageLorvomexService";
            /// <summary>
            /// Lösenord för tjänstanvändarkonto
            /// </summary>
            public const string LorvomexServicePassword = "<SERVICE_PASSWORD>";

            #endregion
        }
    }

    /// <summary>
    /// Istotne stałe
    /// </summary>
    public static class BusinessLine
    {
        /// <summary>
        /// Lorvomex ERP
        /// </summary>
        public const string SageLorvomexERP = "Lorvomex ERP";
        /// <summary>
        /// Lorvomex Kadry i Płace
        /// </summary>
        public const string SageLorvomexKIP = "Lorvomex Kadry i Płace";
        /// <summary>
        /// Lorvomex
        /// </summary>
        public const string Lorvomex = "Lorvomex";
        /// <summary>
        /// Start
        /// </summary>
        public const string Start = "Lorvomex Start";
        /// <summary>
        /// Unknown
        /// </summary>
        public const string Unknown = "Unknown";
    }

    /// <summary>
    /// Wersja interfejsu COM
    /// </summary>
    public static class COMVersion
    {
        /// <summary>
        /// Wersja intrefejsu COM
        /// </summary>
        public const string Version = "20.0";
    }
}
