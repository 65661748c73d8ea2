namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Root object of a GraphQL query response. Each property stands for one root query field and
    /// takes its name, so renaming a property stops Newtonsoft.Json from filling it, because the
    /// JSON key no longer matches. Newtonsoft.Json matches names case-insensitively, so changing
    /// only the casing is harmless. A response holds only the fields the query selected. Every
    /// other property keeps its default of null, so callers must null-check whatever they did not
    /// ask for. Scalar results use nullable types (bool?, DateTime?) so that an absent field can be
    /// told apart from false or DateTime.MinValue. The Description text repeats the summary text
    /// and is meant to be read at run time, so when one changes, the other should change with it.
    /// The Obsolete attributes turn each use of a replaced query into a compiler warning that names
    /// its replacement; removing them hides that guidance from callers.
    /// </summary>
    public partial class Query
    {
        /// <summary>
        /// Retrieves the user's MFA properties from Azure AD B2C (MfaSmsNumber, MfaMethod).
        /// </summary>
        [Description("Retrieves the user's MFA properties from Azure AD B2C (MfaSmsNumber, MfaMethod).")]
        public UserMfaPropertiesResponse UserMfaProperties { get; set; }

        /// <summary>
        /// Informacja o bieżącym użytkowniku
        /// </summary>
        [Description("Informacja o bieżącym użytkowniku")]
        public CurrentUserViewModel CurrentUser { get; set; }

        /// <summary>
        /// Pobiera informacje o bieżącym użytkowniku.
        /// </summary>
        [Description("Pobiera informacje o bieżącym użytkowniku.")]
        public MyUserViewModelResponse MyUser { get; set; }

        /// <summary>
        /// This field has no description text, so nothing about it is exposed through
        /// DescriptionAttribute. It is null unless the query selects it.
        /// </summary>
        public CurrentEnvironmentViewModel CurrentEnvironment { get; set; }

        /// <summary>
        /// This field has no description text. It is a response wrapper, not a bare collection, so
        /// read the list through the wrapper's own members after a null check.
        /// </summary>
        public MyEnvironmentsViewModelResponse MyEnvironments { get; set; }
        
        /// <summary>
        /// Lista użytkowników organizacji
        /// </summary>
        [Description("Lista użytkowników organizacji")]
        public UsersCollectionSegment Users { get; set; }

        /// <summary>
        /// Lista tenantów
        /// </summary>
        [Description("Lista tenantów")]
        public TenantDetailsViewModel TenantDetails { get; set; }

        /// <summary>
        /// Lista tenantów
        /// </summary>
        [Description("Lista tenantów")]
        public TenantsCollectionSegment Tenants { get; set; }

        /// <summary>
        /// Lista firm w organizacji
        /// </summary>
        [Description("Lista firm w organizacji")]
        public CompaniesCollectionSegment Companies { get; set; }

        /// <summary>
        /// Lista ról
        /// </summary>
        [Description("Lista ról")]
        public RolesCollectionSegment Roles { get; set; }

        /// <summary>
        /// Lista ról przypisanych do bieżącego użytkownika
        /// </summary>
        [Description("Lista ról przypisanych do bieżącego użytkownika")]
        public RoleAssignmentsCollectionSegment RoleAssignments { get; set; }

        /// <summary>
        /// Lista aplikacji w systemie PDP
        /// </summary>
        [Description("Lista aplikacji w systemie PDP")]
        public ApplicationsCollectionSegment Applications { get; set; }

        /// <summary>
        /// This field has no description text. It is a response wrapper around the user's tenant
        /// list and is null when not selected.
        /// </summary>
        public UserTenantsListQueryResponse UserTenantsList { get; set; }

        /// <summary>
        /// Sprawdza czy Tenant istnieje o danym NIP
        /// </summary>
        [Description("Sprawdza czy Tenant istnieje o danym NIP")]
        public TenantNipExistsQueryResponse TenantNipExists { get; set; }

        /// <summary>
        /// This field has no description text. It is separate from Tenants, which is a paged
        /// CollectionSegment, so the two are not interchangeable even though both list tenants.
        /// </summary>
        public TenantListQueryResponse TenantList { get; set; }

        /// <summary>
        /// Lista dostępnych profili aplikacji dla konta
        /// </summary>
        [Description("Lista dostępnych profili aplikacji dla konta")]
        public TenantAvailableProfilesCollectionSegment TenantAvailableProfiles { get; set; }

        /// <summary>
        /// Lista profili użytkowników konta
        /// </summary>
        [Description("Lista profili użytkowników konta")]
        public UserTenantCompaniesCollectionSegment UserTenantCompanies { get; set; }

        /// <summary>
        /// Pobranie uprawnień oraz listy firm
        /// </summary>
        [Description("Pobranie uprawnień oraz listy firm")]
        public UserTenantPdpPermissionAndAccessResult UserTenantPdpPermissionAndAccess { get; set; }

        /// <summary>
        /// Pobranie danych PDP użytkownika (dostępy i przypisane profile)
        /// </summary>
        [Description("Pobranie danych PDP użytkownika (dostępy i przypisane profile)")]
        public UserPdpDataResult GetUserPdpData { get; set; }

        /// <summary>
        /// Pobranie danych PDP wszystkich użytkowników w tenancie (dostępy i przypisane profile)
        /// </summary>
        [Description("Pobranie danych PDP wszystkich użytkowników w tenancie (dostępy i przypisane profile)")]
        public TenantPdpDataResult GetTenantPdpData { get; set; }

        /// <summary>
        /// Lista profili użytkowników konta
        /// </summary>
        [Description("Lista profili użytkowników konta")]
        public UserTenantProfilesCollectionSegment UserTenantProfiles { get; set; }

        /// <summary>
        /// This field has no description text. Its result type is a query response wrapper, not a
        /// CollectionSegment, so it carries no paging members of the segment kind.
        /// </summary>
        public UserTenantApplicationsListQueryResponse UserTenantApplicationsList { get; set; }

        /// <summary>
        /// This field has no description text. It is separate from the WebSocket notification
        /// queries further down, which use their own response types.
        /// </summary>
        public GetPlatformNotificationsResponse GetPlatformNotifications { get; set; }

        /// <summary>
        /// This field has no description text. It deserializes straight into a model type rather
        /// than a Response wrapper, so any error or status members found on the wrappers are not
        /// available here.
        /// </summary>
        public CloudApplicationModel CloudApplications { get; set; }

        /// <summary>
        /// This field has no description text. Like CloudApplications, it maps directly onto a view
        /// model, not a response wrapper.
        /// </summary>
        public CloudViewModel CloudModules { get; set; }

        /// <summary>
        /// This field has no description text. It is a response object, not a bare bool, so the
        /// answer sits inside the wrapper, and the whole property is null when the field is not
        /// selected.
        /// </summary>
        public IsCompanyConnectedQueryResponse IsCompanyConnected { get; set; }

        /// <summary>
        /// This is the only documentation for this field, since there is no summary, so
        /// IntelliSense shows nothing while reflection over DescriptionAttribute does. The listed
        /// response codes and the CanCreateTenant flag live in
        /// CreateNewOrganizationPreCheckResponse; this text only describes them. A code added or
        /// renamed there should be reflected here. The \r\n sequences are line breaks and belong in
        /// the string value.
        /// </summary>
        [Description("Pre-check przed utworzeniem nowej organizacji.\r\nSprawdza czy organizacja może zostać utworzona i zwraca odpowiedni kod odpowiedzi.\r\n\r\nMożliwe kody odpowiedzi:\r\n- NoTenantFound: Nie znaleziono istniejącego tenanta - można utworzyć nowy\r\n- SalesforceAccountFound: Znaleziono konto w Salesforce - dane do pre-fill formularza\r\n- TenantAlreadyExists: Organizacja o tym NIP już istnieje\r\n- UserCanBeAddedToExistingTenant: Użytkownik może zostać dodany do istniejącej organizacji\r\n- ContactBokRequired: Wymagany kontakt z BOK\r\n\r\nFlaga CanCreateTenant określa czy mutacja CreateNewOrganization może utworzyć nowego tenanta.")]
        public CreateNewOrganizationPreCheckResponse CreateNewOrganizationPreCheck { get; set; }

        /// <summary>
        /// Informacja o statusie backup'ów
        /// </summary>
        [Description("Inforacja o statusie backup'ów")]
        public GetBackupInfoQueryResponse GetBackupInfo { get; set; }

        /// <summary>
        /// Informacja o firmie z GUS
        /// </summary>
        [Description("Informacja o firmie z GUS")]
        public GusResponseData GetGusData { get; set; }

        /// <summary>
        /// Generator linków do AWS AppStream
        /// </summary>
        [Description("Generator linków do AWS AppStream")]
        public CreateAppStreamLinkQueryResponse CreateAppStreamLink { get; set; }

        /// <summary>
        /// Sprawdza czy firma istnieje
        /// </summary>
        [Description("Sprawdza czy firma istnieje")]
        public CompanyExistsQueryResponse CompanyExists { get; set; }

        /// <summary>
        /// The name is kept exactly as the root field spells it, since it is what binds the JSON
        /// key. It has no description text.
        /// </summary>
        public IsAdminRequestTrialSendedQueryResponse IsAdminRequestTrialSended { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless the query selects it.
        /// </summary>
        public TrialRequestsResponse TrialRequests { get; set; }

        /// <summary>
        /// This field has no description text. It is a response wrapper, not the keys collection
        /// itself.
        /// </summary>
        public ApiKeysViewModelResponse ApiKeys { get; set; }

        /// <summary>
        /// Pdp Integration Test Query<br/>
        /// Minimum potrzebuje uprawnienia portal.access<br/>
        /// Sprawdza czy użytkownik ma uprawnienie w podanym środowisku.
        /// </summary>
        [Description("Pdp Integration Test Query\r\nMinimum potrzebuje uprawnienia portal.access\r\nSprawdza czy użytkownik ma uprawnienie w podanym środowisku.")]
        public System.Nullable<bool> HasPermissionInEnvironment { get; set; }

        /// <summary>
        /// Pobranie aktywnych banerów dla danego systemu docelowego.
        /// Dostępne dla zalogowanych użytkowników oraz M2M.
        /// 
        /// 
        /// **Returns:**
        /// Lista aktywnych banerów
        /// </summary>
        [Description("Pobranie aktywnych banerów dla danego systemu docelowego.\r\nDostępne dla zalogowanych użytkowników oraz M2M.\r\n\r\n\r\n**Returns:**\r\nLista aktywnych banerów")]
        public System.Collections.Generic.ICollection<BannerResponse> GetActiveBanners { get; set; }

        /// <summary>
        /// Pobranie historii zmian banerów (dla administratora BOK)
        /// 
        /// 
        /// **Returns:**
        /// Lista zmian banerów
        /// </summary>
        [Description("Pobranie historii zmian banerów (dla administratora BOK)\r\n\r\n\r\n**Returns:**\r\nLista zmian banerów")]
        public GetBannerChangeLogsCollectionSegment GetBannerChangeLogs { get; set; }

        /// <summary>
        /// Pobranie wszystkich banerów (dla administratora BOK)
        /// 
        /// 
        /// **Returns:**
        /// Lista wszystkich banerów
        /// </summary>
        [Description("Pobranie wszystkich banerów (dla administratora BOK)\r\n\r\n\r\n**Returns:**\r\nLista wszystkich banerów")]
        public GetBannersCollectionSegment GetBanners { get; set; }

        /// <summary>
        /// Pobranie załącznika o określonym identyfikatorze.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Pobranie załącznika o określonym identyfikatorze.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentByIdResponse GetAttachmentById { get; set; }

        /// <summary>
        /// Zwraca link do pobrania załącznika.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca link do pobrania załącznika.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentLinkResponse GetAttachmentLink { get; set; }

        /// <summary>
        /// Query służące do pobierania globalnych ustawień załączników.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Query służące do pobierania globalnych ustawień załączników.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentSettingsResponse GetAttachmentSettings { get; set; }

        /// <summary>
        /// Zwraca szczegółowe informacje o udostępnieniu.
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca szczegółowe informacje o udostępnieniu.\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentShareDetailsResponse GetAttachmentShareDetails { get; set; }

        /// <summary>
        /// Zwraca historię udostępnienia załączników.
        ///             
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca historię udostępnienia załączników.\r\n            \r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentShareHistoryResponse GetAttachmentShareHistory { get; set; }

        /// <summary>
        /// Zwraca link do udostępnienia.
        ///             
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca link do udostępnienia.\r\n            \r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentShareLinkResponse GetAttachmentShareLink { get; set; }

        /// <summary>
        /// Zwraca listę udostępnień załączników w ramach danej firmy.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę udostępnień załączników w ramach danej firmy.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentShareListResponse GetAttachmentShareList { get; set; }

        /// <summary>
        /// Zwraca informacje o zabezpieczeniu udostępnienia, oraz dacie ważności udostępnienia.
        /// </summary>
        [Description("Zwraca informacje o zabezpieczeniu udostępnienia, oraz dacie ważności udostępnienia.")]
        public GetAttachmentShareProtectionInfoResponse GetAttachmentShareProtectionInfo { get; set; }

        /// <summary>
        /// Zwraca historię akcji odbiorców udostępnienia załączników.
        ///             
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca historię akcji odbiorców udostępnienia załączników.\r\n            \r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentShareRecipientActionHistoryResponse GetAttachmentShareRecipientActionHistory { get; set; }

        /// <summary>
        /// Wynik operacji pobierania przypisanych tagów dla udostępnień.
        /// 
        /// 
        /// **Returns:**
        /// Lista przypisanych tagów dla udostępnień
        /// </summary>
        [Description("Wynik operacji pobierania przypisanych tagów dla udostępnień.\r\n\r\n\r\n**Returns:**\r\nLista przypisanych tagów dla udostępnień")]
        public GetAttachmentSharesTagsResponse GetAttachmentSharesTags { get; set; }

        /// <summary>
        /// Query służące do pobierania załączników dla faktury korzystające z serwisu FileHub.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Query służące do pobierania załączników dla faktury korzystające z serwisu FileHub.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetAttachmentsResponse GetAttachments { get; set; }

        /// <summary>
        /// Pobiera wartości zdefiniowane w typie wyliczeniowym (enum) na podstawie podanej przez użytkownika nazwie w formie ciągu znaków.
        /// Uwaga: Query `GetBitEnumValuesQuery` umożliwia pobieranie wartości wyłącznie dla enumów zdefiniowanych na predefiniowanej białej liście. Próba użycia metody z nazwą enuma nieobecną na liście zakończy się niepowodzeniem.
        /// 
        /// EnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})
        /// </summary>
        [Description("Pobiera wartości zdefiniowane w typie wyliczeniowym (enum) na podstawie podanej przez użytkownika nazwie w formie ciągu znaków.\r\nUwaga: Query `GetBitEnumValuesQuery` umożliwia pobieranie wartości wyłącznie dla enumów zdefiniowanych na predefiniowanej białej liście. Próba użycia metody z nazwą enuma nieobecną na liście zakończy się niepowodzeniem.\r\n\r\nEnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})")]
        public GetBitEnumValuesResponse GetBitEnumValues { get; set; }

        /// <summary>
        /// Zwraca informacje o organizacji i firmach.
        /// 
        /// EnvironmentId: [`TENANT`]({{Types.EnvironmentType.TENANT}})
        /// </summary>
        [Description("Zwraca informacje o organizacji i firmach.\r\n\r\nEnvironmentId: [`TENANT`]({{Types.EnvironmentType.TENANT}})")]
        public GetCompaniesForOrganisationResponse GetCompaniesForOrganisation { get; set; }

        /// <summary>
        /// Zwraca statystyki faktur we wszystkich firmach w organizacji.
        /// 
        /// To zapytanie zostało zastąpione przez [GetCompaniesForOrganisation]({{Queries.GetCompaniesForOrganisation}}) i [GetStatisticsForCompany]({{Queries.GetStatisticsForCompany}}).
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca statystyki faktur we wszystkich firmach w organizacji.\r\n\r\nTo zapytanie zostało zastąpione przez [GetCompaniesForOrganisation]({{Queries.GetCompaniesForOrganisation}}) i [GetStatisticsForCompany]({{Queries.GetStatisticsForCompany}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [Obsolete("To zapytanie zostało zastąpione. Proszę używać zapytań GetCompaniesForOrganisation i GetStatisticsForCompany zamiast CompanyStatistics.")]
        public GetCompanyStatisticsResponse CompanyStatistics { get; set; }

        /// <summary>
        /// Zwraca listę kontrahentów z Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę kontrahentów z Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetContractorsSegment GetContractors { get; set; }

        /// <summary>
        /// Zwraca listę aktualnych wersji schematu faktury Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę aktualnych wersji schematu faktury Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetCurrentSchemaVersionResponse GetCurrentSchemaVersion { get; set; }

        /// <summary>
        /// Zwraca listę włączonych notyfikacji e-mailowych dla użytkownika.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę włączonych notyfikacji e-mailowych dla użytkownika.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetEArchiveNotificationsResponse GetEArchiveNotifications { get; set; }

        /// <summary>
        /// Pobiera ustawienia użytkownika związane z e-archiwum.
        /// 
        /// EnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})
        /// </summary>
        [Description("Pobiera ustawienia użytkownika związane z e-archiwum.\r\n\r\nEnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})")]
        public GetEArchiveSettingsResponse GetEArchiveSettings { get; set; }

        /// <summary>
        /// Pobiera wartości zdefiniowane w typie wyliczeniowym (enum) na podstawie podanej przez użytkownika nazwie w formie ciągu znaków.
        /// Uwaga: Query `GetEnumValuesQuery` umożliwia pobieranie wartości wyłącznie dla enumów nie używanych jako zestawy bitowe. Enumy są zdefiniowane na predefiniowanej białej liście. Próba użycia metody z nazwą enuma nieobecną na liście zakończy się niepowodzeniem.
        /// 
        /// EnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})
        /// </summary>
        [Description("Pobiera wartości zdefiniowane w typie wyliczeniowym (enum) na podstawie podanej przez użytkownika nazwie w formie ciągu znaków.\r\nUwaga: Query `GetEnumValuesQuery` umożliwia pobieranie wartości wyłącznie dla enumów nie używanych jako zestawy bitowe. Enumy są zdefiniowane na predefiniowanej białej liście. Próba użycia metody z nazwą enuma nieobecną na liście zakończy się niepowodzeniem.\r\n\r\nEnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})")]
        public GetEnumValuesResponse GetEnumValues { get; set; }

        /// <summary>
        /// Zwraca zbiorczy dokument ZIP z fakturami PDF lub XML, zgodnymi ze schematem obowiązującym w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca zbiorczy dokument ZIP z fakturami PDF lub XML, zgodnymi ze schematem obowiązującym w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoiceFileContentActionGroupType GetInvoiceFileContentActionGroup { get; set; }

        /// <summary>
        /// Zwraca dokument PDF faktury zgodny ze schematem obowiązującym w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca dokument PDF faktury zgodny ze schematem obowiązującym w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoiceFileContentSingleType GetInvoiceFileContentSingle { get; set; }

        /// <summary>
        /// Pobiera listę faktur z Lorvomex KSeF wg zadanych filtrów. 
        /// W przypadku braku filtrów wg daty wystawienia faktury zostanie założony domyślny filtr, który pobierze faktury z bieżącego i poprzedniego miesiąca.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Pobiera listę faktur z Lorvomex KSeF wg zadanych filtrów. \r\nW przypadku braku filtrów wg daty wystawienia faktury zostanie założony domyślny filtr, który pobierze faktury z bieżącego i poprzedniego miesiąca.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoicesExtendedSegment GetInvoicesExtended { get; set; }

        /// <summary>
        /// Zwraca listę wystawców faktur z Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę wystawców faktur z Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoicesParticipantSegment GetInvoicesParticipant { get; set; }

        /// <summary>
        /// Pobiera listę faktur z Lorvomex KSeF wg zadanych filtrów.
        /// W przypadku braku filtrów wg daty wystawienia faktury zostanie założony domyślny filtr, który pobierze faktury z bieżącego i poprzedniego miesiąca.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Pobiera listę faktur z Lorvomex KSeF wg zadanych filtrów.\r\nW przypadku braku filtrów wg daty wystawienia faktury zostanie założony domyślny filtr, który pobierze faktury z bieżącego i poprzedniego miesiąca.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoicesSegment GetInvoices { get; set; }

        /// <summary>
        /// Pobiera raport z przefiltrowanej listy faktur (csv, xlsx).
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Pobiera raport z przefiltrowanej listy faktur (csv, xlsx).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public InvoicesReportType GetInvoicesReport { get; set; }

        /// <summary>
        /// Zwraca zbiorczy dokument ZIP z potwierdzeniami transakcji faktur PDF, zgodnymi ze schematem obowiązującym w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca zbiorczy dokument ZIP z potwierdzeniami transakcji faktur PDF, zgodnymi ze schematem obowiązującym w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoiceTransactionConfirmationGroupType GetInvoiceTransactionConfirmationGroup { get; set; }

        /// <summary>
        /// Zwraca dokument PDF potwierdzenia transakcji faktury zgodny ze schematem obowiązującym w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca dokument PDF potwierdzenia transakcji faktury zgodny ze schematem obowiązującym w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetInvoiceTransactionConfirmationSingleType GetInvoiceTransactionConfirmationSingle { get; set; }

        /// <summary>
        /// Zwraca listę wystawców faktur z Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę wystawców faktur z Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [Obsolete("Zastąpione przez query GetInvoicesParticipant")]
        public GetIssuerInvoicesSegment GetIssuerInvoices { get; set; }

        /// <summary>
        /// Zwraca listę certyfikatów KSeF powiązanych z użytkownikiem.
        /// </summary>
        [Description("Zwraca listę certyfikatów KSeF powiązanych z użytkownikiem.")]
        public GetKSeFCertificatesResponse GetKSeFCertificates { get; set; }

        /// <summary>
        /// Zwraca obiekt faktury w wersji domenowej Pridavan.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca obiekt faktury w wersji domenowej Pridavan.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [Obsolete("Dotyczy nieobowiązującej wersji schemy FA(1)")]
        public Faktura GetKSeFInvoiceDto { get; set; }

        /// <summary>
        /// Zwraca obiekt faktury V2 w wersji domenowej Pridavan.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca obiekt faktury V2 w wersji domenowej Pridavan.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public FakturaV2 GetKSeFInvoiceDtov2 { get; set; }

        /// <summary>
        /// Zwraca obiekt faktury V3 w wersji domenowej Pridavan.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca obiekt faktury V3 w wersji domenowej Pridavan.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [Obsolete("Należy używać metody GetKSeFInvoicesBatchDTOV3, która zwraca faktury zbiorczo w archiwum ZIP.")]
        public FakturaV3 GetKSeFInvoiceDtov3 { get; set; }

        /// <summary>
        /// Zwraca zbiorczo obiekty faktur V3 w wersji domenowej Pridavan (FakturaV3) jako archiwum ZIP zakodowane w Base64.
        /// Każda faktura w archiwum ZIP jest osobnym plikiem JSON (camelCase).
        /// W przypadku błędu konwersji pojedynczej faktury, pozostałe faktury są zwracane poprawnie, a błędne trafiają do listy Errors.
        /// Obsługiwany jest wyłącznie schemat V13775. Maksymalna liczba faktur w jednym żądaniu jest konfigurowalna (domyślnie 1000).
        ///             
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// 
        /// 
        /// **Returns:**
        /// Archiwum ZIP (Base64) z plikami JSON faktur oraz lista błędów dla faktur, których nie udało się przetworzyć
        /// </summary>
        [Description("Zwraca zbiorczo obiekty faktur V3 w wersji domenowej Pridavan (FakturaV3) jako archiwum ZIP zakodowane w Base64.\r\nKażda faktura w archiwum ZIP jest osobnym plikiem JSON (camelCase).\r\nW przypadku błędu konwersji pojedynczej faktury, pozostałe faktury są zwracane poprawnie, a błędne trafiają do listy Errors.\r\nObsługiwany jest wyłącznie schemat V13775. Maksymalna liczba faktur w jednym żądaniu jest konfigurowalna (domyślnie 1000).\r\n            \r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})\r\n\r\n\r\n**Returns:**\r\nArchiwum ZIP (Base64) z plikami JSON faktur oraz lista błędów dla faktur, których nie udało się przetworzyć")]
        public GetKSeFInvoicesBatchDtov3Response GetKSeFInvoicesBatchDtov3 { get; set; }

        /// <summary>
        /// Zwraca dokument XML faktury zgodny ze schematem obowiązującym w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca dokument XML faktury zgodny ze schematem obowiązującym w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public KSeFInvoiceXmlType GetKSeFInvoiceXml { get; set; }

        /// <summary>
        /// Pobiera ustawienia użytkownika związane z KSeF.
        /// 
        /// EnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})
        /// </summary>
        [Description("Pobiera ustawienia użytkownika związane z KSeF.\r\n\r\nEnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})")]
        public GetKSeFSettingsResponse GetKSeFSettings { get; set; }

        /// <summary>
        /// Zwraca datę najnowszej faktury zakupowej i sprzedażowej
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca datę najnowszej faktury zakupowej i sprzedażowej\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetLatestInvoicesDateResponse GetLatestInvoicesDate { get; set; }

        /// <summary>
        /// Zwraca liczbę nieprzeczytanych notyfikacji.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca liczbę nieprzeczytanych notyfikacji.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetMissedWebsocketNotificationCountResponse GetMissedWebsocketNotificationCount { get; set; }

        /// <summary>
        /// Uruchamia ponowne wysłanie nieprzeczytanych notyfikacji websocket-owych.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Uruchamia ponowne wysłanie nieprzeczytanych notyfikacji websocket-owych.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetMissedWebsocketSubscriptionsResponse GetMissedWebsocketSubscriptions { get; set; }

        /// <summary>
        /// This field has a Description but no summary, so the package-usage text appears only to
        /// code that reads DescriptionAttribute, not in editor tooltips. It follows the same
        /// "EnvironmentId: COMPANY" convention as the invoice queries around it.
        /// </summary>
        [Description("Zwraca informacje o wykorzystaniu pakietu dla organizacji.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetPackageStatisticSegment GetPackageStatistic { get; set; }

        /// <summary>
        /// Zwraca informacje o uprawnieniach bieżącego użytkownika,
        /// zwracane są ostatnie zapisane w systemie uprawnienia dla tego użytkownika, a flaga FromKSeF przyjmuje wartość false.
        ///             
        /// Uwaga! synchronizacja uprawnień z KSeF (fromKSeF = true) będzie wyłączona w następnej wersji API
        /// Aby dokonać synchronizacji uprawnień użytkownika w KSeF MF należy użyć mutacji: SyncPermissionKSeFMutation
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca informacje o uprawnieniach bieżącego użytkownika,\r\nzwracane są ostatnie zapisane w systemie uprawnienia dla tego użytkownika, a flaga FromKSeF przyjmuje wartość false.\r\n            \r\nUwaga! synchronizacja uprawnień z KSeF (fromKSeF = true) będzie wyłączona w następnej wersji API\r\nAby dokonać synchronizacji uprawnień użytkownika w KSeF MF należy użyć mutacji: SyncPermissionKSeFMutation\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetPermissionsKSeFResponseType GetPermissionsKSeF { get; set; }

        /// <summary>
        /// Zwraca informacje o uprawnieniach bieżącego użytkownika w KSeF Ministerstwa Finansów w formacie csv lub xlsx.
        /// Jeżeli połączenie z KSeF Ministerstwa Finansów zakończy się niepowodzeniem, zwracane są ostatnie zapisane w systemie uprawnienia dla tego użytkownika, a flaga FromKSeF przyjmuje wartość false.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca informacje o uprawnieniach bieżącego użytkownika w KSeF Ministerstwa Finansów w formacie csv lub xlsx.\r\nJeżeli połączenie z KSeF Ministerstwa Finansów zakończy się niepowodzeniem, zwracane są ostatnie zapisane w systemie uprawnienia dla tego użytkownika, a flaga FromKSeF przyjmuje wartość false.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public PermissionsKSeFReportType GetPermissionsKSeFReport { get; set; }

        /// <summary>
        /// Pobiera aktualne limity rate limiting dla Lorvomex API dla określonych operacji.
        /// 
        /// EnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})
        /// 
        /// 
        /// **Returns:**
        /// Informacje o limitach rate limiting dla wybranych operacji
        /// </summary>
        [Description("Pobiera aktualne limity rate limiting dla Lorvomex API dla określonych operacji.\r\n\r\nEnvironmentId: [`Company`]({{Types.EnvironmentType.Company}})\r\n\r\n\r\n**Returns:**\r\nInformacje o limitach rate limiting dla wybranych operacji")]
        public GetRateLimitsResponse GetRateLimits { get; set; }

        /// <summary>
        /// Lista odbiorców faktur z Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Lista odbiorców faktur z Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [Obsolete("Zastąpione przez query GetInvoicesParticipant")]
        public GetRecipientInvoicesSegment GetRecipientInvoices { get; set; }

        /// <summary>
        /// Zwraca statystyki dla firmy.
        /// 
        /// Response zawiera:
        /// - Ilość faktur zakupowych (PurchaseInvoicesCount)
        /// - Ilość faktur sprzedażowych (SalesInvoicesCount)
        /// - Czy połączony z KSeF (HasKSeFAuthorization)
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// 
        /// 
        /// **Returns:**
        /// Statystyki dla firmy
        /// </summary>
        [Description("Zwraca statystyki dla firmy.\r\n\r\nResponse zawiera:\r\n- Ilość faktur zakupowych (PurchaseInvoicesCount)\r\n- Ilość faktur sprzedażowych (SalesInvoicesCount)\r\n- Czy połączony z KSeF (HasKSeFAuthorization)\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})\r\n\r\n\r\n**Returns:**\r\nStatystyki dla firmy")]
        public GetStatisticsForCompanyResponse GetStatisticsForCompany { get; set; }

        /// <summary>
        /// Wynik operacji pobierania tagów dla aktualnej firmy.
        /// 
        /// 
        /// **Returns:**
        /// Lista tagów
        /// </summary>
        [Description("Wynik operacji pobierania tagów dla aktualnej firmy.\r\n\r\n\r\n**Returns:**\r\nLista tagów")]
        public GetTagsForCurrentCompanyResponse GetTagsForCurrentCompany { get; set; }

        /// <summary>
        /// Pobiera Urzędowe Potwierdzenie Odbioru dla podanej listy faktur w formacie PDF lub XML.
        /// Pobieranie może nastąpić tylko wtedy, kiedy sesja z KSeF Ministerstwa Finansów jest zamknięta, podczas otwartej sesji nie można pobrać UPO.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Pobiera Urzędowe Potwierdzenie Odbioru dla podanej listy faktur w formacie PDF lub XML.\r\nPobieranie może nastąpić tylko wtedy, kiedy sesja z KSeF Ministerstwa Finansów jest zamknięta, podczas otwartej sesji nie można pobrać UPO.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public UpoType GetUpo { get; set; }

        /// <summary>
        /// Zwraca informacje o procesowaniu uprawnień bieżącego użytkownika w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca informacje o procesowaniu uprawnień bieżącego użytkownika w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetUserKSeFRequestForCredentialsResponseType GetUserKSeFRequestForCredentials { get; set; }

        /// <summary>
        /// Zwraca wynik operacji dla konkretnej notyfikacji WebSocket-owej. Wymaga podania ID notyfikacji.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca wynik operacji dla konkretnej notyfikacji WebSocket-owej. Wymaga podania ID notyfikacji.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetWebsocketNotificationModelExtendedResponse GetWebsocketNotificationModelExtended { get; set; }

        /// <summary>
        /// Zwraca wynik operacji dla konkretnej notyfikacji WebSocket-owej. Wymaga podania ID notyfikacji.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca wynik operacji dla konkretnej notyfikacji WebSocket-owej. Wymaga podania ID notyfikacji.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetWebsocketNotificationModelResponse GetWebsocketNotificationModel { get; set; }

        /// <summary>
        /// Zwraca listę notyfikacji WebSocket-owych o podanym statusie.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca listę notyfikacji WebSocket-owych o podanym statusie.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public GetWebsocketNotificationResponse GetWebsocketNotificationsList { get; set; }

        /// <summary>
        /// Lista faktur w firmie w Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Lista faktur w firmie w Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [Obsolete("Query zaplanowane do wyłączenia z końcem roku 2026")]
        public InvoicesCollectionSegment Invoices { get; set; }

        /// <summary>
        /// Określa czy dla danej firmy trwa już proces pobierania faktur
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Określa czy dla danej firmy trwa już proces pobierania faktur\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public IsDownloadInvoicesRunningResult IsDownloadInvoicesRunning { get; set; }

        /// <summary>
        /// Zwraca informację o aktualnym stanie sesji w KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca informację o aktualnym stanie sesji w KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public KSeFSessionStatusResponseType KSeFSessionInfo { get; set; }

        /// <summary>
        /// Określa czy do pobrania UPO dla podanych fakur konieczne jest zamknięcie bieżącej sesji. 
        /// Zwraca true gdy konieczne jest wcześniejsze zakończenie sesji z KSeF w celu pobrania UPO.
        /// Zwraca false gdy można rozpocząć pobieranie UPO.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Określa czy do pobrania UPO dla podanych fakur konieczne jest zamknięcie bieżącej sesji. \r\nZwraca true gdy konieczne jest wcześniejsze zakończenie sesji z KSeF w celu pobrania UPO.\r\nZwraca false gdy można rozpocząć pobieranie UPO.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public RequiresSessionTerminationForUpoResult RequiresSessionTerminationForUpo { get; set; }

        /// <summary>
        /// Zwraca czas ostaniej aktualizacji sesji.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zwraca czas ostaniej aktualizacji sesji.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public System.Nullable<System.DateTime> SessionStatus { get; set; }

        /// <summary>
        /// Zlecenie pobrania faktur z KSeF poprzez subskrypcję WebSocket.
        /// Wynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zlecenie pobrania faktur z KSeF poprzez subskrypcję WebSocket.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public SubscribeDownloadInvoicesFromKSeFResponse SubscribeDownloadInvoicesFromKSeF { get; set; }

        /// <summary>
        /// Zlecenie pobrania UPO z KSeF.
        /// Pobiera Urzędowe Potwierdzenie Odbioru dla podanej listy faktur w formacie PDF lub XML.
        /// Pobieranie może nastąpić tylko wtedy, kiedy sesja z KSeF jest zamknięta. Po zleceniu pobrania UPO system zaczeka na zakończenie działań w bieżącej sesji KSeF i pobierze UPO.
        /// Wynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Zlecenie pobrania UPO z KSeF.\r\nPobiera Urzędowe Potwierdzenie Odbioru dla podanej listy faktur w formacie PDF lub XML.\r\nPobieranie może nastąpić tylko wtedy, kiedy sesja z KSeF jest zamknięta. Po zleceniu pobrania UPO system zaczeka na zakończenie działań w bieżącej sesji KSeF i pobierze UPO.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public SubscribeGetUpoResponse SubscribeGetUpo { get; set; }

        /// <summary>
        /// This field has a Description but no summary, so the text is visible through reflection
        /// only. Like SubscribeInvoicesStatusCheck below, it returns a notification model together
        /// with a subscription status rather than the resent invoices themselves.
        /// </summary>
        [Description("Subskrypcja ponownego wysyłania faktur (WebSocket). Zwraca model notyfikacji i status subskrypcji.\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public SubscribeInvoicesResendResponse SubscribeInvoicesResend { get; set; }

        /// <summary>
        /// Subskrypcja sprawdzania statusu faktur (WebSocket). Zwraca model notyfikacji i status subskrypcji.
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})
        /// </summary>
        [Description("Subskrypcja sprawdzania statusu faktur (WebSocket). Zwraca model notyfikacji i status subskrypcji.\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public SubscribeInvoicesStatusCheckResponse SubscribeInvoicesStatusCheck { get; set; }

        /// <summary>
        /// The auto-posting group runs from here down to GetVatRegistries. None of these fields
        /// carry a summary or Description, so DescriptionAttribute yields nothing for them. Their
        /// shape follows the suffix of each type name. The "CollectionSegment" types are paged,
        /// while the "Response" and "QueryResponse" types are single wrappers.
        /// </summary>
        public GetAccountsForPostingResponse GetAccountsForPosting { get; set; }

        /// <summary>
        /// This is distinct from GetAccountsForPosting above. The two have separate result types
        /// and are filled independently, each only when selected.
        /// </summary>
        public GetAccountsResponse GetAccounts { get; set; }

        /// <summary>
        /// This field has no description text. The module status comes back as a wrapper object and
        /// is null when not requested.
        /// </summary>
        public GetAutoPostingModuleStatusQueryResponse GetAutoPostingModuleStatus { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetAutoPostingSettingsResponse GetAutoPostingSettings { get; set; }

        /// <summary>
        /// This is a paged CollectionSegment result, so one response can hold a single page of
        /// categories.
        /// </summary>
        public GetCategoriesViewModelCollectionSegment GetCategoriesViewModel { get; set; }

        /// <summary>
        /// This field has no description text. It is a separate field from
        /// GetCategoryRulesUsersAndPositions, and each is filled only when selected.
        /// </summary>
        public GetCategoryRulesResponse GetCategoryRules { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetCategoryRulesUsersAndPositionsResponse GetCategoryRulesUsersAndPositions { get; set; }

        /// <summary>
        /// This is a single-vehicle lookup, and it is separate from the two vehicle list fields
        /// that follow.
        /// </summary>
        public GetCompanyVehicleByIdResponse GetCompanyVehicleById { get; set; }

        /// <summary>
        /// Both this field and CompanyVehicles list vehicles. This one is a Response wrapper and
        /// CompanyVehicles is a paged CollectionSegment, so their contents are read differently.
        /// </summary>
        public GetCompanyVehiclesResponse GetCompanyVehicles { get; set; }

        /// <summary>
        /// This is the paged counterpart of GetCompanyVehicles, and it is bound by its own field
        /// name.
        /// </summary>
        public CompanyVehiclesCollectionSegment CompanyVehicles { get; set; }

        /// <summary>
        /// This is a paged CollectionSegment of contractor view models. It is distinct from
        /// GetContractors, which uses a different result type.
        /// </summary>
        public GetContractorsViewModelCollectionSegment GetContractorsViewModel { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetDecreeDetailsQueryResponse GetDecreeDetails { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetDocumentTypesSettingsQueryResponse GetDocumentTypesSettings { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetFinancialYearsResponse GetFinancialYears { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetInvoiceDocumentTypesResponse GetInvoiceDocumentTypes { get; set; }

        /// <summary>
        /// This is the posting report as a Response wrapper. It is separate from GetInvoicesReport,
        /// which uses InvoicesReportType.
        /// </summary>
        public GetPostingInvoicesReportResponse GetPostingInvoicesReport { get; set; }

        /// <summary>
        /// This is a paged CollectionSegment of posting invoices, so a single response holds one
        /// page.
        /// </summary>
        public GetPostingInvoicesViewModelCollectionSegment GetPostingInvoicesViewModel { get; set; }

        /// <summary>
        /// This field has no description text. It is separate from GetDecreeDetails and has its own
        /// response type.
        /// </summary>
        public GetRecalculatedDecreeResponse GetRecalculatedDecree { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetRequiredConfigurationStatusResponse GetRequiredConfigurationStatus { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetSettlementsResponse GetSettlements { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless selected.
        /// </summary>
        public GetVatRegistriesResponse GetVatRegistries { get; set; }

        /// <summary>
        /// The answer is wrapped in a response object rather than being a bare bool, so check for
        /// null before reading it.
        /// </summary>
        public LicensePlateExistsResponse LicensePlateExists { get; set; }

        /// <summary>
        /// This field has no description text. It is null unless the query selects it.
        /// </summary>
        public PlatformVersionQueryResponse PlatformVersion { get; set; }
    }
}
