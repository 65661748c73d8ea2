/*
 * Holds one public, settable property for each mutation in a GraphQL client API. Each property is
 * typed as that mutation's own result class, a shared result class, a nullable bool, a string or a
 * collection. The class has no constructor, methods or logic, so values pass through the setters
 * and come back unchanged, and no property depends on another or needs any call order. Description
 * attributes attach reader-facing text, and four members carry Obsolete attributes that raise
 * compiler warnings wherever they are used.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    [global::System.ComponentModel.Description(@"Required fields:  tenantId, firstname, lastname")]
    public partial class Mutation
    {
        /// <summary>
        /// The Company result type is also used by SetMainCompany, UnsetMainCompany and
        /// UpdateCompany, so any change to Company changes the shape of all four results at once.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.Company CreateCompany
        {
            // Like every accessor in this class, this is auto-implemented: the getter returns
            // whatever was last assigned, and until then it returns the type's default.
            get;
            // The setter is public and does no checks, so null, or an object shared with other
            // code, is stored as given.
            set;
        }

        /// <summary>
        /// Role is the result type for both CreateRole and UpdateRole, so a change to Role affects
        /// both.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.Role CreateRole
        {
            get;
            set;
        }

        /// <summary>
        /// As a bool? this has three states: true, false, and null when nothing was assigned. Code
        /// reading it has to tell null apart from false and cannot treat it as a plain bool.
        /// </summary>
        public bool? DeleteCompany
        {
            get;
            set;
        }

        /// <summary>
        /// This singular property and the plural DeleteRoleAssignments further down are
        /// independent. Assigning one leaves the other at whatever it held before.
        /// </summary>
        public bool? DeleteRoleAssignment
        {
            get;
            set;
        }

        /// <summary>
        /// This is a nullable flag like DeleteCompany, so a missing value reads as null, not false.
        /// </summary>
        public bool? DeleteRole
        {
            get;
            set;
        }

        /// <summary>
        /// This shares the Role type with CreateRole, so the same reading code can handle both
        /// results.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.Role UpdateRole
        {
            get;
            set;
        }

        /// <summary>
        /// AcceptTenant and RejectTenant have separate result types, so code handling both outcomes
        /// needs two branches rather than one shared mapping.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.AcceptTenantResponse AcceptTenant
        {
            get;
            set;
        }

        /// <summary>
        /// ActivateTenant pairs with DeactivateTenant, and each has its own response class. One
        /// property cannot be assigned to the other.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.ActivateTenantResponse ActivateTenant
        {
            get;
            set;
        }

        /// <summary>
        /// The add result here is a CloudServiceAvailabilityCompany object.
        /// DeleteCloudServiceAvailability uses its own response type, so the add and delete results
        /// have different shapes.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.CloudServiceAvailabilityCompany AddCloudServiceAvailability
        {
            get;
            set;
        }

        /// <summary>
        /// This is separate from RequestTrial, with its own result class, so the two trial requests
        /// are held and read independently.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.AdminRequestTrialResponse AdminRequestTrial
        {
            get;
            set;
        }

        /// <summary>
        /// This Description uses a regular string literal, so each \r\n becomes a real CRLF line
        /// break and the double asterisks stay as literal characters in the attribute value.
        /// </summary>
        [global::System.ComponentModel.Description("Przypisanie aplikacji do konta\r\n\r\n\r\n**Returns:**\r\nWynik operacji przypisania")]
        public Lorvomex.GraphQL.ClientApi.AssignApplicationToTenantResponse AssignApplicationToTenant
        {
            get;
            set;
        }

        /// <summary>
        /// CancelBackup, TriggerBackup, RestoreBackup and DeleteBackup each have their own response
        /// type. None of them is stored in, or derived from, another.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.CancelBackupResponse CancelBackup
        {
            get;
            set;
        }

        /// <summary>
        /// BannerResponse is the result type for both CreateBanner and UpdateBanner, so a change to
        /// BannerResponse affects both.
        /// </summary>
        [global::System.ComponentModel.Description("Utworzenie nowego baneru informacyjnego\r\n\r\n\r\n**Returns:**\r\nUtworzony baner")]
        public Lorvomex.GraphQL.ClientApi.BannerResponse CreateBanner
        {
            get;
            set;
        }

        /// <summary>
        /// CreateCompanyApiKeyResponse is also the type of CreateTenantApiKey, so a change to that
        /// class reshapes both key-creation results.
        /// </summary>
        [global::System.ComponentModel.Description(@"Utworzenie nowego klucza dla company")]
        public Lorvomex.GraphQL.ClientApi.CreateCompanyApiKeyResponse CreateCompanyApiKey
        {
            get;
            set;
        }

        /// <summary>
        /// The create result uses CreateMyUserViewModel, while UpdateMyUser below uses User. The
        /// two results have different types and cannot be assigned to each other.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.CreateMyUserViewModel CreateMyUser
        {
            get;
            set;
        }

        /// <summary>
        /// CreateNewOrganization and CreateOrganization are separate properties with different
        /// response classes. Setting one does not populate the other.
        /// </summary>
        [global::System.ComponentModel.Description(@"Utworzenie nowej organizacji")]
        public Lorvomex.GraphQL.ClientApi.CreateNewOrganizationResponse CreateNewOrganization
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.CreateOrganizationResponse CreateOrganization
        {
            get;
            set;
        }

        /// <summary>
        /// This property reuses CreateCompanyApiKeyResponse rather than a tenant-specific class, so
        /// tenant and company key results are read through the same type.
        /// </summary>
        [global::System.ComponentModel.Description(@"Utworzenie nowego klucza dla tenanta")]
        public Lorvomex.GraphQL.ClientApi.CreateCompanyApiKeyResponse CreateTenantApiKey
        {
            get;
            set;
        }

        /// <summary>
        /// TenantResponse is shared with UpdateTenant, so tenant create and update results have the
        /// same shape.
        /// </summary>
        [global::System.ComponentModel.Description(@"Utworzenie nowej organizacji")]
        public Lorvomex.GraphQL.ClientApi.TenantResponse CreateTenant
        {
            get;
            set;
        }

        /// <summary>
        /// User is the type of CreateUser, UpdateUser and UpdateMyUser, so any member added to or
        /// removed from User affects all three.
        /// </summary>
        [global::System.ComponentModel.Description(@"Utworzenie nowego usera")]
        public Lorvomex.GraphQL.ClientApi.User CreateUser
        {
            get;
            set;
        }

        /// <summary>
        /// This is the counterpart of ActivateTenant, with its own DeactivateTenantResponse class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.DeactivateTenantResponse DeactivateTenant
        {
            get;
            set;
        }

        /// <summary>
        /// The delete result has its own response class, while UpdateApiKey returns an
        /// ApiKeyViewModel. The API-key properties do not share a type.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.DeleteApiKeyResponse DeleteApiKey
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.DeleteBackupResponse DeleteBackup
        {
            get;
            set;
        }

        /// <summary>
        /// This has a dedicated response class, unlike AddCloudServiceAvailability, which returns a
        /// CloudServiceAvailabilityCompany.
        /// </summary>
        [global::System.ComponentModel.Description(@"Usunięcie wpisu z tabeli CloudServiceAvailability (dostępność modułu)")]
        public Lorvomex.GraphQL.ClientApi.DeleteCloudServiceAvailabilityResponse DeleteCloudServiceAvailability
        {
            get;
            set;
        }

        /// <summary>
        /// This is a nullable flag. null means no value was assigned, which is not the same as
        /// false.
        /// </summary>
        [global::System.ComponentModel.Description("Usunięcie baneru w statusie Draft\r\n\r\n\r\n**Returns:**\r\nTrue jeśli baner został usunięty")]
        public bool? DeleteDraftBanner
        {
            get;
            set;
        }

        /// <summary>
        /// The plural form is a separate nullable flag from DeleteRoleAssignment above, and neither
        /// is kept in step with the other.
        /// </summary>
        public bool? DeleteRoleAssignments
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own DeleteTenantResponse. RestoreTenant uses a different class, so delete
        /// and restore results are not interchangeable.
        /// </summary>
        [global::System.ComponentModel.Description(@"Usuwanie organizacji")]
        public Lorvomex.GraphQL.ClientApi.DeleteTenantResponse DeleteTenant
        {
            get;
            set;
        }

        /// <summary>
        /// Because this ObsoleteAttribute has a message and no error flag, any read or write of
        /// DeleteUser still compiles but raises a warning. The DetachUser property it points to has
        /// the same bool? type, so a value moves across unchanged.
        /// </summary>
        [global::System.ComponentModel.Description(@"Usunięcie użytkownika (odłączenie od organizacji)")]
        [global::System.Obsolete("This mutation is deprecated. Please use the new DetachUser mutation instead.")]
        public bool? DeleteUser
        {
            get;
            set;
        }

        /// <summary>
        /// This is the nullable-flag counterpart of SetUserTenantProfiles, which returns a full
        /// response object instead.
        /// </summary>
        public bool? DeleteUserTenantProfiles
        {
            get;
            set;
        }

        /// <summary>
        /// The type matches the obsolete DeleteUser exactly, so code moving to this property needs
        /// no type conversion.
        /// </summary>
        [global::System.ComponentModel.Description(@"Odłączenie użytkownika od organizacji")]
        public bool? DetachUser
        {
            get;
            set;
        }

        /// <summary>
        /// Granting to all companies and granting to listed companies have separate response
        /// classes. RevokeAccessToCompanies is only a bool?, so the grant and revoke results differ
        /// in shape.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.GrantAccessToAllCompaniesResponse GrantAccessToAllCompanies
        {
            get;
            set;
        }

        /// <summary>
        /// This is the listed-companies variant. Its result type is not shared with
        /// GrantAccessToAllCompanies.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.GrantAccessToCompaniesResponse GrantAccessToCompanies
        {
            get;
            set;
        }

        /// <summary>
        /// This has a single response object with no related property in this class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RefreshUserPdpDataResponse RefreshUserPdpData
        {
            get;
            set;
        }

        /// <summary>
        /// The rejection result is separate from AcceptTenant's, with its own class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RejectTenantResponse RejectTenant
        {
            get;
            set;
        }

        /// <summary>
        /// RemovePlatformNotifications and SetPlatformNotifications use different response classes.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RemovePlatformNotificationsResponse RemovePlatformNotifications
        {
            get;
            set;
        }

        /// <summary>
        /// The delete-request result has its own class, separate from
        /// DeleteCloudServiceAvailability.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RequestCloudServiceDeleteResponse RequestCloudServiceDelete
        {
            get;
            set;
        }

        /// <summary>
        /// This is the non-admin counterpart of AdminRequestTrial, with its own
        /// RequestTrialResponse.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RequestTrialResponse RequestTrial
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class, apart from the other backup properties.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RestoreBackupResponse RestoreBackup
        {
            get;
            set;
        }

        /// <summary>
        /// This is the counterpart of DeleteTenant, with a separate RestoreTenantResponse.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.RestoreTenantResponse RestoreTenant
        {
            get;
            set;
        }

        /// <summary>
        /// The revoke result is only a nullable flag, unlike the grant properties, which return
        /// response objects.
        /// </summary>
        public bool? RevokeAccessToCompanies
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only collection-typed property in the class. The setter stores the given
        /// reference without copying it, so later Add or Remove calls on the caller's collection
        /// show through this property. null is also accepted, and ICollection gives no ordering.
        /// </summary>
        public System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.RoleAssignment> SetCompanyRoleAssignment
        {
            // Assigning a new collection only replaces the reference. Code still holding the old
            // collection keeps seeing the old items.
            get;
            set;
        }

        /// <summary>
        /// SetMainCompany and UnsetMainCompany both return Company, so one handler can read either
        /// result.
        /// </summary>
        [global::System.ComponentModel.Description(@"Ustawia główną firmę dla konta")]
        public Lorvomex.GraphQL.ClientApi.Company SetMainCompany
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own SetMfaMethodResponse, with no paired property here.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.SetMfaMethodResponse SetMfaMethod
        {
            get;
            set;
        }

        /// <summary>
        /// This pairs with RemovePlatformNotifications, but the two use different response classes.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.SetPlatformNotificationsResponse SetPlatformNotifications
        {
            get;
            set;
        }

        /// <summary>
        /// This single RoleAssignment differs from SetCompanyRoleAssignment, which holds a
        /// collection of the same element type.
        /// </summary>
        [global::System.ComponentModel.Description(@"Przypisanie roli dla użytkownika")]
        public Lorvomex.GraphQL.ClientApi.RoleAssignment SetRoleAssignment
        {
            get;
            set;
        }

        /// <summary>
        /// This is the response-object counterpart of the DeleteUserTenantProfiles flag.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.SetUserTenantProfilesResponse SetUserTenantProfiles
        {
            get;
            set;
        }

        /// <summary>
        /// This has a single response object with no related property in this class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.TriggerApplicationTrialUsedResponse TriggerApplicationTrialUsed
        {
            get;
            set;
        }

        /// <summary>
        /// TriggerBackup has its own response class, like each of the other backup properties.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.TriggerBackupResponse TriggerBackup
        {
            get;
            set;
        }

        /// <summary>
        /// This shares Company with SetMainCompany, so set and unset results have the same shape.
        /// </summary>
        [global::System.ComponentModel.Description(@"Odpina główną firmę dla konta")]
        public Lorvomex.GraphQL.ClientApi.Company UnsetMainCompany
        {
            get;
            set;
        }

        /// <summary>
        /// The result here is an ApiKeyViewModel, not the CreateCompanyApiKeyResponse used when
        /// keys are created.
        /// </summary>
        [global::System.ComponentModel.Description(@"Aktualizacja danych klucza api")]
        public Lorvomex.GraphQL.ClientApi.ApiKeyViewModel UpdateApiKey
        {
            get;
            set;
        }

        /// <summary>
        /// This is the second user of BannerResponse, alongside CreateBanner.
        /// </summary>
        [global::System.ComponentModel.Description("Aktualizacja baneru informacyjnego\r\n\r\n\r\n**Returns:**\r\nZaktualizowany baner")]
        public Lorvomex.GraphQL.ClientApi.BannerResponse UpdateBanner
        {
            get;
            set;
        }

        /// <summary>
        /// This has a single response object with no related property in this class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.UpdateCheckedUserDataDateResponse UpdateCheckedUserDataDate
        {
            get;
            set;
        }

        /// <summary>
        /// This is the fourth property typed as Company, after CreateCompany, SetMainCompany and
        /// UnsetMainCompany.
        /// </summary>
        [global::System.ComponentModel.Description(@"Aktualizacja danych firmy")]
        public Lorvomex.GraphQL.ClientApi.Company UpdateCompany
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class, with no paired property in this class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.UpdateMyConsentsResponse UpdateMyConsents
        {
            get;
            set;
        }

        /// <summary>
        /// This shares User with CreateUser and UpdateUser, not the CreateMyUserViewModel used by
        /// CreateMyUser.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.User UpdateMyUser
        {
            get;
            set;
        }

        /// <summary>
        /// This is a nullable flag, so an unassigned value reads as null rather than false.
        /// </summary>
        [global::System.ComponentModel.Description(@"Aktualizacja zdjęcia użytkownika")]
        public bool? UpdateProfilePhoto
        {
            get;
            set;
        }

        /// <summary>
        /// This is a nullable flag, like UpdateProfilePhoto.
        /// </summary>
        [global::System.ComponentModel.Description(@"Aktualizacja użytkownika LorvomexId")]
        public bool? UpdateLorvomexId
        {
            get;
            set;
        }

        /// <summary>
        /// This is the second user of TenantResponse, after CreateTenant.
        /// </summary>
        [global::System.ComponentModel.Description(@"Aktualizacja danych organizacji")]
        public Lorvomex.GraphQL.ClientApi.TenantResponse UpdateTenant
        {
            get;
            set;
        }

        /// <summary>
        /// This is the third property typed as User.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.User UpdateUser
        {
            get;
            set;
        }

        /// <summary>
        /// The {{...}} markers in this and later Description strings are literal characters.
        /// Nothing in this class substitutes them.
        /// </summary>
        [global::System.ComponentModel.Description("Mutacja służąca do aktywowania udostępnień z publicznymi załącznikami dla faktur\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.ActivateAttachmentSharesResponse ActivateAttachmentShares
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own AddAttachmentResponse. DeleteAttachment further down uses a different
        /// class.
        /// </summary>
        [global::System.ComponentModel.Description("Mutacja do dodawania załączników do faktury korzystająca z serwisu FileHub.\r\nKorzysta z interfejsu IFile, który pozwala na strumieniowanie plików.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.AddAttachmentResponse AddAttachment
        {
            get;
            set;
        }

        /// <summary>
        /// The KSeF certificate properties (add, assign, authorize, delete, unassign) each have a
        /// distinct response class. None of them shares a result type.
        /// </summary>
        [global::System.ComponentModel.Description("Dodaje certyfikat KSeF dla bieżącego użytkownika.\r\nZwraca identyfikator dodanego certyfikatu.")]
        public Lorvomex.GraphQL.ClientApi.AddKSeFCertificateResponse AddKSeFCertificate
        {
            get;
            set;
        }

        /// <summary>
        /// Adding and updating a tag for the current company use separate response classes.
        /// </summary>
        [global::System.ComponentModel.Description(@"Mutacja pozwalająca dodawać tag do aktualnej firmy")]
        public Lorvomex.GraphQL.ClientApi.AddTagForCurrentCompanyResponse AddTagForCurrentCompany
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class, with no paired property in this class.
        /// </summary>
        [global::System.ComponentModel.Description(@"Prośba do administratora o zakup pakietu")]
        public Lorvomex.GraphQL.ClientApi.AskAdminForPackageResponse AskAdminForPackage
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description(@"Przypisanie certyfikatu KSeF do wskazanej listy firm przypisanych do użytkownika")]
        public Lorvomex.GraphQL.ClientApi.AssignKSeFCertificateToCompanyResponse AssignKSeFCertificateToCompany
        {
            get;
            set;
        }

        /// <summary>
        /// AssignTagsToAttachmentShares and UnassignTagsToAttachmentShares have separate result
        /// classes.
        /// </summary>
        [global::System.ComponentModel.Description(@"Mutacja  przypisująca tagi do udostępnień.")]
        public Lorvomex.GraphQL.ClientApi.AssignTagsToAttachmentSharesResponse AssignTagsToAttachmentShares
        {
            get;
            set;
        }

        /// <summary>
        /// StandardWebsocketResponse is shared with RemoveAuthorizationInKSeF. The token-based
        /// login and its removal each use their own classes instead.
        /// </summary>
        [global::System.ComponentModel.Description("Uwierzytelnienie bieżącego użytkownika w KSeF Ministerstwa Finansów za pomocą podpisu w serwisie KSeF Ministerstwa Finansów.\r\nAkceptuje podpisane żądanie uzyskane z metody GenerateInitRequestToLogin.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.StandardWebsocketResponse AuthorizeInKSeF
        {
            get;
            set;
        }

        /// <summary>
        /// The token login returns AuthorizeInKSeFWithTokenResponse, while its removal property
        /// returns a RemoveAuthorizationExternalResult.
        /// </summary>
        [global::System.ComponentModel.Description("Uwierzytelnienie bieżącego użytkownika w KSeF Ministerstwa Finansów za pomocą tokena wygenerowanego w serwisie KSeF Ministerstwa Finansów.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.AuthorizeInKSeFWithTokenResponse AuthorizeInKSeFWithToken
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description(@"Autoryzacja certyfikatu KSeF dla wskazanej listy firm przypisanych do użytkownika")]
        public Lorvomex.GraphQL.ClientApi.AuthorizeKSeFCertificateInCompanyResponse AuthorizeKSeFCertificateInCompany
        {
            get;
            set;
        }

        /// <summary>
        /// This result is typed as the general ResultData class, not a dedicated response class.
        /// </summary>
        [global::System.ComponentModel.Description("Serwisowa mutacja. Metoda techniczna wykorzystywana do testów. Nie podlega udostępnianiu.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.ResultData AuthorizeTestCompanyInKSeF
        {
            get;
            set;
        }

        /// <summary>
        /// The type is written with its full namespace, which keeps it clearly separate from the
        /// property of the same name.
        /// </summary>
        [global::System.ComponentModel.Description("Anuluje trwającą operację powiązaną ze wskazaną notyfikacją websocket.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.CancelWebsocketNotification CancelWebsocketNotification
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Mutacja służąca do dezaktywowania udostępnień z publicznymi załącznikami dla faktur\r\n            \r\n            EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.DeactivateAttachmentSharesResponse DeactivateAttachmentShares
        {
            get;
            set;
        }

        /// <summary>
        /// Deleting shares and deleting attachments use two separate response classes.
        /// </summary>
        [global::System.ComponentModel.Description("Usuwanie udostępnień załączników dla faktury.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.DeleteAttachmentSharesResponse DeleteAttachmentShares
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Usuwanie załączników dla faktury.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.DeleteAttachmentResponse DeleteAttachment
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own DeleteInvoicesResponse.
        /// </summary>
        [global::System.ComponentModel.Description("Metoda służąca do usuwania faktur z Lorvomex KSeF.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.DeleteInvoicesResponse DeleteInvoices
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description(@"Usunięcie certyfikatu KSeF")]
        public Lorvomex.GraphQL.ClientApi.DeleteKSeFCertificateResponse DeleteKSeFCertificate
        {
            get;
            set;
        }

        /// <summary>
        /// The AuthorizeInKSeF Description names this member in plain text. Renaming this property
        /// would not update that string.
        /// </summary>
        [global::System.ComponentModel.Description("Metoda służąca do wygenerowania żądania InitSessionRequest.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public string GenerateInitRequestToLogin
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for the zipped attachments result.
        /// </summary>
        [global::System.ComponentModel.Description("Pozwala na generowanie skompresowanych załączników do faktury.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.GenerateZippedInvoiceAttachmentsResponse GenerateZippedInvoiceAttachments
        {
            get;
            set;
        }

        /// <summary>
        /// The auto-fetch, auto-send, shared-download and white-list services each use their own
        /// ...ResponseType class, so none of their results can be assigned to another.
        /// </summary>
        [global::System.ComponentModel.Description("Inicjuje serwis automatycznego pobierania faktur z KSeF Ministerstwa Finansów w kontekście firmy.\r\nSerwis może być uruchamiany o określonej godzinie lub w zadanych interwałach czasowych.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.KSeFAutoFetchingInvoicesResponseType KSeFAutoFetchingInvoices
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Inicjuje serwis automatycznego wysyłania faktur do KSeF Ministerstwa Finansów w kontekście firmy.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.KSeFAutoSendingInvoicesResponseType KSeFAutoSendingInvoices
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Inicjuje serwis pobierania faktur, innym kontom podłączonym do danej firmy KSeF Ministerstwa Finansów w kontekście firmy.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.KSeFInvoicesDownloadSharedAccessResponseType KSeFInvoicesDownloadSharedAccess
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Inicjuje serwis automatycznego sprawdzania numerów rachunków bankowych kontrahentów na białej liście.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.KSeFInvoiceWhiteListValidationResponseType KSeFInvoiceWhiteListValidation
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own MultipleSendToKSeFResponseType, separate from the single-invoice send
        /// properties.
        /// </summary>
        [global::System.ComponentModel.Description("Zlecenie wysłania istniejących w Lorvomex KSeF faktur do KSeF Ministerstwa Finansów.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.MultipleSendToKSeFResponseType MultipleSendToKSeF
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for the change notification.
        /// </summary>
        [global::System.ComponentModel.Description(@"Pozwala na powiadomienie odbiorców udostępnienia o zmianach dokonanych w udostępnieniu.")]
        public Lorvomex.GraphQL.ClientApi.NotifyShareRecipientsAboutChangesResponse NotifyShareRecipientsAboutChanges
        {
            get;
            set;
        }

        /// <summary>
        /// OverwriteInvoiceDownloaded and SetInvoiceDownloaded are separate properties with
        /// different response types.
        /// </summary>
        [global::System.ComponentModel.Description("Serwisowa mutacja, może być wykorzystywana przez aplikację frontendową Lorvomex KSeF.\r\nNadpisuje wartość flagi systemu Lorvomex, który pobrał fakturę, za pomocą podanej sumy bitowej.\r\n            \r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.OverwriteKSeFInvoiceDownloadedResponseType OverwriteInvoiceDownloaded
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class, with no related property in this class.
        /// </summary>
        [global::System.ComponentModel.Description("Wysłanie wybranych faktur do Lorvomex Finanse i Księgowość za pomocą szyny danych.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.PublishInvoicesResponse PublishInvoices
        {
            get;
            set;
        }

        /// <summary>
        /// The result type is a refreshed-invoice list type rather than a ...Response class.
        /// </summary>
        [global::System.ComponentModel.Description("Zlecenie pobrania aktualnego statusu faktury z KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.RefreshedInvoicesListType RefreshInvoiceStatusByKSeFSession
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own RegisterExternalSystemResponse class.
        /// </summary>
        [global::System.ComponentModel.Description("Rejestruje zewnętrzny system dla bierzącej firmy.\r\nZwraca true lub false.")]
        public Lorvomex.GraphQL.ClientApi.RegisterExternalSystemResponse RegisterExternalSystem
        {
            get;
            set;
        }

        /// <summary>
        /// This is the second user of StandardWebsocketResponse, after AuthorizeInKSeF.
        /// </summary>
        [global::System.ComponentModel.Description("Usuwa uwierzytelnienie w KSeF Ministerstwa Finansów uprzednio dokonane za pomocą sesji interaktywnej (Szafir).\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.StandardWebsocketResponse RemoveAuthorizationInKSeF
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Usuwa uwierzytelnienie w KSeF Ministerstwa Finansów uprzednio dokonane za pomocą zewnętrznego tokena (AuthorizeInKSeFWithToken).\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.RemoveAuthorizationExternalResult RemoveAuthorizationWithExternalTokenInKSeF
        {
            get;
            set;
        }

        /// <summary>
        /// RemoveEArchiveNotifications and SetEArchiveNotifications have distinct response types.
        /// </summary>
        [global::System.ComponentModel.Description("Wyłączanie notyfikacji e-mail dla użytkownika w firmie.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.RemoveEArchiveNotificationsResponse RemoveEArchiveNotifications
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description(@"Pozwala na wysyłanie załączników do faktury poprzez wiadomości email.")]
        public Lorvomex.GraphQL.ClientApi.SendInvoiceAttachmentsEmailResponse SendInvoiceAttachmentsEmail
        {
            get;
            set;
        }

        /// <summary>
        /// This result uses the general Response class.
        /// </summary>
        [global::System.ComponentModel.Description("Zlecenie dekretacji wybranych faktur.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.Response SendInvoicesForPosting
        {
            get;
            set;
        }

        /// <summary>
        /// The V2 and V3 batch properties both use SendToEArchiveBatchV2ResponseType, so a change
        /// to that class affects both batch results.
        /// </summary>
        [global::System.ComponentModel.Description("Wysłanie listy faktur w wersji V2 do systemu Lorvomex KSeF oraz jeżeli parametr WyslijDoKsef ma wartość true, do KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV2ResponseType SendToEArchiveBatchV2
        {
            get;
            set;
        }

        /// <summary>
        /// Although named V3, this is still typed as SendToEArchiveBatchV2ResponseType.
        /// </summary>
        [global::System.ComponentModel.Description("Wysłanie listy faktur w wersji V3 do systemu Lorvomex KSeF oraz jeżeli parametr WyslijDoKsef ma wartość true, do KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SendToEArchiveBatchV2ResponseType SendToEArchiveBatchV3
        {
            get;
            set;
        }

        /// <summary>
        /// This is a message-only Obsolete attribute, so uses compile with a warning. Its
        /// SendToEArchiveResponseType differs from the batch type named in the message, so moving
        /// callers changes the result type too.
        /// </summary>
        [global::System.ComponentModel.Description("Wysłanie faktury do systemu Lorvomex KSeF oraz jeżeli parametr WyslijDoKsef ma wartość true, do KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [global::System.Obsolete("Dotyczy nieobowiązującej wersji schemy FA(1). Należy używać mutacji SendToEArchiveBatchV2")]
        public Lorvomex.GraphQL.ClientApi.SendToEArchiveResponseType SendToEArchive
        {
            get;
            set;
        }

        /// <summary>
        /// This is a message-only Obsolete attribute, so uses compile with a warning.
        /// SendToEArchiveV2ResponseType is not the batch type, so moving to SendToEArchiveBatchV2
        /// changes the result type as well as the property name.
        /// </summary>
        [global::System.ComponentModel.Description("Wysłanie faktury w wersji V2 do systemu Lorvomex KSeF oraz jeżeli parametr WyslijDoKsef ma wartość true, do KSeF Ministerstwa Finansów.\r\nZalecane do wysyłania pojedynczych faktur. W przypadku konieczności wysyłki więcej niż jednej faktury, zalecane jest użycie metody SendToEArchiveBatchV2.\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [global::System.Obsolete("Zastąpione przez mutację SendToEArchiveBatchV2. W wersji FA(3) dostępne będzie jedynie SendToEArchiveBatchV3.")]
        public Lorvomex.GraphQL.ClientApi.SendToEArchiveV2ResponseType SendToEArchiveV2
        {
            get;
            set;
        }

        /// <summary>
        /// This is the counterpart of RemoveEArchiveNotifications, with its own response class.
        /// </summary>
        [global::System.ComponentModel.Description("Włączanie notyfikacji e-mail dla użytkownika w firmie.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SetEArchiveNotificationsResponse SetEArchiveNotifications
        {
            get;
            set;
        }

        /// <summary>
        /// This flag-setting result is separate from OverwriteInvoiceDownloaded's.
        /// </summary>
        [global::System.ComponentModel.Description("Serwisowa mutacja. Ustawia flagę systemu Lorvomex, który pobrał fakturę.\r\n            \r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SetKSeFInvoiceDownloadedResponseType SetInvoiceDownloaded
        {
            get;
            set;
        }

        /// <summary>
        /// Its Description tags the ADMIN environment, and SetSubscriptionTenant's tags TENANT.
        /// Every other environment tag in this class is COMPANY.
        /// </summary>
        [global::System.ComponentModel.Description("Serwisowa mutacja. Ustawia subskrybcję i pakiety zgodnie z żadaniem.\r\n\r\nEnvironmentId: [`ADMIN`]({{Types.EnvironmentType.ADMIN}})")]
        public Lorvomex.GraphQL.ClientApi.SetSubscriptionResponseType SetSubscription
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Serwisowa mutacja. Metoda powiazująca numer seryjny subskrybcji z organizacją.\r\nMoże być wykonana jedynie przez administratora organizacji\r\nEnvironmentId: [`TENANT`]({{Types.EnvironmentType.TENANT}})")]
        public Lorvomex.GraphQL.ClientApi.SetSubscriptionTenantResponseType SetSubscriptionTenant
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for setting a contractor's supplier type.
        /// </summary>
        [global::System.ComponentModel.Description(@"Ustawia typ dostawcy dla kontrahenta")]
        public Lorvomex.GraphQL.ClientApi.SetSupplierTypeHandlerResponse SetSupplierType
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own acknowledge type, separate from CancelWebsocketNotification.
        /// </summary>
        [global::System.ComponentModel.Description("Oznacza podane notyfikacje WebSocket-owe jako przeczytane.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SetWebsocketNotificationAcknowledgeType SetWebsocketNotificationAcknowledge
        {
            get;
            set;
        }

        /// <summary>
        /// This is marked Obsolete with a message only, so uses compile with a warning. The v2
        /// property below uses a different response class, so moving callers changes the result
        /// type as well as the name.
        /// </summary>
        [global::System.ComponentModel.Description("Nadaje uprawnienia w KSeF Ministerstwa Finansów dla podanego identyfikatora.\r\nAby nadać uprawnienia w KSeF Ministerstwa Finansów, użytkownik musi być uwierzytelniony w KSeF Ministerstwa Finansów oraz posiadać uprawnienia do zarządzania uprawnieniami.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        [global::System.Obsolete("Ta mutacja zostanie usunięta. Proszę używać nowej: SubscribeGrantPermissionsInKSeFV2.")]
        public Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFResponse SubscribeGrantPermissionsInKSeF
        {
            get;
            set;
        }

        /// <summary>
        /// The property name ends in lowercase v2, and its response class is
        /// SubscribeGrantPermissionsInKSeFv2Response.
        /// </summary>
        [global::System.ComponentModel.Description("Nadaje uprawnienia w KSeF Ministerstwa Finansów dla podanego identyfikatora.\r\nAby nadać uprawnienia w KSeF Ministerstwa Finansów, użytkownik musi być uwierzytelniony w KSeF Ministerstwa Finansów oraz posiadać uprawnienia do zarządzania uprawnieniami.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SubscribeGrantPermissionsInKSeFv2Response SubscribeGrantPermissionsInKSeFv2
        {
            get;
            set;
        }

        /// <summary>
        /// This is separate from KSeFInvoiceWhiteListValidation and uses a different response
        /// class.
        /// </summary>
        [global::System.ComponentModel.Description("Zlecenie walidacji rachunków bankowych kontrahentów na białej liście\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SubscribeWhiteListCheckResponse SubscribeWhiteListCheck
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own SyncPermissionKSeFResponseType.
        /// </summary>
        [global::System.ComponentModel.Description("Zlecenie synchronizacji uprawnień do KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.SyncPermissionKSeFResponseType SyncPermissionKSeF
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for ending the KSeF session.
        /// </summary>
        [global::System.ComponentModel.Description("Zamyka bieżącą sesję w KSeF Ministerstwa Finansów.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.TerminateKSeFSessionResponse TerminateKSeFSession
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for the test notification.
        /// </summary>
        [global::System.ComponentModel.Description("Serwisowa mutacja. do testowania notyfikacji WebSocket-owych.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.TestCustomWebsocketNotificationResponse TestCustomWebsocketNotification
        {
            get;
            set;
        }

        /// <summary>
        /// This is the counterpart of AssignKSeFCertificateToCompany, with a separate response
        /// class.
        /// </summary>
        [global::System.ComponentModel.Description(@"Odpisanie certyfikatu KSeF od wskazanej listy firm przypisanych do użytkownika")]
        public Lorvomex.GraphQL.ClientApi.UnassignKSeFCertificateToCompanyResponse UnassignKSeFCertificateToCompany
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description(@"Mutacja usuwająca przypisane tagi z udostępnień.")]
        public Lorvomex.GraphQL.ClientApi.UnassignTagsToAttachmentSharesResponse UnassignTagsToAttachmentShares
        {
            get;
            set;
        }

        /// <summary>
        /// UpdateAttachmentAccessibility (one attachment) and UpdateAttachmentsAccessibility
        /// (several) have separate response classes.
        /// </summary>
        [global::System.ComponentModel.Description("Aktualizacja statusu dostępności załącznika.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.UpdateAttachmentAccessibilityResponse UpdateAttachmentAccessibility
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for the confirmation-type change.
        /// </summary>
        [global::System.ComponentModel.Description(@"Mutacja do zmiany typu potwierdzenia załącznika w EArchive")]
        public Lorvomex.GraphQL.ClientApi.UpdateAttachmentConfirmationTypeResponse UpdateAttachmentConfirmationType
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Aktualizacja statusu dostępności załączników.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.UpdateAttachmentsAccessibilityResponse UpdateAttachmentsAccessibility
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class for updating share details.
        /// </summary>
        [global::System.ComponentModel.Description(@"Modyfikacja detali udostępnień załączników dla faktury")]
        public Lorvomex.GraphQL.ClientApi.UpdateAttachmentShareDetailsResponse UpdateAttachmentShareDetails
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own UpdateContractorResponse.
        /// </summary>
        [global::System.ComponentModel.Description("Aktualizacja danych kontrahenta.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.UpdateContractorResponse UpdateContractor
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own UpdateInvoiceTagsResponse.
        /// </summary>
        [global::System.ComponentModel.Description("Aktualizacja tagów faktur.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.UpdateInvoiceTagsResponse UpdateInvoiceTags
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description(@"Mutacja pozwalająca modyfikować taga dla aktualnej firmy")]
        public Lorvomex.GraphQL.ClientApi.UpdateTagForCurrentCompanyResponse UpdateTagForCurrentCompany
        {
            get;
            set;
        }

        /// <summary>
        /// UploadInvoicesBatchV3 and UploadInvoices have different response classes, so each result
        /// is read separately.
        /// </summary>
        [global::System.ComponentModel.Description("Wczytanie faktur w formacie XML do systemu Lorvomex KSeF.\r\nWynik operacji zwracany jest bezpośrednio w odpowiedzi.\r\nOperacja dostępna tylko dla faktur w formacie zgodnym z API 2.0 i wyższym.\r\nPrzesłany plik XML jest zapisywany w niezmienionej formie.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.UploadInvoicesBatchV3Response UploadInvoicesBatchV3
        {
            get;
            set;
        }

        [global::System.ComponentModel.Description("Wczytanie faktur w formacie XML do systemu Lorvomex KSeF.\r\nWynik zapytania należy sprawdzić poprzez query [`GetWebsocketNotificationModel`]({{Queries.GetWebsocketNotificationModel}}).\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}})")]
        public Lorvomex.GraphQL.ClientApi.UploadInvoicesResponse UploadInvoices
        {
            get;
            set;
        }

        /// <summary>
        /// From here to the end of the class, no property carries a Description attribute, so
        /// reflection finds no description text for these members.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.AcceptDecreeMutationResponse AcceptDecree
        {
            get;
            set;
        }

        /// <summary>
        /// ActivateAutoPostingModule and ResetModuleInitialization use separate response classes.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.ActivateAutoPostingModuleResponse ActivateAutoPostingModule
        {
            get;
            set;
        }

        /// <summary>
        /// The archive, rename and create category properties each have a distinct
        /// ...MutationResponse class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.ArchiveCategoryMutationResponse ArchiveCategory
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.ChangeCategoryNameMutationResponse ChangeCategoryName
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.CreateCategoryMutationResponse CreateCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Creating, removing and updating a company vehicle each use a distinct response class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.CreateCompanyVehicleMutationResponse CreateCompanyVehicle
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.RemoveCompanyVehicleMutationResponse RemoveCompanyVehicle
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.ResetModuleInitializationResponse ResetModuleInitialization
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.SaveAutoPostingSettingsMutationResponse SaveAutoPostingSettings
        {
            get;
            set;
        }

        public Lorvomex.GraphQL.ClientApi.SaveCategoriesAccountsResponse SaveCategoriesAccounts
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own response class, separate from AcceptDecree.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.SaveChangesOnDecreeResponse SaveChangesOnDecree
        {
            get;
            set;
        }

        /// <summary>
        /// The property name says DocumentTypes, while its type says DocumentType, so a text search
        /// for one spelling will not find the other.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.SaveDocumentTypeSettingsMutationResponse SaveDocumentTypesSettings
        {
            get;
            set;
        }

        /// <summary>
        /// This has its own SaveSettlementsResponse.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.SaveSettlementsResponse SaveSettlements
        {
            get;
            set;
        }

        /// <summary>
        /// This is the third vehicle property, with its own response class.
        /// </summary>
        public Lorvomex.GraphQL.ClientApi.UpdateCompanyVehicleMutationResponse UpdateCompanyVehicle
        {
            get;
            set;
        }

    }
}
