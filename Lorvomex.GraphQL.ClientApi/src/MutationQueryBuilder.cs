/*
 * Assembles the root fields of one GraphQL mutation on top of the generic GraphQlQueryBuilder
 * base. A static metadata table gives the base every field name the schema allows, marks which
 * fields need a nested selection, and names the builder type that supplies it. Each WithX method
 * collects its QueryBuilderParameter values into a fresh list of named arguments. Required
 * arguments are always added and optional ones only when non-null. It then packs skip and include
 * into a two-slot directive array and calls WithObjectField with the caller's nested builder, or
 * WithScalarField for plain fields. Each ExceptX method passes the same schema name to
 * ExceptField, and WithParameter forwards variable declarations; this class keeps no instance
 * fields, so any per-builder state lives in the base.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Builds one GraphQL mutation document. Each WithX method adds one root mutation field, and
    /// each ExceptX method removes it by its schema name. Every method returns this builder, so
    /// calls can be chained.
    /// </summary>
    public partial class MutationQueryBuilder : GraphQlQueryBuilder<MutationQueryBuilder> 
    {
        /// <summary>
        /// Overrides the base builder's type name with the schema's root mutation type, so the
        /// string has to match the schema's spelling; every MutationQueryBuilder reports the same
        /// value.
        /// </summary>
        protected override string TypeName => "Mutation";

        /// <summary>
        /// Exposes the static table below to the base builder. The expression body returns the same
        /// array on every call for every instance, so the entries are shared by all
        /// MutationQueryBuilder objects and nothing per-builder is stored here.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        

        /// <summary>
        /// "mutation" is passed as the operation keyword. operationName may be null, which leaves
        /// the operation anonymous.
        /// </summary>
        public MutationQueryBuilder(string operationName = null)
        	: base("mutation", operationName)
        {
            
        }

        /// <summary>
        /// Registers a variable declaration so that arguments passed as that parameter are written
        /// as variable references instead of inline literals.
        /// </summary>
        public MutationQueryBuilder WithParameter<T>(GraphQlQueryParameter<T> parameter)
        {
            // Forwards to the base without changes, keeping the generic T so that the declared
            // variable carries the parameter's value type. The result is whatever the base
            // returns, typed as MutationQueryBuilder so chaining continues.
            return this.WithParameterInternal(parameter);
        }
		        
        /// <summary>
        /// Describes every root mutation field for the base builder. Name must match the schema
        /// spelling exactly. IsComplex marks fields that need a sub-selection from
        /// QueryBuilderType. RequiresParameters marks fields whose WithX method has a required
        /// argument. Keep this table in step with the WithX methods when adding or renaming a
        /// field.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = 
        {
            new GraphQlFieldMetadata { Name = @"CreateCompany", IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateRole", IsComplex = true, QueryBuilderType = typeof(RoleQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteCompany" },
            new GraphQlFieldMetadata { Name = @"DeleteRoleAssignment" },
            new GraphQlFieldMetadata { Name = @"DeleteRole" },
            new GraphQlFieldMetadata { Name = @"UpdateRole", IsComplex = true, QueryBuilderType = typeof(RoleQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AcceptTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AcceptTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"ActivateTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ActivateTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AddCloudServiceAvailability", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CloudServiceAvailabilityCompanyQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AdminRequestTrial", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AdminRequestTrialResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AssignApplicationToTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AssignApplicationToTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CancelBackup", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CancelBackupResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateBanner", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(BannerResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateCompanyApiKey", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateCompanyApiKeyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateMyUser", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateMyUserViewModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateNewOrganization", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateNewOrganizationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateOrganization", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateOrganizationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateTenantApiKey", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateCompanyApiKeyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateUser", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UserQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeactivateTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeactivateTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteApiKey", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteApiKeyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteBackup", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteBackupResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteCloudServiceAvailability", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteCloudServiceAvailabilityResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteDraftBanner", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"DeleteRoleAssignments", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"DeleteTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteUser", IsDeprecated = true, RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"DeleteUserTenantProfiles", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"DetachUser", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"GrantAccessToAllCompanies", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GrantAccessToAllCompaniesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"GrantAccessToCompanies", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GrantAccessToCompaniesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RefreshUserPdpData", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RefreshUserPdpDataResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RejectTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RejectTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RemovePlatformNotifications", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RemovePlatformNotificationsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RequestCloudServiceDelete", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RequestCloudServiceDeleteResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RequestTrial", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RequestTrialResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RestoreBackup", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RestoreBackupResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RestoreTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RestoreTenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RevokeAccessToCompanies", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"SetCompanyRoleAssignment", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetMainCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetMfaMethod", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetMfaMethodResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetPlatformNotifications", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetPlatformNotificationsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetRoleAssignment", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetUserTenantProfiles", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetUserTenantProfilesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"TriggerApplicationTrialUsed", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TriggerApplicationTrialUsedResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"TriggerBackup", IsComplex = true, QueryBuilderType = typeof(TriggerBackupResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UnsetMainCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateApiKey", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ApiKeyViewModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateBanner", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(BannerResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateCheckedUserDataDate", IsComplex = true, QueryBuilderType = typeof(UpdateCheckedUserDataDateResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateMyConsents", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateMyConsentsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateMyUser", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UserQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateProfilePhoto", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"UpdateLorvomexId", RequiresParameters = true },
            new GraphQlFieldMetadata { Name = @"UpdateTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TenantResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateUser", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UserQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"ActivateAttachmentShares", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ActivateAttachmentSharesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AddAttachment", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AddAttachmentResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AddKSeFCertificate", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AddKSeFCertificateResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AddTagForCurrentCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AddTagForCurrentCompanyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AskAdminForPackage", IsComplex = true, QueryBuilderType = typeof(AskAdminForPackageResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AssignKSeFCertificateToCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AssignKSeFCertificateToCompanyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AssignTagsToAttachmentShares", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AssignTagsToAttachmentSharesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AuthorizeInKSeF", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(StandardWebsocketResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AuthorizeInKSeFWithToken", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AuthorizeInKSeFWithTokenResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AuthorizeKSeFCertificateInCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AuthorizeKSeFCertificateInCompanyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AuthorizeTestCompanyInKSeF", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ResultQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CancelWebsocketNotification", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CancelWebsocketNotificationQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeactivateAttachmentShares", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeactivateAttachmentSharesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteAttachmentShares", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteAttachmentSharesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteAttachment", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteAttachmentResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteInvoices", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteInvoicesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"DeleteKSeFCertificate", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(DeleteKSeFCertificateResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"GenerateInitRequestToLogin" },
            new GraphQlFieldMetadata { Name = @"GenerateZippedInvoiceAttachments", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GenerateZippedInvoiceAttachmentsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"KSeFAutoFetchingInvoices", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(KSeFAutoFetchingInvoicesResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"KSeFAutoSendingInvoices", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(KSeFAutoSendingInvoicesResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"KSeFInvoicesDownloadSharedAccess", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(KSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"KSeFInvoiceWhiteListValidation", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(KSeFInvoiceWhiteListValidationResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"MultipleSendToKSeF", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(MultipleSendToKSeFResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"NotifyShareRecipientsAboutChanges", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(NotifyShareRecipientsAboutChangesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"OverwriteInvoiceDownloaded", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(OverwriteKSeFInvoiceDownloadedResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"PublishInvoices", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(PublishInvoicesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RefreshInvoiceStatusByKSeFSession", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RefreshedInvoicesListTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RegisterExternalSystem", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RegisterExternalSystemResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RemoveAuthorizationInKSeF", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(StandardWebsocketResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RemoveAuthorizationWithExternalTokenInKSeF", IsComplex = true, QueryBuilderType = typeof(RemoveAuthorizationExternalResultQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RemoveEArchiveNotifications", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RemoveEArchiveNotificationsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SendInvoiceAttachmentsEmail", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SendInvoiceAttachmentsEmailResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SendInvoicesForPosting", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SendToEArchiveBatchV2", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SendToEArchiveBatchV2ResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SendToEArchiveBatchV3", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SendToEArchiveBatchV2ResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SendToEArchive", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SendToEArchiveResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SendToEArchiveV2", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SendToEArchiveV2ResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetEArchiveNotifications", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetEArchiveNotificationsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetInvoiceDownloaded", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetKSeFInvoiceDownloadedResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetSubscription", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetSubscriptionResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetSubscriptionTenant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetSubscriptionTenantResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetSupplierType", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetSupplierTypeHandlerResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SetWebsocketNotificationAcknowledge", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SetWebsocketNotificationAcknowledgeTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SubscribeGrantPermissionsInKSeF", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeGrantPermissionsInKSeFResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SubscribeGrantPermissionsInKSeFV2", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SubscribeWhiteListCheck", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeWhiteListCheckResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SyncPermissionKSeF", IsComplex = true, QueryBuilderType = typeof(SyncPermissionKSeFResponseTypeQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"TerminateKSeFSession", IsComplex = true, QueryBuilderType = typeof(TerminateKSeFSessionResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"TestCustomWebsocketNotification", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TestCustomWebsocketNotificationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UnassignKSeFCertificateToCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UnassignKSeFCertificateToCompanyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UnassignTagsToAttachmentShares", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UnassignTagsToAttachmentSharesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateAttachmentAccessibility", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateAttachmentAccessibilityResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateAttachmentConfirmationType", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateAttachmentConfirmationTypeResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateAttachmentsAccessibility", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateAttachmentsAccessibilityResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateAttachmentShareDetails", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateAttachmentShareDetailsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateContractor", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateContractorResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateInvoiceTags", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateInvoiceTagsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateTagForCurrentCompany", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateTagForCurrentCompanyResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UploadInvoicesBatchV3", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UploadInvoicesBatchV3ResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UploadInvoices", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UploadInvoicesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"AcceptDecree", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(AcceptDecreeMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"ActivateAutoPostingModule", IsComplex = true, QueryBuilderType = typeof(ActivateAutoPostingModuleResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"ArchiveCategory", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ArchiveCategoryMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"ChangeCategoryName", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(ChangeCategoryNameMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateCategory", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateCategoryMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"CreateCompanyVehicle", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateCompanyVehicleMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"RemoveCompanyVehicle", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RemoveCompanyVehicleMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"ResetModuleInitialization", IsComplex = true, QueryBuilderType = typeof(ResetModuleInitializationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SaveAutoPostingSettings", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SaveAutoPostingSettingsMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SaveCategoriesAccounts", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SaveCategoriesAccountsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SaveChangesOnDecree", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SaveChangesOnDecreeResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SaveDocumentTypesSettings", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SaveDocumentTypeSettingsMutationResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"SaveSettlements", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SaveSettlementsResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = @"UpdateCompanyVehicle", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpdateCompanyVehicleMutationResponseQueryBuilder) }
        };
                        
        /// <summary>
        /// input is optional here. When it is null, no Input argument is written and the field is
        /// sent with no arguments.
        /// </summary>
        public MutationQueryBuilder WithCreateCompany(CompanyQueryBuilder companyQueryBuilder, QueryBuilderParameter<CreateCompanyRequest> input = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// A fresh list is created on every call, so arguments collected here cannot leak into
        	// another field or into a second call of this same method.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        
        	// input defaults to null, so calling WithCreateCompany(builder) alone is valid and
        	// sends the field bare. This is why the CreateCompany metadata entry has no
        	// RequiresParameters flag.
        	if (input != null) 
        	{
                // The argument name is the schema's capitalised Input. The QueryBuilderParameter
                // is stored without any conversion, and turning it into text is left to the base
                // builder.
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        	}
        
        	// The skip and include directives may each be null. The array is always two elements
        	// long, so the base builder receives the nulls as they are.
        	return WithObjectField(@"CreateCompany", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removal goes by schema name only. The string has to match, including case, both the one
        /// WithCreateCompany passes to WithObjectField and the Name in the metadata table.
        /// </summary>
        public MutationQueryBuilder ExceptCreateCompany() {
            return ExceptField(@"CreateCompany");
        }        

        /// <summary>
        /// Has the same shape as WithCreateCompany: an optional Input, and a nested
        /// RoleQueryBuilder that decides which role fields the response contains.
        /// </summary>
        public MutationQueryBuilder WithCreateRole(RoleQueryBuilder roleQueryBuilder, QueryBuilderParameter<CreateRoleRequest> input = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        
        	// When input is null the list stays empty and no Input argument is written at all,
        	// which is not the same as writing Input with a null value.
        	if (input != null) 
        	{
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        	}
        
        	// RoleQueryBuilder also selects the result of UpdateRole, matching the
        	// QueryBuilderType named in both metadata entries.
        	return WithObjectField(@"CreateRole", alias, roleQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Uses the schema spelling CreateRole, the same string as in WithCreateRole and the
        /// metadata table.
        /// </summary>
        public MutationQueryBuilder ExceptCreateRole() {
            return ExceptField(@"CreateRole");
        }        

        /// <summary>
        /// DeleteCompany is a scalar field, so there is no selection-set builder, and
        /// WithScalarField is used instead of WithObjectField.
        /// </summary>
        public MutationQueryBuilder WithDeleteCompany(QueryBuilderParameter<DeleteCompanyRequest> input = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// The list is built just as it is for object fields. Only the final call differs,
        	// because a scalar field has no nested builder to hand over.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        
        	// input is optional, so DeleteCompany can go out with an empty argument list, in line
        	// with its metadata entry lacking RequiresParameters.
        	if (input != null) 
        	{
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        	}
        
        	// Skip comes before include in the array here, as in every other WithX method, so the
        	// two directive slots keep the same positions across the class.
        	return WithScalarField(@"DeleteCompany", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Pairs with WithDeleteCompany through the shared schema name DeleteCompany.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteCompany() {
            return ExceptField(@"DeleteCompany");
        }        

        /// <summary>
        /// Takes an optional Input of type InputRequest and returns a scalar. It differs from
        /// WithDeleteRoleAssignments further down, whose input is required and typed
        /// DeleteRoleAssignmentsInput.
        /// </summary>
        public MutationQueryBuilder WithDeleteRoleAssignment(QueryBuilderParameter<InputRequest> input = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        
        	if (input != null) 
        	{
                // Reached only when the caller supplied input, so an empty call produces
                // DeleteRoleAssignment with no arguments.
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        	}
        
        	// The singular name selects a different root field from DeleteRoleAssignments; adding
        	// or dropping the final s changes which field is requested.
        	return WithScalarField(@"DeleteRoleAssignment", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        public MutationQueryBuilder ExceptDeleteRoleAssignment() {
            return ExceptField(@"DeleteRoleAssignment");
        }        

        /// <summary>
        /// Scalar delete with an optional DeleteRoleRequest, built the same way as
        /// WithDeleteCompany.
        /// </summary>
        public MutationQueryBuilder WithDeleteRole(QueryBuilderParameter<DeleteRoleRequest> input = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        
        	if (input != null) 
        	{
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        	}
        
        	// No selection builder is passed, because the DeleteRole metadata entry is not marked
        	// IsComplex and has no QueryBuilderType.
        	return WithScalarField(@"DeleteRole", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Matches the DeleteRole string used by WithDeleteRole and the metadata table.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteRole() {
            return ExceptField(@"DeleteRole");
        }        

        /// <summary>
        /// UpdateRole mirrors CreateRole, with an optional Input and a RoleQueryBuilder for the
        /// returned role, but its input type is UpdateRoleRequest.
        /// </summary>
        public MutationQueryBuilder WithUpdateRole(RoleQueryBuilder roleQueryBuilder, QueryBuilderParameter<UpdateRoleRequest> input = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        
        	// A null input leaves UpdateRole without any arguments, just as with CreateRole.
        	if (input != null) 
        	{
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        	}
        
        	// This is an object field, so roleQueryBuilder is passed through as the sub-selection
        	// for the returned role.
        	return WithObjectField(@"UpdateRole", alias, roleQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateRole by the same schema name the With method uses.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateRole() {
            return ExceptField(@"UpdateRole");
        }        

        /// <summary>
        /// tenantId is required, so it is added even when the caller passes null. Only parameters
        /// with a null default are checked before being added.
        /// </summary>
        public MutationQueryBuilder WithAcceptTenant(AcceptTenantResponseQueryBuilder acceptTenantResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Each call gets its own list even though it only ever holds one entry, because
        	// WithObjectField takes arguments as a list.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// AcceptTenant, ActivateTenant, DeactivateTenant, DeleteTenant and RestoreTenant each
           	// take this single TenantId argument and nothing else.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        
        	// The caller's nested builder is handed over as given, so which response fields appear
        	// depends on what was selected on it before this call.
        	return WithObjectField(@"AcceptTenant", alias, acceptTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AcceptTenant by the same schema name used above.
        /// </summary>
        public MutationQueryBuilder ExceptAcceptTenant() {
            return ExceptField(@"AcceptTenant");
        }        

        /// <summary>
        /// Built exactly like WithAcceptTenant. Only the field name and the response builder type
        /// differ.
        /// </summary>
        public MutationQueryBuilder WithActivateTenant(ActivateTenantResponseQueryBuilder activateTenantResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The Guid? type lets the caller wrap a null TenantId. Because the argument is
           	// required, it is still added rather than skipped.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        
        	return WithObjectField(@"ActivateTenant", alias, activateTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Uses the ActivateTenant schema name, matching the metadata entry.
        /// </summary>
        public MutationQueryBuilder ExceptActivateTenant() {
            return ExceptField(@"ActivateTenant");
        }        

        /// <summary>
        /// input has no default here, unlike the optional Input of the role and company methods
        /// near the top, and the metadata entry carries RequiresParameters to match.
        /// </summary>
        public MutationQueryBuilder WithAddCloudServiceAvailability(CloudServiceAvailabilityCompanyQueryBuilder cloudServiceAvailabilityCompanyQueryBuilder, QueryBuilderParameter<AddCloudServiceAvailabilityInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Added unconditionally, so a null wrapper is stored as null rather than dropped from
           	// the list.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The nested builder's type is the one the metadata entry names as QueryBuilderType
        	// for AddCloudServiceAvailability.
        	return WithObjectField(@"AddCloudServiceAvailability", alias, cloudServiceAvailabilityCompanyQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AddCloudServiceAvailability by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAddCloudServiceAvailability() {
            return ExceptField(@"AddCloudServiceAvailability");
        }        

        /// <summary>
        /// Takes one required Input of type AdminRequestTrialInputType. WithRequestTrial further
        /// down uses a different type, named Input, for its own field.
        /// </summary>
        public MutationQueryBuilder WithAdminRequestTrial(AdminRequestTrialResponseQueryBuilder adminRequestTrialResponseQueryBuilder, QueryBuilderParameter<AdminRequestTrialInputType> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The object result is selected through AdminRequestTrialResponseQueryBuilder, the
        	// type in the metadata entry.
        	return WithObjectField(@"AdminRequestTrial", alias, adminRequestTrialResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AdminRequestTrial by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAdminRequestTrial() {
            return ExceptField(@"AdminRequestTrial");
        }        

        /// <summary>
        /// Takes a single required AssignApplicationToTenantInput, and the result is selected
        /// through the matching response builder.
        /// </summary>
        public MutationQueryBuilder WithAssignApplicationToTenant(AssignApplicationToTenantResponseQueryBuilder assignApplicationToTenantResponseQueryBuilder, QueryBuilderParameter<AssignApplicationToTenantInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The field name and the builder type here match the AssignApplicationToTenant
        	// metadata entry.
        	return WithObjectField(@"AssignApplicationToTenant", alias, assignApplicationToTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AssignApplicationToTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAssignApplicationToTenant() {
            return ExceptField(@"AssignApplicationToTenant");
        }        

        /// <summary>
        /// CancelBackup is the only field in this class whose argument is named TaskId. Like the
        /// tenant identifiers, it is a nullable Guid.
        /// </summary>
        public MutationQueryBuilder WithCancelBackup(CancelBackupResponseQueryBuilder cancelBackupResponseQueryBuilder, QueryBuilderParameter<Guid?> taskId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Written under the schema name TaskId, not the Id that RestoreBackup uses, so the two
           	// strings cannot be swapped.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TaskId", ArgumentValue = taskId });
        
        	return WithObjectField(@"CancelBackup", alias, cancelBackupResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CancelBackup by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCancelBackup() {
            return ExceptField(@"CancelBackup");
        }        

        /// <summary>
        /// BannerResponseQueryBuilder is shared with UpdateBanner, so one builder type describes
        /// the result of both fields.
        /// </summary>
        public MutationQueryBuilder WithCreateBanner(BannerResponseQueryBuilder bannerResponseQueryBuilder, QueryBuilderParameter<CreateBannerInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with one required Input, passed to the base together with the banner
        	// selection.
        	return WithObjectField(@"CreateBanner", alias, bannerResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateBanner by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateBanner() {
            return ExceptField(@"CreateBanner");
        }        

        /// <summary>
        /// The response builder type accepted here is also reused by WithCreateTenantApiKey for a
        /// different field.
        /// </summary>
        public MutationQueryBuilder WithCreateCompanyApiKey(CreateCompanyApiKeyResponseQueryBuilder createCompanyApiKeyResponseQueryBuilder, QueryBuilderParameter<CreateCompanyApiKeyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// CreateCompanyApiKey is written as the field name, matching the metadata entry.
        	return WithObjectField(@"CreateCompanyApiKey", alias, createCompanyApiKeyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateCompanyApiKey by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateCompanyApiKey() {
            return ExceptField(@"CreateCompanyApiKey");
        }        

        /// <summary>
        /// The result is selected through CreateMyUserViewModelQueryBuilder, not the
        /// UserQueryBuilder used by CreateUser and UpdateMyUser.
        /// </summary>
        public MutationQueryBuilder WithCreateMyUser(CreateMyUserViewModelQueryBuilder createMyUserViewModelQueryBuilder, QueryBuilderParameter<CreateMyUserInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// One required CreateMyUserInput, passed as the Input argument.
        	return WithObjectField(@"CreateMyUser", alias, createMyUserViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateMyUser by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateMyUser() {
            return ExceptField(@"CreateMyUser");
        }        

        /// <summary>
        /// Takes one CreateNewOrganizationInput object, unlike WithCreateOrganization below, which
        /// spreads its values over many separate arguments.
        /// </summary>
        public MutationQueryBuilder WithCreateNewOrganization(CreateNewOrganizationResponseQueryBuilder createNewOrganizationResponseQueryBuilder, QueryBuilderParameter<CreateNewOrganizationInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The CreateNewOrganization field name and builder type match its metadata entry.
        	return WithObjectField(@"CreateNewOrganization", alias, createNewOrganizationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateNewOrganization by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateNewOrganization() {
            return ExceptField(@"CreateNewOrganization");
        }        

        /// <summary>
        /// Identifier, IdentifierType and Name are always written. Each of the remaining arguments
        /// is written only when its parameter is non-null, so leaving one out means the server
        /// applies its own default rather than receiving an explicit null.
        /// </summary>
        public MutationQueryBuilder WithCreateOrganization(CreateOrganizationResponseQueryBuilder createOrganizationResponseQueryBuilder, QueryBuilderParameter<string> identifier, QueryBuilderParameter<IdentifierType> identifierType, QueryBuilderParameter<string> name, QueryBuilderParameter<string> subscriptionNumber = null, QueryBuilderParameter<string> userFirstName = null, QueryBuilderParameter<string> userLastName = null, QueryBuilderParameter<string> userPhoneNumber = null, QueryBuilderParameter<bool?> cloudConsent = null, QueryBuilderParameter<bool?> personalDataConsent = null, QueryBuilderParameter<bool?> privacyPolicyConsent = null, QueryBuilderParameter<bool?> companyRepresentationConsent = null, QueryBuilderParameter<bool?> marketingEndDeviceConsent = null, QueryBuilderParameter<bool?> marketingEmailConsent = null, QueryBuilderParameter<bool?> personalDataForPartnersConsent = null, QueryBuilderParameter<AddressInput> address = null, QueryBuilderParameter<bool?> accountOffice = null, QueryBuilderParameter<IEnumerable<KeyValuePairOfStringAndStringInput>> statisticsData = null, QueryBuilderParameter<bool?> marketingPhoneConsent = null, QueryBuilderParameter<bool?> newsletterConsent = null, QueryBuilderParameter<string> partnerId = null, QueryBuilderParameter<string> representativeId = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Worked example: pass identifier, identifierType, name and cloudConsent only, and the
        	// list ends up with four entries in this order: Identifier, IdentifierType, Name,
        	// CloudConsent. The other seventeen optional checks all fail and add nothing.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Arguments are written in the order they are added to the list. Keep that order
           	// stable so the generated text stays the same between runs.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
        	
           	// IdentifierType wraps a non-nullable enum, so the wrapper is the only part that could
           	// be null. It is added either way.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IdentifierType", ArgumentValue = identifierType });
        	
           	// Name is the last required argument. Every argument after it depends on a null check.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Name", ArgumentValue = name });
        	
           	// SubscriptionNumber is the first optional argument, so it lands fourth in the list
           	// whenever it is present.
           	if (subscriptionNumber != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SubscriptionNumber", ArgumentValue = subscriptionNumber });
           	}
        	
           	// UserFirstName follows SubscriptionNumber. When SubscriptionNumber was left out, it
           	// moves up to fourth place.
           	if (userFirstName != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserFirstName", ArgumentValue = userFirstName });
           	}
        	
           	// The user name and phone arguments are checked one by one, so any subset of them can
           	// be sent.
           	if (userLastName != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserLastName", ArgumentValue = userLastName });
           	}
        	
           	// UserPhoneNumber is a plain string argument. An empty string is still a non-null
           	// wrapper and is written.
           	if (userPhoneNumber != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserPhoneNumber", ArgumentValue = userPhoneNumber });
           	}
        	
           	// The check is on the wrapper, not the bool? inside it. A wrapper holding false is
           	// non-null and is written, so only a null wrapper leaves the consent flag out.
           	if (cloudConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CloudConsent", ArgumentValue = cloudConsent });
           	}
        	
           	// Each consent flag has its own check, so sending one flag does not force the others
           	// to appear.
           	if (personalDataConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PersonalDataConsent", ArgumentValue = personalDataConsent });
           	}
        	
           	// PrivacyPolicyConsent follows PersonalDataConsent when both are present. When only
           	// one of them is present, it simply takes the next free position.
           	if (privacyPolicyConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PrivacyPolicyConsent", ArgumentValue = privacyPolicyConsent });
           	}
        	
           	// CompanyRepresentationConsent is handled like the other consent flags: written only
           	// when its wrapper is non-null.
           	if (companyRepresentationConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyRepresentationConsent", ArgumentValue = companyRepresentationConsent });
           	}
        	
           	// MarketingEndDeviceConsent and MarketingEmailConsent are independent of each other,
           	// each with its own null check.
           	if (marketingEndDeviceConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"MarketingEndDeviceConsent", ArgumentValue = marketingEndDeviceConsent });
           	}
        	
           	if (marketingEmailConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"MarketingEmailConsent", ArgumentValue = marketingEmailConsent });
           	}
        	
           	// PersonalDataForPartnersConsent is the last consent flag before Address. The two
           	// remaining marketing flags come later.
           	if (personalDataForPartnersConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PersonalDataForPartnersConsent", ArgumentValue = personalDataForPartnersConsent });
           	}
        	
           	// Address takes a whole AddressInput object. Like the other optional values, it is
           	// appended only when present.
           	if (address != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Address", ArgumentValue = address });
           	}
        	
           	// AccountOffice is a bool? between Address and StatisticsData, and is checked the same
           	// way as the consent flags.
           	if (accountOffice != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"AccountOffice", ArgumentValue = accountOffice });
           	}
        	
           	// StatisticsData is a list of key/value inputs. An empty list still sits inside a
           	// non-null wrapper, so it is written.
           	if (statisticsData != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"StatisticsData", ArgumentValue = statisticsData });
           	}
        	
           	// MarketingPhoneConsent and NewsletterConsent come after StatisticsData, apart from
           	// the other consent flags. Keep them here when editing the order.
           	if (marketingPhoneConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"MarketingPhoneConsent", ArgumentValue = marketingPhoneConsent });
           	}
        	
           	if (newsletterConsent != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"NewsletterConsent", ArgumentValue = newsletterConsent });
           	}
        	
           	// PartnerId and RepresentativeId are the last two optional strings and always close
           	// the argument list when present.
           	if (partnerId != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PartnerId", ArgumentValue = partnerId });
           	}
        	
           	if (representativeId != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"RepresentativeId", ArgumentValue = representativeId });
           	}
        
        	// The list is passed on unchanged, so the base sees the arguments in exactly the order
        	// of the blocks above.
        	return WithObjectField(@"CreateOrganization", alias, createOrganizationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateOrganization by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateOrganization() {
            return ExceptField(@"CreateOrganization");
        }        

        /// <summary>
        /// The API-key response type is shared with CreateCompanyApiKey, so the same builder type
        /// selects the result.
        /// </summary>
        public MutationQueryBuilder WithCreateTenantApiKey(CreateCompanyApiKeyResponseQueryBuilder createCompanyApiKeyResponseQueryBuilder, QueryBuilderParameter<CreateTenantApiKeyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// One required CreateTenantApiKeyInput, collected in a fresh list.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Added even when the wrapper is null, because the argument has no default.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The builder parameter keeps its CreateCompanyApiKey-based name, but the field
        	// written is CreateTenantApiKey.
        	return WithObjectField(@"CreateTenantApiKey", alias, createCompanyApiKeyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateTenantApiKey. This is a separate field from CreateCompanyApiKey even
        /// though both share a response builder.
        /// </summary>
        public MutationQueryBuilder ExceptCreateTenantApiKey() {
            return ExceptField(@"CreateTenantApiKey");
        }        

        /// <summary>
        /// TenantResponseQueryBuilder also selects the result of UpdateTenant.
        /// </summary>
        public MutationQueryBuilder WithCreateTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, QueryBuilderParameter<CreateTenantInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// One required CreateTenantInput, always added.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	return WithObjectField(@"CreateTenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateTenant() {
            return ExceptField(@"CreateTenant");
        }        

        /// <summary>
        /// UserQueryBuilder is shared by CreateUser, UpdateMyUser and UpdateUser, so a single
        /// selection shape serves all three.
        /// </summary>
        public MutationQueryBuilder WithCreateUser(UserQueryBuilder userQueryBuilder, QueryBuilderParameter<CreateUserInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with one required CreateUserInput as Input.
        	return WithObjectField(@"CreateUser", alias, userQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateUser by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateUser() {
            return ExceptField(@"CreateUser");
        }        

        /// <summary>
        /// Same single-TenantId form as the other tenant state methods. It differs only in the
        /// field name and the response builder.
        /// </summary>
        public MutationQueryBuilder WithDeactivateTenant(DeactivateTenantResponseQueryBuilder deactivateTenantResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Always added, even when the wrapped Guid? is null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        
        	return WithObjectField(@"DeactivateTenant", alias, deactivateTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeactivateTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeactivateTenant() {
            return ExceptField(@"DeactivateTenant");
        }        

        /// <summary>
        /// The input type here is DeleteApiKeyRequest, with a Request suffix rather than Input,
        /// matching the other generated type names.
        /// </summary>
        public MutationQueryBuilder WithDeleteApiKey(DeleteApiKeyResponseQueryBuilder deleteApiKeyResponseQueryBuilder, QueryBuilderParameter<DeleteApiKeyRequest> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The result is selected through DeleteApiKeyResponseQueryBuilder.
        	return WithObjectField(@"DeleteApiKey", alias, deleteApiKeyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteApiKey by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteApiKey() {
            return ExceptField(@"DeleteApiKey");
        }        

        /// <summary>
        /// DeleteBackup takes a whole DeleteBackupInput, while CancelBackup and RestoreBackup take
        /// a bare Guid.
        /// </summary>
        public MutationQueryBuilder WithDeleteBackup(DeleteBackupResponseQueryBuilder deleteBackupResponseQueryBuilder, QueryBuilderParameter<DeleteBackupInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with the single required Input argument.
        	return WithObjectField(@"DeleteBackup", alias, deleteBackupResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteBackup by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteBackup() {
            return ExceptField(@"DeleteBackup");
        }        

        /// <summary>
        /// Counterpart of WithAddCloudServiceAvailability. It takes a
        /// DeleteCloudServiceAvailabilityRequest and returns its own response type.
        /// </summary>
        public MutationQueryBuilder WithDeleteCloudServiceAvailability(DeleteCloudServiceAvailabilityResponseQueryBuilder deleteCloudServiceAvailabilityResponseQueryBuilder, QueryBuilderParameter<DeleteCloudServiceAvailabilityRequest> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The field name and nested builder match the DeleteCloudServiceAvailability metadata
        	// entry.
        	return WithObjectField(@"DeleteCloudServiceAvailability", alias, deleteCloudServiceAvailabilityResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteCloudServiceAvailability by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteCloudServiceAvailability() {
            return ExceptField(@"DeleteCloudServiceAvailability");
        }        

        /// <summary>
        /// A scalar field with a required argument, so it pairs WithScalarField with an
        /// unconditional BannerId rather than an optional Input.
        /// </summary>
        public MutationQueryBuilder WithDeleteDraftBanner(QueryBuilderParameter<Guid?> bannerId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// BannerId is a nullable Guid, added without a check.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"BannerId", ArgumentValue = bannerId });
        
        	// No selection builder is passed, because the DeleteDraftBanner metadata entry is not
        	// complex.
        	return WithScalarField(@"DeleteDraftBanner", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteDraftBanner by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteDraftBanner() {
            return ExceptField(@"DeleteDraftBanner");
        }        

        /// <summary>
        /// Plural counterpart of DeleteRoleAssignment. Here Input is required and typed
        /// DeleteRoleAssignmentsInput.
        /// </summary>
        public MutationQueryBuilder WithDeleteRoleAssignments(QueryBuilderParameter<DeleteRoleAssignmentsInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Always added, unlike the optional Input of the singular method.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Scalar field, so only alias, directives and arguments reach the base.
        	return WithScalarField(@"DeleteRoleAssignments", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Uses the plural schema name DeleteRoleAssignments.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteRoleAssignments() {
            return ExceptField(@"DeleteRoleAssignments");
        }        

        /// <summary>
        /// Another single-TenantId field, with DeleteTenantResponseQueryBuilder for the result.
        /// </summary>
        public MutationQueryBuilder WithDeleteTenant(DeleteTenantResponseQueryBuilder deleteTenantResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// TenantId is added whether or not the wrapped value is null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        
        	return WithObjectField(@"DeleteTenant", alias, deleteTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteTenant() {
            return ExceptField(@"DeleteTenant");
        }        

        /// <summary>
        /// This method is kept only for compatibility, and calling it raises a compiler warning.
        /// DetachUser below takes its own DetachUserInput type, so switching to it means building a
        /// different input.
        /// </summary>
        [System.Obsolete("This mutation is deprecated. Please use the new DetachUser mutation instead.")]
        public MutationQueryBuilder WithDeleteUser(QueryBuilderParameter<DeleteUserInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// The DeleteUser metadata entry carries IsDeprecated, in step with the Obsolete
        	// attribute on this method.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// DeleteUser is a scalar field, so no selection builder is involved.
        	return WithScalarField(@"DeleteUser", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// ExceptDeleteUser has no Obsolete attribute, so removing the deprecated field compiles
        /// without a warning.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteUser() {
            return ExceptField(@"DeleteUser");
        }        

        /// <summary>
        /// Scalar field with a required DeleteUserTenantProfilesInput. SetUserTenantProfiles
        /// further down is an object field that takes a UserTenantProfilesInput.
        /// </summary>
        public MutationQueryBuilder WithDeleteUserTenantProfiles(QueryBuilderParameter<DeleteUserTenantProfilesInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The result is a plain value, so WithScalarField is used.
        	return WithScalarField(@"DeleteUserTenantProfiles", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteUserTenantProfiles by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteUserTenantProfiles() {
            return ExceptField(@"DeleteUserTenantProfiles");
        }        

        /// <summary>
        /// Scalar field with one required DetachUserInput. The Obsolete message on WithDeleteUser
        /// points callers here.
        /// </summary>
        public MutationQueryBuilder WithDetachUser(QueryBuilderParameter<DetachUserInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// DetachUser has no IsComplex flag in the table, hence WithScalarField.
        	return WithScalarField(@"DetachUser", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DetachUser by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDetachUser() {
            return ExceptField(@"DetachUser");
        }        

        /// <summary>
        /// The input type is AccessToAllCompaniesInput, without the Grant prefix the field name
        /// has.
        /// </summary>
        public MutationQueryBuilder WithGrantAccessToAllCompanies(GrantAccessToAllCompaniesResponseQueryBuilder grantAccessToAllCompaniesResponseQueryBuilder, QueryBuilderParameter<AccessToAllCompaniesInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field, selected through GrantAccessToAllCompaniesResponseQueryBuilder.
        	return WithObjectField(@"GrantAccessToAllCompanies", alias, grantAccessToAllCompaniesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes GrantAccessToAllCompanies by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptGrantAccessToAllCompanies() {
            return ExceptField(@"GrantAccessToAllCompanies");
        }        

        /// <summary>
        /// GrantAccessToCompanies returns an object, while its counterpart RevokeAccessToCompanies
        /// is a scalar field.
        /// </summary>
        public MutationQueryBuilder WithGrantAccessToCompanies(GrantAccessToCompaniesResponseQueryBuilder grantAccessToCompaniesResponseQueryBuilder, QueryBuilderParameter<GrantAccessToCompaniesInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The builder type matches the metadata entry for GrantAccessToCompanies.
        	return WithObjectField(@"GrantAccessToCompanies", alias, grantAccessToCompaniesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes GrantAccessToCompanies by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptGrantAccessToCompanies() {
            return ExceptField(@"GrantAccessToCompanies");
        }        

        /// <summary>
        /// Two required arguments, TenantId then Email. Both are always added in that order.
        /// </summary>
        public MutationQueryBuilder WithRefreshUserPdpData(RefreshUserPdpDataResponseQueryBuilder refreshUserPdpDataResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, QueryBuilderParameter<string> email, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// TenantId comes first. A null Guid? is still written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        	
           	// Email is a plain string wrapper with no default, so the caller has to pass
           	// something, even if it is null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Email", ArgumentValue = email });
        
        	return WithObjectField(@"RefreshUserPdpData", alias, refreshUserPdpDataResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RefreshUserPdpData by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRefreshUserPdpData() {
            return ExceptField(@"RefreshUserPdpData");
        }        

        /// <summary>
        /// Two required arguments, TenantId and Remarks. Unlike the other tenant state methods,
        /// this one carries a text value as well.
        /// </summary>
        public MutationQueryBuilder WithRejectTenant(RejectTenantResponseQueryBuilder rejectTenantResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, QueryBuilderParameter<string> remarks, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        	
           	// Remarks has no default, so it is always written, even when the wrapper is null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Remarks", ArgumentValue = remarks });
        
        	return WithObjectField(@"RejectTenant", alias, rejectTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RejectTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRejectTenant() {
            return ExceptField(@"RejectTenant");
        }        

        /// <summary>
        /// Takes a PlatformNotificationType, the same argument name and type used by
        /// WithSetPlatformNotifications.
        /// </summary>
        public MutationQueryBuilder WithRemovePlatformNotifications(RemovePlatformNotificationsResponseQueryBuilder removePlatformNotificationsResponseQueryBuilder, QueryBuilderParameter<PlatformNotificationType> platformNotificationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The enum value is added as the wrapper holds it; conversion to text is left to the
           	// base.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PlatformNotificationType", ArgumentValue = platformNotificationType });
        
        	return WithObjectField(@"RemovePlatformNotifications", alias, removePlatformNotificationsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RemovePlatformNotifications by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRemovePlatformNotifications() {
            return ExceptField(@"RemovePlatformNotifications");
        }        

        /// <summary>
        /// One required RequestCloudServiceDeleteInputType as Input.
        /// </summary>
        public MutationQueryBuilder WithRequestCloudServiceDelete(RequestCloudServiceDeleteResponseQueryBuilder requestCloudServiceDeleteResponseQueryBuilder, QueryBuilderParameter<RequestCloudServiceDeleteInputType> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field selected through RequestCloudServiceDeleteResponseQueryBuilder.
        	return WithObjectField(@"RequestCloudServiceDelete", alias, requestCloudServiceDeleteResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RequestCloudServiceDelete by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRequestCloudServiceDelete() {
            return ExceptField(@"RequestCloudServiceDelete");
        }        

        /// <summary>
        /// The input type is literally named Input here, the same word as the argument name, so the
        /// two should not be confused when editing.
        /// </summary>
        public MutationQueryBuilder WithRequestTrial(RequestTrialResponseQueryBuilder requestTrialResponseQueryBuilder, QueryBuilderParameter<Input> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Added without a null check because the parameter has no default.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	return WithObjectField(@"RequestTrial", alias, requestTrialResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RequestTrial by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRequestTrial() {
            return ExceptField(@"RequestTrial");
        }        

        /// <summary>
        /// RestoreBackup names its argument Id, not TaskId or BackupId.
        /// </summary>
        public MutationQueryBuilder WithRestoreBackup(RestoreBackupResponseQueryBuilder restoreBackupResponseQueryBuilder, QueryBuilderParameter<Guid?> id, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The Id argument is a nullable Guid and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
        
        	return WithObjectField(@"RestoreBackup", alias, restoreBackupResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RestoreBackup by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRestoreBackup() {
            return ExceptField(@"RestoreBackup");
        }        

        /// <summary>
        /// Single TenantId argument, like the other tenant state fields.
        /// </summary>
        public MutationQueryBuilder WithRestoreTenant(RestoreTenantResponseQueryBuilder restoreTenantResponseQueryBuilder, QueryBuilderParameter<Guid?> tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Added unconditionally, with any null passed through.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        
        	return WithObjectField(@"RestoreTenant", alias, restoreTenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RestoreTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRestoreTenant() {
            return ExceptField(@"RestoreTenant");
        }        

        /// <summary>
        /// Scalar counterpart of GrantAccessToCompanies, with one required
        /// RevokeAccessToCompaniesInput.
        /// </summary>
        public MutationQueryBuilder WithRevokeAccessToCompanies(QueryBuilderParameter<RevokeAccessToCompaniesInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// No nested builder, because RevokeAccessToCompanies is not complex in the table.
        	return WithScalarField(@"RevokeAccessToCompanies", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RevokeAccessToCompanies by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRevokeAccessToCompanies() {
            return ExceptField(@"RevokeAccessToCompanies");
        }        

        /// <summary>
        /// RoleAssignmentQueryBuilder is shared with SetRoleAssignment, but this field takes a
        /// single SetCompanyRoleAssignmentInput instead of four separate arguments.
        /// </summary>
        public MutationQueryBuilder WithSetCompanyRoleAssignment(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, QueryBuilderParameter<SetCompanyRoleAssignmentInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with the caller's role-assignment selection.
        	return WithObjectField(@"SetCompanyRoleAssignment", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetCompanyRoleAssignment by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetCompanyRoleAssignment() {
            return ExceptField(@"SetCompanyRoleAssignment");
        }        

        /// <summary>
        /// SetMainCompany and UnsetMainCompany both select a company through CompanyQueryBuilder,
        /// but each has its own input type.
        /// </summary>
        public MutationQueryBuilder WithSetMainCompany(CompanyQueryBuilder companyQueryBuilder, QueryBuilderParameter<SetMainCompanyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The Input argument is the only one written.
        	return WithObjectField(@"SetMainCompany", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetMainCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetMainCompany() {
            return ExceptField(@"SetMainCompany");
        }        

        /// <summary>
        /// One required SetMfaMethodInput, with the result selected through
        /// SetMfaMethodResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithSetMfaMethod(SetMfaMethodResponseQueryBuilder setMfaMethodResponseQueryBuilder, QueryBuilderParameter<SetMfaMethodInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Field name and builder type match the metadata entry.
        	return WithObjectField(@"SetMfaMethod", alias, setMfaMethodResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetMfaMethod by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetMfaMethod() {
            return ExceptField(@"SetMfaMethod");
        }        

        /// <summary>
        /// Uses the same PlatformNotificationType argument as WithRemovePlatformNotifications, but
        /// a different response builder.
        /// </summary>
        public MutationQueryBuilder WithSetPlatformNotifications(SetPlatformNotificationsResponseQueryBuilder setPlatformNotificationsResponseQueryBuilder, QueryBuilderParameter<PlatformNotificationType> platformNotificationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Always added; a null wrapper is passed through as null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PlatformNotificationType", ArgumentValue = platformNotificationType });
        
        	return WithObjectField(@"SetPlatformNotifications", alias, setPlatformNotificationsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetPlatformNotifications by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetPlatformNotifications() {
            return ExceptField(@"SetPlatformNotifications");
        }        

        /// <summary>
        /// All four arguments are required and always added. CompanyIds is a list of nullable
        /// Guids, matching the schema's list element type.
        /// </summary>
        public MutationQueryBuilder WithSetRoleAssignment(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, QueryBuilderParameter<Guid?> tenantId, QueryBuilderParameter<IEnumerable<Guid?>> companyIds, QueryBuilderParameter<Guid?> userId, QueryBuilderParameter<Guid?> roleId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Worked example: with all four wrappers supplied, the list holds four entries in this
        	// order: TenantId, CompanyIds, UserId, RoleId. No argument is ever left out.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        	
           	// CompanyIds can hold several ids in one argument. An empty list is still written,
           	// because the wrapper itself is not null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyIds", ArgumentValue = companyIds });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserId", ArgumentValue = userId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"RoleId", ArgumentValue = roleId });
        
        	// The result is selected through RoleAssignmentQueryBuilder, also used by
        	// SetCompanyRoleAssignment.
        	return WithObjectField(@"SetRoleAssignment", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetRoleAssignment by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetRoleAssignment() {
            return ExceptField(@"SetRoleAssignment");
        }        

        /// <summary>
        /// The input type is UserTenantProfilesInput, without the Set prefix the field name has.
        /// </summary>
        public MutationQueryBuilder WithSetUserTenantProfiles(SetUserTenantProfilesResponseQueryBuilder setUserTenantProfilesResponseQueryBuilder, QueryBuilderParameter<UserTenantProfilesInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field selected through SetUserTenantProfilesResponseQueryBuilder.
        	return WithObjectField(@"SetUserTenantProfiles", alias, setUserTenantProfilesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetUserTenantProfiles by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetUserTenantProfiles() {
            return ExceptField(@"SetUserTenantProfiles");
        }        

        /// <summary>
        /// One required TriggerApplicationTrialUsedInput as Input.
        /// </summary>
        public MutationQueryBuilder WithTriggerApplicationTrialUsed(TriggerApplicationTrialUsedResponseQueryBuilder triggerApplicationTrialUsedResponseQueryBuilder, QueryBuilderParameter<TriggerApplicationTrialUsedInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The field name and builder type match the metadata entry.
        	return WithObjectField(@"TriggerApplicationTrialUsed", alias, triggerApplicationTrialUsedResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes TriggerApplicationTrialUsed by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptTriggerApplicationTrialUsed() {
            return ExceptField(@"TriggerApplicationTrialUsed");
        }        

        /// <summary>
        /// TriggerBackup takes no arguments, so the overload without an argument list is used.
        /// </summary>
        public MutationQueryBuilder WithTriggerBackup(TriggerBackupResponseQueryBuilder triggerBackupResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// No list is built at all. Only alias, the nested builder and the directive array
        	// reach the base.
        	return WithObjectField(@"TriggerBackup", alias, triggerBackupResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes TriggerBackup by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptTriggerBackup() {
            return ExceptField(@"TriggerBackup");
        }        

        /// <summary>
        /// Counterpart of WithSetMainCompany, with its own UnsetMainCompanyInput and the shared
        /// CompanyQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithUnsetMainCompany(CompanyQueryBuilder companyQueryBuilder, QueryBuilderParameter<UnsetMainCompanyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// UnsetMainCompany is written as the field name; CompanyQueryBuilder supplies the
        	// selection.
        	return WithObjectField(@"UnsetMainCompany", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UnsetMainCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUnsetMainCompany() {
            return ExceptField(@"UnsetMainCompany");
        }        

        /// <summary>
        /// The result is selected through ApiKeyViewModelQueryBuilder, not one of the API-key
        /// response builders used by the create and delete fields.
        /// </summary>
        public MutationQueryBuilder WithUpdateApiKey(ApiKeyViewModelQueryBuilder apiKeyViewModelQueryBuilder, QueryBuilderParameter<UpdateApiKeyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// One required UpdateApiKeyInput is the only argument.
        	return WithObjectField(@"UpdateApiKey", alias, apiKeyViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateApiKey by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateApiKey() {
            return ExceptField(@"UpdateApiKey");
        }        

        /// <summary>
        /// Shares BannerResponseQueryBuilder with WithCreateBanner, but takes an UpdateBannerInput.
        /// </summary>
        public MutationQueryBuilder WithUpdateBanner(BannerResponseQueryBuilder bannerResponseQueryBuilder, QueryBuilderParameter<UpdateBannerInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with the Input argument always present.
        	return WithObjectField(@"UpdateBanner", alias, bannerResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateBanner by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateBanner() {
            return ExceptField(@"UpdateBanner");
        }        

        /// <summary>
        /// Takes no arguments, so the argumentless WithObjectField overload is called directly,
        /// without a list.
        /// </summary>
        public MutationQueryBuilder WithUpdateCheckedUserDataDate(UpdateCheckedUserDataDateResponseQueryBuilder updateCheckedUserDataDateResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	return WithObjectField(@"UpdateCheckedUserDataDate", alias, updateCheckedUserDataDateResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes UpdateCheckedUserDataDate by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateCheckedUserDataDate() {
            return ExceptField(@"UpdateCheckedUserDataDate");
        }        

        /// <summary>
        /// Required UpdateCompanyInput; the result is selected through the shared
        /// CompanyQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithUpdateCompany(CompanyQueryBuilder companyQueryBuilder, QueryBuilderParameter<UpdateCompanyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The field name and builder type match the UpdateCompany metadata entry.
        	return WithObjectField(@"UpdateCompany", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateCompany() {
            return ExceptField(@"UpdateCompany");
        }        

        /// <summary>
        /// One required UpdateMyConsentsInput, selected through
        /// UpdateMyConsentsResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithUpdateMyConsents(UpdateMyConsentsResponseQueryBuilder updateMyConsentsResponseQueryBuilder, QueryBuilderParameter<UpdateMyConsentsInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with the single Input argument.
        	return WithObjectField(@"UpdateMyConsents", alias, updateMyConsentsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateMyConsents by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateMyConsents() {
            return ExceptField(@"UpdateMyConsents");
        }        

        /// <summary>
        /// Uses the shared UserQueryBuilder, with an UpdateMyUserInput distinct from UpdateUser's
        /// input type.
        /// </summary>
        public MutationQueryBuilder WithUpdateMyUser(UserQueryBuilder userQueryBuilder, QueryBuilderParameter<UpdateMyUserInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The UpdateMyUser field name here differs from UpdateUser, though the selection
        	// builder is the same.
        	return WithObjectField(@"UpdateMyUser", alias, userQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateMyUser by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateMyUser() {
            return ExceptField(@"UpdateMyUser");
        }        

        /// <summary>
        /// Scalar field with one required UpdateProfilePhotoInput.
        /// </summary>
        public MutationQueryBuilder WithUpdateProfilePhoto(QueryBuilderParameter<UpdateProfilePhotoInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// No selection builder, because the metadata entry has no IsComplex flag.
        	return WithScalarField(@"UpdateProfilePhoto", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateProfilePhoto by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateProfilePhoto() {
            return ExceptField(@"UpdateProfilePhoto");
        }        

        /// <summary>
        /// Scalar field with one required UpdateLorvomexIdInput.
        /// </summary>
        public MutationQueryBuilder WithUpdateLorvomexId(QueryBuilderParameter<UpdateLorvomexIdInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Passed to WithScalarField, matching the non-complex metadata entry.
        	return WithScalarField(@"UpdateLorvomexId", alias, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateLorvomexId by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateLorvomexId() {
            return ExceptField(@"UpdateLorvomexId");
        }        

        /// <summary>
        /// The input type is RequestInput, a generic-looking name that differs from the
        /// CreateTenantInput used by CreateTenant.
        /// </summary>
        public MutationQueryBuilder WithUpdateTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, QueryBuilderParameter<RequestInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Selected through TenantResponseQueryBuilder, shared with CreateTenant.
        	return WithObjectField(@"UpdateTenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateTenant() {
            return ExceptField(@"UpdateTenant");
        }        

        /// <summary>
        /// One required UpdateUserInput, with the shared UserQueryBuilder for the result.
        /// </summary>
        public MutationQueryBuilder WithUpdateUser(UserQueryBuilder userQueryBuilder, QueryBuilderParameter<UpdateUserInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// The field name is UpdateUser, distinct from UpdateMyUser.
        	return WithObjectField(@"UpdateUser", alias, userQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateUser by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateUser() {
            return ExceptField(@"UpdateUser");
        }        

        /// <summary>
        /// ShareIds is a list of nullable Guids; DeactivateAttachmentShares takes the same
        /// argument.
        /// </summary>
        public MutationQueryBuilder WithActivateAttachmentShares(ActivateAttachmentSharesResponseQueryBuilder activateAttachmentSharesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> shareIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The whole list goes in as one argument, and an empty list is still written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareIds", ArgumentValue = shareIds });
        
        	return WithObjectField(@"ActivateAttachmentShares", alias, activateAttachmentSharesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes ActivateAttachmentShares by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptActivateAttachmentShares() {
            return ExceptField(@"ActivateAttachmentShares");
        }        

        /// <summary>
        /// One required AddAttachmentInput, selected through AddAttachmentResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithAddAttachment(AddAttachmentResponseQueryBuilder addAttachmentResponseQueryBuilder, QueryBuilderParameter<AddAttachmentInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field with the Input argument.
        	return WithObjectField(@"AddAttachment", alias, addAttachmentResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AddAttachment by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAddAttachment() {
            return ExceptField(@"AddAttachment");
        }        

        /// <summary>
        /// CertificatePassword is optional and goes between CertificateKey and CertificateType.
        /// Adding it at the end would change the order of the generated argument text.
        /// </summary>
        public MutationQueryBuilder WithAddKSeFCertificate(AddKSeFCertificateResponseQueryBuilder addKSeFCertificateResponseQueryBuilder, QueryBuilderParameter<string> certificate, QueryBuilderParameter<string> certificateKey, QueryBuilderParameter<CertificateType> certificateType, QueryBuilderParameter<string> certificatePassword = null, QueryBuilderParameter<string> description = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Worked example: with certificatePassword set and description left out, the list
        	// holds Certificate, CertificateKey, CertificatePassword, CertificateType. With both
        	// optional values set, Description becomes a fifth entry.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Certificate and CertificateKey are plain string wrappers, both required and written
           	// unconditionally.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Certificate", ArgumentValue = certificate });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CertificateKey", ArgumentValue = certificateKey });
        	
           	// When certificatePassword is null, CertificateType moves up to third place in the
           	// list.
           	if (certificatePassword != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CertificatePassword", ArgumentValue = certificatePassword });
           	}
        	
           	// CertificateType wraps a non-nullable enum and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CertificateType", ArgumentValue = certificateType });
        	
           	// Description is the last optional argument and closes the list when present.
           	if (description != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Description", ArgumentValue = description });
           	}
        
        	return WithObjectField(@"AddKSeFCertificate", alias, addKSeFCertificateResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AddKSeFCertificate by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAddKSeFCertificate() {
            return ExceptField(@"AddKSeFCertificate");
        }        

        /// <summary>
        /// One required AddTagForCurrentCompanyInput; UpdateTagForCurrentCompany further down has
        /// its own input type.
        /// </summary>
        public MutationQueryBuilder WithAddTagForCurrentCompany(AddTagForCurrentCompanyResponseQueryBuilder addTagForCurrentCompanyResponseQueryBuilder, QueryBuilderParameter<AddTagForCurrentCompanyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	// Object field selected through AddTagForCurrentCompanyResponseQueryBuilder.
        	return WithObjectField(@"AddTagForCurrentCompany", alias, addTagForCurrentCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AddTagForCurrentCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAddTagForCurrentCompany() {
            return ExceptField(@"AddTagForCurrentCompany");
        }        

        /// <summary>
        /// Takes no arguments, so no list is built, and the directive array is the only extra value
        /// passed.
        /// </summary>
        public MutationQueryBuilder WithAskAdminForPackage(AskAdminForPackageResponseQueryBuilder askAdminForPackageResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	return WithObjectField(@"AskAdminForPackage", alias, askAdminForPackageResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes AskAdminForPackage by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAskAdminForPackage() {
            return ExceptField(@"AskAdminForPackage");
        }        

        /// <summary>
        /// Same argument pair, CertificateId and CompanyIds, as
        /// WithUnassignKSeFCertificateToCompany, but with a different response builder.
        /// </summary>
        public MutationQueryBuilder WithAssignKSeFCertificateToCompany(AssignKSeFCertificateToCompanyResponseQueryBuilder assignKSeFCertificateToCompanyResponseQueryBuilder, QueryBuilderParameter<Guid?> certificateId, QueryBuilderParameter<IEnumerable<Guid?>> companyIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// CertificateId comes first and CompanyIds second, in both this method and the
           	// unassign method.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CertificateId", ArgumentValue = certificateId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyIds", ArgumentValue = companyIds });
        
        	return WithObjectField(@"AssignKSeFCertificateToCompany", alias, assignKSeFCertificateToCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AssignKSeFCertificateToCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAssignKSeFCertificateToCompany() {
            return ExceptField(@"AssignKSeFCertificateToCompany");
        }        

        /// <summary>
        /// Input here is a list of AssignTagToAttachmentShareInput objects rather than a single
        /// input object.
        /// </summary>
        public MutationQueryBuilder WithAssignTagsToAttachmentShares(AssignTagsToAttachmentSharesResponseQueryBuilder assignTagsToAttachmentSharesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<AssignTagToAttachmentShareInput>> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The whole list goes in as the single Input argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	return WithObjectField(@"AssignTagsToAttachmentShares", alias, assignTagsToAttachmentSharesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AssignTagsToAttachmentShares by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAssignTagsToAttachmentShares() {
            return ExceptField(@"AssignTagsToAttachmentShares");
        }        

        /// <summary>
        /// AuthorizeInKSeF and RemoveAuthorizationInKSeF take the same InitSessionRequestSigned
        /// string and share StandardWebsocketResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithAuthorizeInKSeF(StandardWebsocketResponseQueryBuilder standardWebsocketResponseQueryBuilder, QueryBuilderParameter<string> initSessionRequestSigned, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The signed request string is added as given; this method does not read or check it.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InitSessionRequestSigned", ArgumentValue = initSessionRequestSigned });
        
        	return WithObjectField(@"AuthorizeInKSeF", alias, standardWebsocketResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AuthorizeInKSeF by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAuthorizeInKSeF() {
            return ExceptField(@"AuthorizeInKSeF");
        }        

        /// <summary>
        /// Single required Token string, selected through
        /// AuthorizeInKSeFWithTokenResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithAuthorizeInKSeFWithToken(AuthorizeInKSeFWithTokenResponseQueryBuilder authorizeInKSeFWithTokenResponseQueryBuilder, QueryBuilderParameter<string> token, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The token is stored in the argument list unchanged.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Token", ArgumentValue = token });
        
        	return WithObjectField(@"AuthorizeInKSeFWithToken", alias, authorizeInKSeFWithTokenResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AuthorizeInKSeFWithToken by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAuthorizeInKSeFWithToken() {
            return ExceptField(@"AuthorizeInKSeFWithToken");
        }        

        /// <summary>
        /// Takes only CompanyIds, with no certificate id, unlike the assign and unassign
        /// certificate methods.
        /// </summary>
        public MutationQueryBuilder WithAuthorizeKSeFCertificateInCompany(AuthorizeKSeFCertificateInCompanyResponseQueryBuilder authorizeKSeFCertificateInCompanyResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> companyIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The list of nullable Guids is one argument; an empty list is still written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyIds", ArgumentValue = companyIds });
        
        	return WithObjectField(@"AuthorizeKSeFCertificateInCompany", alias, authorizeKSeFCertificateInCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AuthorizeKSeFCertificateInCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAuthorizeKSeFCertificateInCompany() {
            return ExceptField(@"AuthorizeKSeFCertificateInCompany");
        }        

        /// <summary>
        /// The argument type is CompanyNip, and the result is selected through the generically
        /// named ResultQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithAuthorizeTestCompanyInKSeF(ResultQueryBuilder resultQueryBuilder, QueryBuilderParameter<CompanyNip> companyNip, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// CompanyNip is both the argument name and its type name.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyNip", ArgumentValue = companyNip });
        
        	return WithObjectField(@"AuthorizeTestCompanyInKSeF", alias, resultQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AuthorizeTestCompanyInKSeF by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAuthorizeTestCompanyInKSeF() {
            return ExceptField(@"AuthorizeTestCompanyInKSeF");
        }        

        /// <summary>
        /// Single nullable Guid argument; the result is selected through
        /// CancelWebsocketNotificationQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithCancelWebsocketNotification(CancelWebsocketNotificationQueryBuilder cancelWebsocketNotificationQueryBuilder, QueryBuilderParameter<Guid?> notificationId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The argument name starts with a lowercase letter, unlike most arguments in this
           	// class. It must stay exactly as the schema spells it, or the server will reject it as
           	// unknown.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"notificationId", ArgumentValue = notificationId });
        
        	// Object field with the lowercase argument collected above.
        	return WithObjectField(@"CancelWebsocketNotification", alias, cancelWebsocketNotificationQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CancelWebsocketNotification by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCancelWebsocketNotification() {
            return ExceptField(@"CancelWebsocketNotification");
        }        

        /// <summary>
        /// Same ShareIds argument as WithActivateAttachmentShares, with its own response builder.
        /// </summary>
        public MutationQueryBuilder WithDeactivateAttachmentShares(DeactivateAttachmentSharesResponseQueryBuilder deactivateAttachmentSharesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> shareIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Written unconditionally, so an empty or null list still produces a ShareIds
           	// argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareIds", ArgumentValue = shareIds });
        
        	return WithObjectField(@"DeactivateAttachmentShares", alias, deactivateAttachmentSharesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeactivateAttachmentShares by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeactivateAttachmentShares() {
            return ExceptField(@"DeactivateAttachmentShares");
        }        

        /// <summary>
        /// withFiles is a non-nullable bool parameter, so the caller has to state it explicitly. It
        /// cannot be left unset the way a nullable argument can.
        /// </summary>
        public MutationQueryBuilder WithDeleteAttachmentShares(DeleteAttachmentSharesResponseQueryBuilder deleteAttachmentSharesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> shareIds, QueryBuilderParameter<bool> withFiles, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// ShareIds first, then WithFiles; both are always added, giving exactly two entries.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareIds", ArgumentValue = shareIds });
        	
           	// The schema name is WithFiles, matching the parameter apart from the first letter.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WithFiles", ArgumentValue = withFiles });
        
        	return WithObjectField(@"DeleteAttachmentShares", alias, deleteAttachmentSharesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteAttachmentShares by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteAttachmentShares() {
            return ExceptField(@"DeleteAttachmentShares");
        }        

        /// <summary>
        /// Ids and InvoiceId are both required, the same pair GenerateZippedInvoiceAttachments
        /// starts with.
        /// </summary>
        public MutationQueryBuilder WithDeleteAttachment(DeleteAttachmentResponseQueryBuilder deleteAttachmentResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> ids, QueryBuilderParameter<Guid?> invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Ids is a list of nullable Guids and is written even when empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Ids", ArgumentValue = ids });
        	
           	// InvoiceId follows Ids and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        
        	return WithObjectField(@"DeleteAttachment", alias, deleteAttachmentResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteAttachment by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteAttachment() {
            return ExceptField(@"DeleteAttachment");
        }        

        public MutationQueryBuilder WithDeleteInvoices(DeleteInvoicesResponseQueryBuilder deleteInvoicesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> invoiceIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// A single list argument, collected in a fresh list.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The lowercase "invoiceIds" here is deliberate. MultipleSendToKSeF and
           	// PublishInvoices use "InvoiceIds", so the spelling cannot be copied between these
           	// methods.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"invoiceIds", ArgumentValue = invoiceIds });
        
        	// Object field selected through DeleteInvoicesResponseQueryBuilder.
        	return WithObjectField(@"DeleteInvoices", alias, deleteInvoicesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteInvoices by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteInvoices() {
            return ExceptField(@"DeleteInvoices");
        }        

        /// <summary>
        /// One required CertificateId, selected through DeleteKSeFCertificateResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithDeleteKSeFCertificate(DeleteKSeFCertificateResponseQueryBuilder deleteKSeFCertificateResponseQueryBuilder, QueryBuilderParameter<Guid?> certificateId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The certificate id is a nullable Guid and is added without a check.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CertificateId", ArgumentValue = certificateId });
        
        	return WithObjectField(@"DeleteKSeFCertificate", alias, deleteKSeFCertificateResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes DeleteKSeFCertificate by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptDeleteKSeFCertificate() {
            return ExceptField(@"DeleteKSeFCertificate");
        }        

        /// <summary>
        /// A scalar field with no arguments and no selection set.
        /// </summary>
        public MutationQueryBuilder WithGenerateInitRequestToLogin(string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// The argumentless WithScalarField overload is used, so only alias and directives are
        	// passed.
        	return WithScalarField(@"GenerateInitRequestToLogin", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes GenerateInitRequestToLogin by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptGenerateInitRequestToLogin() {
            return ExceptField(@"GenerateInitRequestToLogin");
        }        

        /// <summary>
        /// Four required arguments: Ids, InvoiceId, then two non-nullable bools that choose what
        /// goes into the result.
        /// </summary>
        public MutationQueryBuilder WithGenerateZippedInvoiceAttachments(GenerateZippedInvoiceAttachmentsResponseQueryBuilder generateZippedInvoiceAttachmentsResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> ids, QueryBuilderParameter<Guid?> invoiceId, QueryBuilderParameter<bool> includeXml, QueryBuilderParameter<bool> includePdf, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Ids opens the list, just as in WithDeleteAttachment.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Ids", ArgumentValue = ids });
        	
           	// InvoiceId is second and always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        	
           	// The schema names end in upper-case XML and PDF, while the C# parameters use Xml and
           	// Pdf. Match the strings, not the parameter names.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IncludeXML", ArgumentValue = includeXml });
        	
           	// IncludePDF closes the list, giving exactly four entries on every call.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IncludePDF", ArgumentValue = includePdf });
        
        	// Object field selected through GenerateZippedInvoiceAttachmentsResponseQueryBuilder.
        	return WithObjectField(@"GenerateZippedInvoiceAttachments", alias, generateZippedInvoiceAttachmentsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes GenerateZippedInvoiceAttachments by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptGenerateZippedInvoiceAttachments() {
            return ExceptField(@"GenerateZippedInvoiceAttachments");
        }        

        /// <summary>
        /// Of this method's arguments, ThirdSubjectEnabled, DownloadLimitDate and Day are written
        /// only when supplied. Minutes is a non-nullable int, so it is always written.
        /// </summary>
        public MutationQueryBuilder WithKSeFAutoFetchingInvoices(KSeFAutoFetchingInvoicesResponseTypeQueryBuilder kSeFAutoFetchingInvoicesResponseTypeQueryBuilder, QueryBuilderParameter<CompanyKsefServicesStatusEnum> status, QueryBuilderParameter<bool> internalEnabled, QueryBuilderParameter<bool> externalEnabled, QueryBuilderParameter<KSeFAutomaticOperationType> type, QueryBuilderParameter<int> minutes, QueryBuilderParameter<bool?> thirdSubjectEnabled = null, QueryBuilderParameter<DateTime?> downloadLimitDate = null, QueryBuilderParameter<int?> day = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Worked example: with no optional values, the list holds Status, InternalEnabled,
        	// ExternalEnabled, Type, Minutes. Adding thirdSubjectEnabled puts ThirdSubjectEnabled
        	// fourth and pushes Type and Minutes back one place each.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Status wraps CompanyKsefServicesStatusEnum, the same enum the other KSeF service
           	// toggles take.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Status", ArgumentValue = status });
        	
           	// InternalEnabled and ExternalEnabled are non-nullable bools and are always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InternalEnabled", ArgumentValue = internalEnabled });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ExternalEnabled", ArgumentValue = externalEnabled });
        	
           	// ThirdSubjectEnabled sits between ExternalEnabled and Type when present.
           	if (thirdSubjectEnabled != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ThirdSubjectEnabled", ArgumentValue = thirdSubjectEnabled });
           	}
        	
           	// Type is capitalised for this field, unlike the lowercase "type" of
           	// KSeFAutoSendingInvoices.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Type", ArgumentValue = type });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Minutes", ArgumentValue = minutes });
        	
           	// DownloadLimitDate has no FormatMask, unlike SetSubscription's dates, so the base
           	// builder's default DateTime formatting applies.
           	if (downloadLimitDate != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DownloadLimitDate", ArgumentValue = downloadLimitDate });
           	}
        	
           	// Day is an int? and comes last when present.
           	if (day != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Day", ArgumentValue = day });
           	}
        
        	// Object field selected through KSeFAutoFetchingInvoicesResponseTypeQueryBuilder.
        	return WithObjectField(@"KSeFAutoFetchingInvoices", alias, kSeFAutoFetchingInvoicesResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes KSeFAutoFetchingInvoices by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptKSeFAutoFetchingInvoices() {
            return ExceptField(@"KSeFAutoFetchingInvoices");
        }        

        /// <summary>
        /// Three required arguments and no optional ones, so the list always holds exactly three
        /// entries.
        /// </summary>
        public MutationQueryBuilder WithKSeFAutoSendingInvoices(KSeFAutoSendingInvoicesResponseTypeQueryBuilder kSeFAutoSendingInvoicesResponseTypeQueryBuilder, QueryBuilderParameter<CompanyKsefServicesStatusEnum> status, QueryBuilderParameter<KSeFAutomaticOperationType> type, QueryBuilderParameter<int> minutes, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Status keeps its capital S even though the next two names are lowercase.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Status", ArgumentValue = status });
        	
           	// "type" and "minutes" are lowercase for this field, while KSeFAutoFetchingInvoices
           	// uses "Type" and "Minutes". Each must follow its own schema field.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"type", ArgumentValue = type });
        	
           	// minutes is a non-nullable int and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"minutes", ArgumentValue = minutes });
        
        	return WithObjectField(@"KSeFAutoSendingInvoices", alias, kSeFAutoSendingInvoicesResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes KSeFAutoSendingInvoices by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptKSeFAutoSendingInvoices() {
            return ExceptField(@"KSeFAutoSendingInvoices");
        }        

        /// <summary>
        /// Takes only the Status enum; KSeFInvoiceWhiteListValidation below has the same form.
        /// </summary>
        public MutationQueryBuilder WithKSeFInvoicesDownloadSharedAccess(KSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder kSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder, QueryBuilderParameter<CompanyKsefServicesStatusEnum> status, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Always added; a null wrapper is passed through.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Status", ArgumentValue = status });
        
        	return WithObjectField(@"KSeFInvoicesDownloadSharedAccess", alias, kSeFInvoicesDownloadSharedAccessResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes KSeFInvoicesDownloadSharedAccess by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptKSeFInvoicesDownloadSharedAccess() {
            return ExceptField(@"KSeFInvoicesDownloadSharedAccess");
        }        

        /// <summary>
        /// Takes only Status, like KSeFInvoicesDownloadSharedAccess, with its own response builder.
        /// </summary>
        public MutationQueryBuilder WithKSeFInvoiceWhiteListValidation(KSeFInvoiceWhiteListValidationResponseTypeQueryBuilder kSeFInvoiceWhiteListValidationResponseTypeQueryBuilder, QueryBuilderParameter<CompanyKsefServicesStatusEnum> status, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The single Status argument is written unconditionally.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Status", ArgumentValue = status });
        
        	return WithObjectField(@"KSeFInvoiceWhiteListValidation", alias, kSeFInvoiceWhiteListValidationResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes KSeFInvoiceWhiteListValidation by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptKSeFInvoiceWhiteListValidation() {
            return ExceptField(@"KSeFInvoiceWhiteListValidation");
        }        

        /// <summary>
        /// Single InvoiceIds list; the capitalised name is shared with PublishInvoices,
        /// SendInvoicesForPosting and SubscribeWhiteListCheck.
        /// </summary>
        public MutationQueryBuilder WithMultipleSendToKSeF(MultipleSendToKSeFResponseTypeQueryBuilder multipleSendToKSeFResponseTypeQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> invoiceIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The whole id list goes in as one argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
        
        	return WithObjectField(@"MultipleSendToKSeF", alias, multipleSendToKSeFResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes MultipleSendToKSeF by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptMultipleSendToKSeF() {
            return ExceptField(@"MultipleSendToKSeF");
        }        

        /// <summary>
        /// One required ShareId, singular, unlike the ShareIds lists of the activate and deactivate
        /// methods.
        /// </summary>
        public MutationQueryBuilder WithNotifyShareRecipientsAboutChanges(NotifyShareRecipientsAboutChangesResponseQueryBuilder notifyShareRecipientsAboutChangesResponseQueryBuilder, QueryBuilderParameter<Guid?> shareId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// ShareId is a nullable Guid and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareId", ArgumentValue = shareId });
        
        	return WithObjectField(@"NotifyShareRecipientsAboutChanges", alias, notifyShareRecipientsAboutChangesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes NotifyShareRecipientsAboutChanges by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptNotifyShareRecipientsAboutChanges() {
            return ExceptField(@"NotifyShareRecipientsAboutChanges");
        }        

        /// <summary>
        /// downloaded is a long. Values beyond the int range must still serialize as a GraphQL
        /// integer literal that the server accepts.
        /// </summary>
        public MutationQueryBuilder WithOverwriteInvoiceDownloaded(OverwriteKSeFInvoiceDownloadedResponseTypeQueryBuilder overwriteKSeFInvoiceDownloadedResponseTypeQueryBuilder, QueryBuilderParameter<Guid?> invoiceId, QueryBuilderParameter<long> downloaded, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// InvoiceId comes first and Downloaded second, the same pair SetInvoiceDownloaded
           	// starts with.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        	
           	// Downloaded is a non-nullable long and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Downloaded", ArgumentValue = downloaded });
        
        	return WithObjectField(@"OverwriteInvoiceDownloaded", alias, overwriteKSeFInvoiceDownloadedResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes OverwriteInvoiceDownloaded by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptOverwriteInvoiceDownloaded() {
            return ExceptField(@"OverwriteInvoiceDownloaded");
        }        

        /// <summary>
        /// Takes a single InvoiceIds list under the capitalised schema name.
        /// </summary>
        public MutationQueryBuilder WithPublishInvoices(PublishInvoicesResponseQueryBuilder publishInvoicesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> invoiceIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// An empty list still sits inside a non-null wrapper and is written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
        
        	return WithObjectField(@"PublishInvoices", alias, publishInvoicesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes PublishInvoices by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptPublishInvoices() {
            return ExceptField(@"PublishInvoices");
        }        

        /// <summary>
        /// One required SessionReferenceNumber string; the result is selected through
        /// RefreshedInvoicesListTypeQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithRefreshInvoiceStatusByKSeFSession(RefreshedInvoicesListTypeQueryBuilder refreshedInvoicesListTypeQueryBuilder, QueryBuilderParameter<string> sessionReferenceNumber, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The session reference is added unchanged.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SessionReferenceNumber", ArgumentValue = sessionReferenceNumber });
        
        	return WithObjectField(@"RefreshInvoiceStatusByKSeFSession", alias, refreshedInvoicesListTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RefreshInvoiceStatusByKSeFSession by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRefreshInvoiceStatusByKSeFSession() {
            return ExceptField(@"RefreshInvoiceStatusByKSeFSession");
        }        

        /// <summary>
        /// SystemBitValue is sent as an int exactly as given. No check is made here that it is a
        /// single bit.
        /// </summary>
        public MutationQueryBuilder WithRegisterExternalSystem(RegisterExternalSystemResponseQueryBuilder registerExternalSystemResponseQueryBuilder, QueryBuilderParameter<string> systemName, QueryBuilderParameter<int> systemBitValue, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// SystemName comes first; both arguments are always written, giving two entries.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SystemName", ArgumentValue = systemName });
        	
           	// The int is added as the wrapper holds it.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SystemBitValue", ArgumentValue = systemBitValue });
        
        	return WithObjectField(@"RegisterExternalSystem", alias, registerExternalSystemResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RegisterExternalSystem by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRegisterExternalSystem() {
            return ExceptField(@"RegisterExternalSystem");
        }        

        /// <summary>
        /// Shares its argument and response builder with WithAuthorizeInKSeF; only the field name
        /// written differs.
        /// </summary>
        public MutationQueryBuilder WithRemoveAuthorizationInKSeF(StandardWebsocketResponseQueryBuilder standardWebsocketResponseQueryBuilder, QueryBuilderParameter<string> initSessionRequestSigned, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// InitSessionRequestSigned has the same spelling as in AuthorizeInKSeF.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InitSessionRequestSigned", ArgumentValue = initSessionRequestSigned });
        
        	return WithObjectField(@"RemoveAuthorizationInKSeF", alias, standardWebsocketResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RemoveAuthorizationInKSeF by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRemoveAuthorizationInKSeF() {
            return ExceptField(@"RemoveAuthorizationInKSeF");
        }        

        /// <summary>
        /// This field takes no arguments. The signature is presumably not needed here, unlike in
        /// RemoveAuthorizationInKSeF.
        /// </summary>
        public MutationQueryBuilder WithRemoveAuthorizationWithExternalTokenInKSeF(RemoveAuthorizationExternalResultQueryBuilder removeAuthorizationExternalResultQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Only alias, the nested builder and the directive array are passed; the metadata
        	// entry has no RequiresParameters flag.
        	return WithObjectField(@"RemoveAuthorizationWithExternalTokenInKSeF", alias, removeAuthorizationExternalResultQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes RemoveAuthorizationWithExternalTokenInKSeF by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRemoveAuthorizationWithExternalTokenInKSeF() {
            return ExceptField(@"RemoveAuthorizationWithExternalTokenInKSeF");
        }        

        /// <summary>
        /// Takes an EArchiveNotificationType, the same argument WithSetEArchiveNotifications takes.
        /// </summary>
        public MutationQueryBuilder WithRemoveEArchiveNotifications(RemoveEArchiveNotificationsResponseQueryBuilder removeEArchiveNotificationsResponseQueryBuilder, QueryBuilderParameter<EArchiveNotificationType> eArchiveNotificationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Always added; the enum value is not checked here.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"EArchiveNotificationType", ArgumentValue = eArchiveNotificationType });
        
        	return WithObjectField(@"RemoveEArchiveNotifications", alias, removeEArchiveNotificationsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RemoveEArchiveNotifications by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRemoveEArchiveNotifications() {
            return ExceptField(@"RemoveEArchiveNotifications");
        }        

        /// <summary>
        /// The first seven arguments are always written, so EmailAddresses is sent even when the
        /// list is empty. The last four are written only when non-null.
        /// </summary>
        public MutationQueryBuilder WithSendInvoiceAttachmentsEmail(SendInvoiceAttachmentsEmailResponseQueryBuilder sendInvoiceAttachmentsEmailResponseQueryBuilder, QueryBuilderParameter<Guid?> invoiceId, QueryBuilderParameter<IEnumerable<string>> emailAddresses, QueryBuilderParameter<string> message, QueryBuilderParameter<string> shareName, QueryBuilderParameter<bool> includeXml, QueryBuilderParameter<bool> includePdf, QueryBuilderParameter<bool> isProtected, QueryBuilderParameter<DateTime?> expirationDate = null, QueryBuilderParameter<AttachmentConfirmationType?> confirmationType = null, QueryBuilderParameter<bool?> includeOffline = null, QueryBuilderParameter<bool?> includeTransactionConfirmation = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Worked example: with no optional values the list has seven entries, InvoiceId
           	// through IsProtected. With all four optional values it has eleven, and
           	// IncludeTransactionConfirmation is last.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        	
           	// EmailAddresses is a list of strings; this method does not check the addresses.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"EmailAddresses", ArgumentValue = emailAddresses });
        	
           	// Message and ShareName are required string wrappers and are written even when null.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Message", ArgumentValue = message });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareName", ArgumentValue = shareName });
        	
           	// IncludeXML and IncludePDF use the same upper-case spelling as in
           	// GenerateZippedInvoiceAttachments.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IncludeXML", ArgumentValue = includeXml });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IncludePDF", ArgumentValue = includePdf });
        	
           	// IsProtected is capitalised here, unlike the lowercase name in
           	// UpdateAttachmentShareDetails.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsProtected", ArgumentValue = isProtected });
        	
           	// ExpirationDate is the first optional argument and has no FormatMask, so the base's
           	// default DateTime formatting is used.
           	if (expirationDate != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ExpirationDate", ArgumentValue = expirationDate });
           	}
        	
           	// ConfirmationType is a nullable enum here, while UpdateAttachmentConfirmationType
           	// takes the non-nullable form.
           	if (confirmationType != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ConfirmationType", ArgumentValue = confirmationType });
           	}
        	
           	// IncludeOffline and IncludeTransactionConfirmation are bool? flags, each with its own
           	// check.
           	if (includeOffline != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IncludeOffline", ArgumentValue = includeOffline });
           	}
        	
           	if (includeTransactionConfirmation != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IncludeTransactionConfirmation", ArgumentValue = includeTransactionConfirmation });
           	}
        
        	// Object field selected through SendInvoiceAttachmentsEmailResponseQueryBuilder.
        	return WithObjectField(@"SendInvoiceAttachmentsEmail", alias, sendInvoiceAttachmentsEmailResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SendInvoiceAttachmentsEmail by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSendInvoiceAttachmentsEmail() {
            return ExceptField(@"SendInvoiceAttachmentsEmail");
        }        

        /// <summary>
        /// The result is selected through the generically named ResponseQueryBuilder, with a single
        /// InvoiceIds list as the argument.
        /// </summary>
        public MutationQueryBuilder WithSendInvoicesForPosting(ResponseQueryBuilder responseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> invoiceIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// InvoiceIds is capitalised, as in MultipleSendToKSeF and PublishInvoices.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
        
        	return WithObjectField(@"SendInvoicesForPosting", alias, responseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SendInvoicesForPosting by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSendInvoicesForPosting() {
            return ExceptField(@"SendInvoicesForPosting");
        }        

        /// <summary>
        /// Faktury and WyslijDoKsef are schema names and are kept verbatim. The V3 method below
        /// uses the same names, with a FakturaV3Input list.
        /// </summary>
        public MutationQueryBuilder WithSendToEArchiveBatchV2(SendToEArchiveBatchV2ResponseTypeQueryBuilder sendToEArchiveBatchV2ResponseTypeQueryBuilder, QueryBuilderParameter<IEnumerable<FakturaV2Input>> faktury, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Faktury takes a list of FakturaV2Input objects as one argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Faktury", ArgumentValue = faktury });
        	
           	// WyslijDoKsef is a non-nullable bool and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
        
        	return WithObjectField(@"SendToEArchiveBatchV2", alias, sendToEArchiveBatchV2ResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SendToEArchiveBatchV2 by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSendToEArchiveBatchV2() {
            return ExceptField(@"SendToEArchiveBatchV2");
        }        

        /// <summary>
        /// V3 reuses the V2 response type, so SendToEArchiveBatchV2ResponseTypeQueryBuilder selects
        /// its result.
        /// </summary>
        public MutationQueryBuilder WithSendToEArchiveBatchV3(SendToEArchiveBatchV2ResponseTypeQueryBuilder sendToEArchiveBatchV2ResponseTypeQueryBuilder, QueryBuilderParameter<IEnumerable<FakturaV3Input>> faktury, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Here Faktury takes a list of FakturaV3Input, the only difference in arguments from
           	// V2.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Faktury", ArgumentValue = faktury });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
        
        	return WithObjectField(@"SendToEArchiveBatchV3", alias, sendToEArchiveBatchV2ResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SendToEArchiveBatchV3 by its schema name, separate from the V2 field.
        /// </summary>
        public MutationQueryBuilder ExceptSendToEArchiveBatchV3() {
            return ExceptField(@"SendToEArchiveBatchV3");
        }        

        /// <summary>
        /// Kept only for compatibility. The metadata entry is flagged IsDeprecated to match.
        /// </summary>
        [System.Obsolete("Dotyczy nieobowiązującej wersji schemy FA(1). Należy używać mutacji SendToEArchiveBatchV2")]
        public MutationQueryBuilder WithSendToEArchive(SendToEArchiveResponseTypeQueryBuilder sendToEArchiveResponseTypeQueryBuilder, QueryBuilderParameter<FakturaInput> faktura, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Faktura, singular, takes one FakturaInput rather than a list.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Faktura", ArgumentValue = faktura });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
        
        	return WithObjectField(@"SendToEArchive", alias, sendToEArchiveResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// ExceptSendToEArchive has no Obsolete attribute, so removing the deprecated field
        /// compiles without a warning.
        /// </summary>
        public MutationQueryBuilder ExceptSendToEArchive() {
            return ExceptField(@"SendToEArchive");
        }        

        /// <summary>
        /// Marked Obsolete, and its metadata entry is IsDeprecated. It takes a single
        /// FakturaV2Input as Faktura, while SendToEArchiveBatchV2 takes a list of the same type as
        /// Faktury.
        /// </summary>
        [System.Obsolete("Zastąpione przez mutację SendToEArchiveBatchV2. W wersji FA(3) dostępne będzie jedynie SendToEArchiveBatchV3.")]
        public MutationQueryBuilder WithSendToEArchiveV2(SendToEArchiveV2ResponseTypeQueryBuilder sendToEArchiveV2ResponseTypeQueryBuilder, QueryBuilderParameter<FakturaV2Input> faktura, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Faktura and WyslijDoKsef are both required, giving two entries.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Faktura", ArgumentValue = faktura });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
        
        	return WithObjectField(@"SendToEArchiveV2", alias, sendToEArchiveV2ResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SendToEArchiveV2 without triggering the Obsolete warning.
        /// </summary>
        public MutationQueryBuilder ExceptSendToEArchiveV2() {
            return ExceptField(@"SendToEArchiveV2");
        }        

        /// <summary>
        /// Shares the EArchiveNotificationType argument with WithRemoveEArchiveNotifications.
        /// </summary>
        public MutationQueryBuilder WithSetEArchiveNotifications(SetEArchiveNotificationsResponseQueryBuilder setEArchiveNotificationsResponseQueryBuilder, QueryBuilderParameter<EArchiveNotificationType> eArchiveNotificationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Added unconditionally, as the parameter has no default.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"EArchiveNotificationType", ArgumentValue = eArchiveNotificationType });
        
        	return WithObjectField(@"SetEArchiveNotifications", alias, setEArchiveNotificationsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetEArchiveNotifications by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetEArchiveNotifications() {
            return ExceptField(@"SetEArchiveNotifications");
        }        

        /// <summary>
        /// Overwrite is optional. When it is null, the argument is left out and the server decides
        /// how an existing value is handled.
        /// </summary>
        public MutationQueryBuilder WithSetInvoiceDownloaded(SetKSeFInvoiceDownloadedResponseTypeQueryBuilder setKSeFInvoiceDownloadedResponseTypeQueryBuilder, QueryBuilderParameter<Guid?> invoiceId, QueryBuilderParameter<long> downloaded, QueryBuilderParameter<bool?> overwrite = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// InvoiceId and Downloaded are always written, in this order.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        	
           	// Downloaded is a non-nullable long, as in OverwriteInvoiceDownloaded.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Downloaded", ArgumentValue = downloaded });
        	
           	// Overwrite comes third when present; without it the list has two entries.
           	if (overwrite != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Overwrite", ArgumentValue = overwrite });
           	}
        
        	return WithObjectField(@"SetInvoiceDownloaded", alias, setKSeFInvoiceDownloadedResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetInvoiceDownloaded by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetInvoiceDownloaded() {
            return ExceptField(@"SetInvoiceDownloaded");
        }        

        /// <summary>
        /// Ten required arguments and two optional nullable Guids. Both dates are non-nullable
        /// DateTime values with a date-only mask.
        /// </summary>
        public MutationQueryBuilder WithSetSubscription(SetSubscriptionResponseTypeQueryBuilder setSubscriptionResponseTypeQueryBuilder, QueryBuilderParameter<string> identifier, QueryBuilderParameter<IdentifierType> identifierType, QueryBuilderParameter<string> email, QueryBuilderParameter<DateTime> dateTo, QueryBuilderParameter<string> serialNumber, QueryBuilderParameter<string> subscriptionNumber, QueryBuilderParameter<string> customerNumber, QueryBuilderParameter<SubscriptionType> subscriptionType, QueryBuilderParameter<DateTime> dateFrom, QueryBuilderParameter<IEnumerable<PackageInput>> packages, QueryBuilderParameter<Guid?> tenantId = null, QueryBuilderParameter<Guid?> uniqueSubscriptionId = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	// Worked example: with tenantId and uniqueSubscriptionId both set, the list holds
        	// twelve entries, with TenantId first and UniqueSubscriptionId ninth, right after
        	// CustomerNumber. With neither set, it holds ten.
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// TenantId is added first when present, ahead of the required arguments, so that the
           	// argument order follows the schema declaration.
           	if (tenantId != null) {
                // Skipped when tenantId is null, so Identifier then becomes the first entry.
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
           	}
        	
           	// Identifier and IdentifierType form the same pair that CreateOrganization starts
           	// with.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IdentifierType", ArgumentValue = identifierType });
        	
           	// Email is a required string wrapper and is always added.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Email", ArgumentValue = email });
        	
           	// FormatMask writes only the date part. For example, a value at 14:30 on some day is
           	// sent as that day alone, in yyyy-MM-dd form, so the time of day is dropped. DateFrom
           	// below uses the same mask.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DateTo", ArgumentValue = dateTo, FormatMask = "yyyy-MM-dd" });
        	
           	// SerialNumber, SubscriptionNumber and CustomerNumber are all required strings,
           	// written in this fixed order.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SerialNumber", ArgumentValue = serialNumber });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SubscriptionNumber", ArgumentValue = subscriptionNumber });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CustomerNumber", ArgumentValue = customerNumber });
        	
           	// UniqueSubscriptionId falls between CustomerNumber and SubscriptionType when present.
           	if (uniqueSubscriptionId != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UniqueSubscriptionId", ArgumentValue = uniqueSubscriptionId });
           	}
        	
           	// SubscriptionType wraps a non-nullable enum and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SubscriptionType", ArgumentValue = subscriptionType });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DateFrom", ArgumentValue = dateFrom, FormatMask = "yyyy-MM-dd" });
        	
           	// Packages is a list of PackageInput objects and closes the list; an empty list is
           	// still written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Packages", ArgumentValue = packages });
        
        	// Object field selected through SetSubscriptionResponseTypeQueryBuilder.
        	return WithObjectField(@"SetSubscription", alias, setSubscriptionResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetSubscription by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetSubscription() {
            return ExceptField(@"SetSubscription");
        }        

        /// <summary>
        /// Two required arguments, TenantId and SerialNumber, with no optional ones.
        /// </summary>
        public MutationQueryBuilder WithSetSubscriptionTenant(SetSubscriptionTenantResponseTypeQueryBuilder setSubscriptionTenantResponseTypeQueryBuilder, QueryBuilderParameter<Guid?> tenantId, QueryBuilderParameter<string> serialNumber, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// TenantId is required here, unlike in SetSubscription where it is optional.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SerialNumber", ArgumentValue = serialNumber });
        
        	return WithObjectField(@"SetSubscriptionTenant", alias, setSubscriptionTenantResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetSubscriptionTenant by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetSubscriptionTenant() {
            return ExceptField(@"SetSubscriptionTenant");
        }        

        /// <summary>
        /// Takes one list of SupplierTypeItemInput objects; the result is selected through
        /// SetSupplierTypeHandlerResponseQueryBuilder.
        /// </summary>
        public MutationQueryBuilder WithSetSupplierType(SetSupplierTypeHandlerResponseQueryBuilder setSupplierTypeHandlerResponseQueryBuilder, QueryBuilderParameter<IEnumerable<SupplierTypeItemInput>> supplierTypeItems, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The list is added as a single argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SupplierTypeItems", ArgumentValue = supplierTypeItems });
        
        	return WithObjectField(@"SetSupplierType", alias, setSupplierTypeHandlerResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetSupplierType by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetSupplierType() {
            return ExceptField(@"SetSupplierType");
        }        

        /// <summary>
        /// NotificationIds is a list, unlike the single lowercase notificationId of
        /// CancelWebsocketNotification.
        /// </summary>
        public MutationQueryBuilder WithSetWebsocketNotificationAcknowledge(SetWebsocketNotificationAcknowledgeTypeQueryBuilder setWebsocketNotificationAcknowledgeTypeQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> notificationIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Capitalised NotificationIds, written even when the list is empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"NotificationIds", ArgumentValue = notificationIds });
        
        	return WithObjectField(@"SetWebsocketNotificationAcknowledge", alias, setWebsocketNotificationAcknowledgeTypeQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SetWebsocketNotificationAcknowledge by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSetWebsocketNotificationAcknowledge() {
            return ExceptField(@"SetWebsocketNotificationAcknowledge");
        }        

        /// <summary>
        /// Kept only for compatibility. Its V2 counterpart adds the required FirstName and LastName
        /// arguments.
        /// </summary>
        [System.Obsolete("Ta mutacja zostanie usunięta. Proszę używać nowej: SubscribeGrantPermissionsInKSeFV2.")]
        public MutationQueryBuilder WithSubscribeGrantPermissionsInKSeF(SubscribeGrantPermissionsInKSeFResponseQueryBuilder subscribeGrantPermissionsInKSeFResponseQueryBuilder, QueryBuilderParameter<bool> isNew, QueryBuilderParameter<IdentifierType> identifierType, QueryBuilderParameter<bool> credentialsInvoiceRead, QueryBuilderParameter<bool> credentialsInvoiceWrite, QueryBuilderParameter<bool> credentialsRead, QueryBuilderParameter<bool> credentialsManage, QueryBuilderParameter<bool> credentialsSelfInvoicing, QueryBuilderParameter<string> name = null, QueryBuilderParameter<string> identifier = null, QueryBuilderParameter<KSeFIdentifierType?> nipType = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Worked example: with no optional values the list has seven entries, IsNew,
           	// IdentifierType and the five credential flags. With name, identifier and nipType all
           	// set it has ten, and Name and Identifier come between IsNew and IdentifierType.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsNew", ArgumentValue = isNew });
        	
           	// Name is optional and goes second when present.
           	if (name != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Name", ArgumentValue = name });
           	}
        	
           	// Identifier is optional even though IdentifierType is always written.
           	if (identifier != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
           	}
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IdentifierType", ArgumentValue = identifierType });
        	
           	// The five credential flags are non-nullable bools, each written in this fixed order.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsInvoiceRead", ArgumentValue = credentialsInvoiceRead });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsInvoiceWrite", ArgumentValue = credentialsInvoiceWrite });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsRead", ArgumentValue = credentialsRead });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsManage", ArgumentValue = credentialsManage });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsSelfInvoicing", ArgumentValue = credentialsSelfInvoicing });
        	
           	// NipType is a nullable KSeFIdentifierType and closes the list when present.
           	if (nipType != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"NipType", ArgumentValue = nipType });
           	}
        
        	// Object field selected through the V1 response builder.
        	return WithObjectField(@"SubscribeGrantPermissionsInKSeF", alias, subscribeGrantPermissionsInKSeFResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SubscribeGrantPermissionsInKSeF without an Obsolete warning.
        /// </summary>
        public MutationQueryBuilder ExceptSubscribeGrantPermissionsInKSeF() {
            return ExceptField(@"SubscribeGrantPermissionsInKSeF");
        }        

        /// <summary>
        /// The method name uses a lowercase v2, but it writes the schema field
        /// SubscribeGrantPermissionsInKSeFV2. It has nine required and four optional arguments.
        /// </summary>
        public MutationQueryBuilder WithSubscribeGrantPermissionsInKSeFv2(SubscribeGrantPermissionsInKSeFv2ResponseQueryBuilder subscribeGrantPermissionsInKSeFv2ResponseQueryBuilder, QueryBuilderParameter<bool> isNew, QueryBuilderParameter<IdentifierType> identifierType, QueryBuilderParameter<bool> credentialsInvoiceRead, QueryBuilderParameter<bool> credentialsInvoiceWrite, QueryBuilderParameter<bool> credentialsRead, QueryBuilderParameter<bool> credentialsManage, QueryBuilderParameter<bool> credentialsSelfInvoicing, QueryBuilderParameter<string> firstName, QueryBuilderParameter<string> lastName, QueryBuilderParameter<string> name = null, QueryBuilderParameter<string> identifier = null, QueryBuilderParameter<KSeFIdentifierType?> nipType = null, QueryBuilderParameter<string> companyName = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Worked example: with no optional values the list has nine entries, ending in
           	// FirstName and LastName. With all four optional values it has thirteen, and
           	// CompanyName is last.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsNew", ArgumentValue = isNew });
        	
           	// Name and Identifier are handled exactly as in the V1 method.
           	if (name != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Name", ArgumentValue = name });
           	}
        	
           	if (identifier != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
           	}
        	
           	// IdentifierType follows the optional identity values, as in V1.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IdentifierType", ArgumentValue = identifierType });
        	
           	// The five credential flags keep the same order as V1.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsInvoiceRead", ArgumentValue = credentialsInvoiceRead });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsInvoiceWrite", ArgumentValue = credentialsInvoiceWrite });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsRead", ArgumentValue = credentialsRead });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsManage", ArgumentValue = credentialsManage });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialsSelfInvoicing", ArgumentValue = credentialsSelfInvoicing });
        	
           	// NipType sits before FirstName and LastName when present.
           	if (nipType != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"NipType", ArgumentValue = nipType });
           	}
        	
           	// FirstName and LastName are required here and come after the V1 arguments.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FirstName", ArgumentValue = firstName });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"LastName", ArgumentValue = lastName });
        	
           	// CompanyName is the only optional argument V1 lacks.
           	if (companyName != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyName", ArgumentValue = companyName });
           	}
        
        	// The capital V in the written field name differs from the method name, so search by
        	// the string when matching metadata.
        	return WithObjectField(@"SubscribeGrantPermissionsInKSeFV2", alias, subscribeGrantPermissionsInKSeFv2ResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// The method name has a lowercase "v2", but the schema field is
        /// "SubscribeGrantPermissionsInKSeFV2". ExceptField has to use the schema spelling.
        /// </summary>
        public MutationQueryBuilder ExceptSubscribeGrantPermissionsInKSeFv2() {
            // This string has to match the one used in WithSubscribeGrantPermissionsInKSeFv2 and
            // the metadata entry.
            return ExceptField(@"SubscribeGrantPermissionsInKSeFV2");
        }        

        /// <summary>
        /// Date is a nullable DateTime, but it is still always added. A null value is sent as an
        /// explicit null rather than being left out.
        /// </summary>
        public MutationQueryBuilder WithSubscribeWhiteListCheck(SubscribeWhiteListCheckResponseQueryBuilder subscribeWhiteListCheckResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> invoiceIds, QueryBuilderParameter<DateTime?> date, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// InvoiceIds is capitalised, as in the other invoice list methods.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
        	
           	// Date has no FormatMask, so the base's default DateTime formatting applies.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Date", ArgumentValue = date });
        
        	return WithObjectField(@"SubscribeWhiteListCheck", alias, subscribeWhiteListCheckResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SubscribeWhiteListCheck by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSubscribeWhiteListCheck() {
            return ExceptField(@"SubscribeWhiteListCheck");
        }        

        /// <summary>
        /// Takes no arguments, so the argumentless WithObjectField overload is used.
        /// </summary>
        public MutationQueryBuilder WithSyncPermissionKSeF(SyncPermissionKSeFResponseTypeQueryBuilder syncPermissionKSeFResponseTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	return WithObjectField(@"SyncPermissionKSeF", alias, syncPermissionKSeFResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes SyncPermissionKSeF by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSyncPermissionKSeF() {
            return ExceptField(@"SyncPermissionKSeF");
        }        

        /// <summary>
        /// Takes no arguments and passes only alias, builder and directives.
        /// </summary>
        public MutationQueryBuilder WithTerminateKSeFSession(TerminateKSeFSessionResponseQueryBuilder terminateKSeFSessionResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	return WithObjectField(@"TerminateKSeFSession", alias, terminateKSeFSessionResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes TerminateKSeFSession by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptTerminateKSeFSession() {
            return ExceptField(@"TerminateKSeFSession");
        }        

        /// <summary>
        /// One required WebsocketNotificationModelInput, sent under a lowercase argument name.
        /// </summary>
        public MutationQueryBuilder WithTestCustomWebsocketNotification(TestCustomWebsocketNotificationResponseQueryBuilder testCustomWebsocketNotificationResponseQueryBuilder, QueryBuilderParameter<WebsocketNotificationModelInput> model, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// "model" is lowercase in the schema for this field.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"model", ArgumentValue = model });
        
        	// Object field selected through TestCustomWebsocketNotificationResponseQueryBuilder.
        	return WithObjectField(@"TestCustomWebsocketNotification", alias, testCustomWebsocketNotificationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes TestCustomWebsocketNotification by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptTestCustomWebsocketNotification() {
            return ExceptField(@"TestCustomWebsocketNotification");
        }        

        /// <summary>
        /// Mirrors WithAssignKSeFCertificateToCompany, with the same two arguments in the same
        /// order.
        /// </summary>
        public MutationQueryBuilder WithUnassignKSeFCertificateToCompany(UnassignKSeFCertificateToCompanyResponseQueryBuilder unassignKSeFCertificateToCompanyResponseQueryBuilder, QueryBuilderParameter<Guid?> certificateId, QueryBuilderParameter<IEnumerable<Guid?>> companyIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// CertificateId first, then CompanyIds, giving exactly two entries.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CertificateId", ArgumentValue = certificateId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyIds", ArgumentValue = companyIds });
        
        	return WithObjectField(@"UnassignKSeFCertificateToCompany", alias, unassignKSeFCertificateToCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UnassignKSeFCertificateToCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUnassignKSeFCertificateToCompany() {
            return ExceptField(@"UnassignKSeFCertificateToCompany");
        }        

        /// <summary>
        /// Input is a list of UnassignTagToAttachmentShareInput objects, mirroring the assign
        /// method.
        /// </summary>
        public MutationQueryBuilder WithUnassignTagsToAttachmentShares(UnassignTagsToAttachmentSharesResponseQueryBuilder unassignTagsToAttachmentSharesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<UnassignTagToAttachmentShareInput>> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The list is added as the single Input argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	return WithObjectField(@"UnassignTagsToAttachmentShares", alias, unassignTagsToAttachmentSharesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UnassignTagsToAttachmentShares by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUnassignTagsToAttachmentShares() {
            return ExceptField(@"UnassignTagsToAttachmentShares");
        }        

        /// <summary>
        /// Singular form with an Id. The plural UpdateAttachmentsAccessibility takes an Ids list
        /// instead.
        /// </summary>
        public MutationQueryBuilder WithUpdateAttachmentAccessibility(UpdateAttachmentAccessibilityResponseQueryBuilder updateAttachmentAccessibilityResponseQueryBuilder, QueryBuilderParameter<Guid?> id, QueryBuilderParameter<bool> isPublic, QueryBuilderParameter<Guid?> invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Id, IsPublic and InvoiceId are always written in this order, giving three entries.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
        	
           	// IsPublic is a non-nullable bool.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsPublic", ArgumentValue = isPublic });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        
        	return WithObjectField(@"UpdateAttachmentAccessibility", alias, updateAttachmentAccessibilityResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateAttachmentAccessibility by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateAttachmentAccessibility() {
            return ExceptField(@"UpdateAttachmentAccessibility");
        }        

        /// <summary>
        /// ConfirmationType is the non-nullable enum here, so it cannot be left unset.
        /// </summary>
        public MutationQueryBuilder WithUpdateAttachmentConfirmationType(UpdateAttachmentConfirmationTypeResponseQueryBuilder updateAttachmentConfirmationTypeResponseQueryBuilder, QueryBuilderParameter<Guid?> id, QueryBuilderParameter<AttachmentConfirmationType> confirmationType, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
        	
           	// ConfirmationType follows Id, and both are always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ConfirmationType", ArgumentValue = confirmationType });
        
        	return WithObjectField(@"UpdateAttachmentConfirmationType", alias, updateAttachmentConfirmationTypeResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateAttachmentConfirmationType by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateAttachmentConfirmationType() {
            return ExceptField(@"UpdateAttachmentConfirmationType");
        }        

        /// <summary>
        /// Plural form with an Ids list; the other two arguments match the singular method.
        /// </summary>
        public MutationQueryBuilder WithUpdateAttachmentsAccessibility(UpdateAttachmentsAccessibilityResponseQueryBuilder updateAttachmentsAccessibilityResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> ids, QueryBuilderParameter<bool> isPublic, QueryBuilderParameter<Guid?> invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Ids replaces the singular Id; IsPublic and InvoiceId follow as before.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Ids", ArgumentValue = ids });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsPublic", ArgumentValue = isPublic });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
        
        	return WithObjectField(@"UpdateAttachmentsAccessibility", alias, updateAttachmentsAccessibilityResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateAttachmentsAccessibility; the s in the middle distinguishes it from the
        /// singular field.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateAttachmentsAccessibility() {
            return ExceptField(@"UpdateAttachmentsAccessibility");
        }        

        /// <summary>
        /// ShareIds is required, while ExpirationDate and isProtected are optional, so the list
        /// holds one to three entries.
        /// </summary>
        public MutationQueryBuilder WithUpdateAttachmentShareDetails(UpdateAttachmentShareDetailsResponseQueryBuilder updateAttachmentShareDetailsResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> shareIds, QueryBuilderParameter<DateTime?> expirationDate = null, QueryBuilderParameter<bool?> isProtected = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// ShareIds is always written and always first.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareIds", ArgumentValue = shareIds });
        	
           	// ExpirationDate has no FormatMask and is written only when its wrapper is non-null.
           	if (expirationDate != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ExpirationDate", ArgumentValue = expirationDate });
           	}
        	
           	if (isProtected != null) {
                // "isProtected" is lowercase here, while SendInvoiceAttachmentsEmail uses
                // "IsProtected". Each string follows its own field.
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"isProtected", ArgumentValue = isProtected });
           	}
        
        	// Object field selected through UpdateAttachmentShareDetailsResponseQueryBuilder.
        	return WithObjectField(@"UpdateAttachmentShareDetails", alias, updateAttachmentShareDetailsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateAttachmentShareDetails by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateAttachmentShareDetails() {
            return ExceptField(@"UpdateAttachmentShareDetails");
        }        

        /// <summary>
        /// One required ContractorManualUpdateItemInput, sent under the argument name Item rather
        /// than Input.
        /// </summary>
        public MutationQueryBuilder WithUpdateContractor(UpdateContractorResponseQueryBuilder updateContractorResponseQueryBuilder, QueryBuilderParameter<ContractorManualUpdateItemInput> item, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Item is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Item", ArgumentValue = item });
        
        	return WithObjectField(@"UpdateContractor", alias, updateContractorResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateContractor by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateContractor() {
            return ExceptField(@"UpdateContractor");
        }        

        /// <summary>
        /// Tags is a list of InvoiceTagsUpdateItemInput objects.
        /// </summary>
        public MutationQueryBuilder WithUpdateInvoiceTags(UpdateInvoiceTagsResponseQueryBuilder updateInvoiceTagsResponseQueryBuilder, QueryBuilderParameter<IEnumerable<InvoiceTagsUpdateItemInput>> tags, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The list is added as one argument, even when it is empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Tags", ArgumentValue = tags });
        
        	return WithObjectField(@"UpdateInvoiceTags", alias, updateInvoiceTagsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateInvoiceTags by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateInvoiceTags() {
            return ExceptField(@"UpdateInvoiceTags");
        }        

        /// <summary>
        /// Counterpart of WithAddTagForCurrentCompany, with an UpdateTagForCurrentCompanyInput.
        /// </summary>
        public MutationQueryBuilder WithUpdateTagForCurrentCompany(UpdateTagForCurrentCompanyResponseQueryBuilder updateTagForCurrentCompanyResponseQueryBuilder, QueryBuilderParameter<UpdateTagForCurrentCompanyInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Always added; a null wrapper is passed through.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
        
        	return WithObjectField(@"UpdateTagForCurrentCompany", alias, updateTagForCurrentCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateTagForCurrentCompany by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateTagForCurrentCompany() {
            return ExceptField(@"UpdateTagForCurrentCompany");
        }        

        /// <summary>
        /// Uses the Faktury and WyslijDoKsef names, like the EArchive batch methods, but with
        /// UploadItemExtInput items.
        /// </summary>
        public MutationQueryBuilder WithUploadInvoicesBatchV3(UploadInvoicesBatchV3ResponseQueryBuilder uploadInvoicesBatchV3ResponseQueryBuilder, QueryBuilderParameter<IEnumerable<UploadItemExtInput>> faktury, QueryBuilderParameter<bool> wyslijDoKsef, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Faktury comes first and WyslijDoKsef second; both are always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Faktury", ArgumentValue = faktury });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WyslijDoKsef", ArgumentValue = wyslijDoKsef });
        
        	return WithObjectField(@"UploadInvoicesBatchV3", alias, uploadInvoicesBatchV3ResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UploadInvoicesBatchV3 by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUploadInvoicesBatchV3() {
            return ExceptField(@"UploadInvoicesBatchV3");
        }        

        /// <summary>
        /// Takes a list of UploadItemInput, not the UploadItemExtInput of the V3 batch method.
        /// </summary>
        public MutationQueryBuilder WithUploadInvoices(UploadInvoicesResponseQueryBuilder uploadInvoicesResponseQueryBuilder, QueryBuilderParameter<IEnumerable<UploadItemInput>> invoices, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// "invoices" is lowercase in the schema, unlike the "Faktury" argument of
           	// UploadInvoicesBatchV3.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"invoices", ArgumentValue = invoices });
        
        	// Object field selected through UploadInvoicesResponseQueryBuilder.
        	return WithObjectField(@"UploadInvoices", alias, uploadInvoicesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UploadInvoices by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUploadInvoices() {
            return ExceptField(@"UploadInvoices");
        }        

        /// <summary>
        /// Two required arguments, a DecreeIds list and a UserId.
        /// </summary>
        public MutationQueryBuilder WithAcceptDecree(AcceptDecreeMutationResponseQueryBuilder acceptDecreeMutationResponseQueryBuilder, QueryBuilderParameter<IEnumerable<Guid?>> decreeIds, QueryBuilderParameter<Guid?> userId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// DecreeIds comes first and is written even when empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DecreeIds", ArgumentValue = decreeIds });
        	
           	// UserId is a nullable Guid and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserId", ArgumentValue = userId });
        
        	return WithObjectField(@"AcceptDecree", alias, acceptDecreeMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes AcceptDecree by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptAcceptDecree() {
            return ExceptField(@"AcceptDecree");
        }        

        /// <summary>
        /// Takes no arguments, so no list is built.
        /// </summary>
        public MutationQueryBuilder WithActivateAutoPostingModule(ActivateAutoPostingModuleResponseQueryBuilder activateAutoPostingModuleResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	return WithObjectField(@"ActivateAutoPostingModule", alias, activateAutoPostingModuleResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes ActivateAutoPostingModule by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptActivateAutoPostingModule() {
            return ExceptField(@"ActivateAutoPostingModule");
        }        

        /// <summary>
        /// NextCategoryId is optional and goes between CategoryId and ShouldMoveCategoryRules.
        /// ShouldMoveCategoryRules is always written.
        /// </summary>
        public MutationQueryBuilder WithArchiveCategory(ArchiveCategoryMutationResponseQueryBuilder archiveCategoryMutationResponseQueryBuilder, QueryBuilderParameter<Guid?> categoryId, QueryBuilderParameter<bool> shouldMoveCategoryRules, QueryBuilderParameter<Guid?> nextCategoryId = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Worked example: with nextCategoryId null the list holds CategoryId and
           	// ShouldMoveCategoryRules. With it set, NextCategoryId becomes the second of three.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CategoryId", ArgumentValue = categoryId });
        	
           	if (nextCategoryId != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"NextCategoryId", ArgumentValue = nextCategoryId });
           	}
        	
           	// ShouldMoveCategoryRules is a non-nullable bool and is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShouldMoveCategoryRules", ArgumentValue = shouldMoveCategoryRules });
        
        	return WithObjectField(@"ArchiveCategory", alias, archiveCategoryMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes ArchiveCategory by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptArchiveCategory() {
            return ExceptField(@"ArchiveCategory");
        }        

        /// <summary>
        /// Three required arguments, in the order Name, CategoryId, CompanyId.
        /// </summary>
        public MutationQueryBuilder WithChangeCategoryName(ChangeCategoryNameMutationResponseQueryBuilder changeCategoryNameMutationResponseQueryBuilder, QueryBuilderParameter<string> name, QueryBuilderParameter<Guid?> categoryId, QueryBuilderParameter<Guid?> companyId, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Name comes first here, unlike most id-first methods in this class.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Name", ArgumentValue = name });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CategoryId", ArgumentValue = categoryId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        
        	// Object field selected through ChangeCategoryNameMutationResponseQueryBuilder.
        	return WithObjectField(@"ChangeCategoryName", alias, changeCategoryNameMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes ChangeCategoryName by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptChangeCategoryName() {
            return ExceptField(@"ChangeCategoryName");
        }        

        /// <summary>
        /// Three required arguments; InvoiceTypeGroup wraps a non-nullable enum.
        /// </summary>
        public MutationQueryBuilder WithCreateCategory(CreateCategoryMutationResponseQueryBuilder createCategoryMutationResponseQueryBuilder, QueryBuilderParameter<string> name, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<InvoiceTypeGroupEnum> invoiceTypeGroup, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Name comes first, then CompanyId and InvoiceTypeGroup.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Name", ArgumentValue = name });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceTypeGroup", ArgumentValue = invoiceTypeGroup });
        
        	return WithObjectField(@"CreateCategory", alias, createCategoryMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateCategory by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateCategory() {
            return ExceptField(@"CreateCategory");
        }        

        /// <summary>
        /// Three required arguments and an optional description, so the list holds three or four
        /// entries.
        /// </summary>
        public MutationQueryBuilder WithCreateCompanyVehicle(CreateCompanyVehicleMutationResponseQueryBuilder createCompanyVehicleMutationResponseQueryBuilder, QueryBuilderParameter<string> registrationNumber, QueryBuilderParameter<VehicleUsageTypeEnum> vehicleUsageType, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<string> description = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// RegistrationNumber comes first here, while WithUpdateCompanyVehicle puts Id and
           	// CompanyId ahead of it.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"RegistrationNumber", ArgumentValue = registrationNumber });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"VehicleUsageType", ArgumentValue = vehicleUsageType });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	// Description is appended last only when present.
           	if (description != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Description", ArgumentValue = description });
           	}
        
        	return WithObjectField(@"CreateCompanyVehicle", alias, createCompanyVehicleMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes CreateCompanyVehicle by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptCreateCompanyVehicle() {
            return ExceptField(@"CreateCompanyVehicle");
        }        

        /// <summary>
        /// One required Id, the vehicle's nullable Guid.
        /// </summary>
        public MutationQueryBuilder WithRemoveCompanyVehicle(RemoveCompanyVehicleMutationResponseQueryBuilder removeCompanyVehicleMutationResponseQueryBuilder, QueryBuilderParameter<Guid?> id, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Id is always written.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
        
        	return WithObjectField(@"RemoveCompanyVehicle", alias, removeCompanyVehicleMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes RemoveCompanyVehicle by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptRemoveCompanyVehicle() {
            return ExceptField(@"RemoveCompanyVehicle");
        }        

        /// <summary>
        /// Takes no arguments, so only alias, builder and directives are passed.
        /// </summary>
        public MutationQueryBuilder WithResetModuleInitialization(ResetModuleInitializationResponseQueryBuilder resetModuleInitializationResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	return WithObjectField(@"ResetModuleInitialization", alias, resetModuleInitializationResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes ResetModuleInitialization by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptResetModuleInitialization() {
            return ExceptField(@"ResetModuleInitialization");
        }        

        /// <summary>
        /// Three required arguments: CompanyId, UserId and a list of AutoPostingSettingChangeInput.
        /// </summary>
        public MutationQueryBuilder WithSaveAutoPostingSettings(SaveAutoPostingSettingsMutationResponseQueryBuilder saveAutoPostingSettingsMutationResponseQueryBuilder, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<Guid?> userId, QueryBuilderParameter<IEnumerable<AutoPostingSettingChangeInput>> autoPostingSettingChanges, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// CompanyId and UserId come before the list, always in this order.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserId", ArgumentValue = userId });
        	
           	// The change list is written even when empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"AutoPostingSettingChanges", ArgumentValue = autoPostingSettingChanges });
        
        	return WithObjectField(@"SaveAutoPostingSettings", alias, saveAutoPostingSettingsMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SaveAutoPostingSettings by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSaveAutoPostingSettings() {
            return ExceptField(@"SaveAutoPostingSettings");
        }        

        /// <summary>
        /// Three required arguments: CompanyId, FinancialYearId and a list of
        /// CategoryAccountRequestInput.
        /// </summary>
        public MutationQueryBuilder WithSaveCategoriesAccounts(SaveCategoriesAccountsResponseQueryBuilder saveCategoriesAccountsResponseQueryBuilder, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<Guid?> financialYearId, QueryBuilderParameter<IEnumerable<CategoryAccountRequestInput>> updatedCategoriesAccounts, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// The ids come first and the list last, giving exactly three entries.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
        	
           	// UpdatedCategoriesAccounts is written even when the list is empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UpdatedCategoriesAccounts", ArgumentValue = updatedCategoriesAccounts });
        
        	return WithObjectField(@"SaveCategoriesAccounts", alias, saveCategoriesAccountsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SaveCategoriesAccounts by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSaveCategoriesAccounts() {
            return ExceptField(@"SaveCategoriesAccounts");
        }        

        /// <summary>
        /// DecreeId, CompanyId, UserId and ShouldRememberChanges are always written. Each change
        /// list is written only when non-null, so an unchanged category can be left out instead of
        /// being sent as an empty list.
        /// </summary>
        public MutationQueryBuilder WithSaveChangesOnDecree(SaveChangesOnDecreeResponseQueryBuilder saveChangesOnDecreeResponseQueryBuilder, QueryBuilderParameter<Guid?> decreeId, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<Guid?> userId, QueryBuilderParameter<bool> shouldRememberChanges, QueryBuilderParameter<DecreeDetailsChangeRequestInput> detailsChanges = null, QueryBuilderParameter<IEnumerable<PositionCategoryChangeRequestInput>> positionCategoryChanges = null, QueryBuilderParameter<IEnumerable<CategoryAccountChangeRequestInput>> categoryAccountChanges = null, QueryBuilderParameter<IEnumerable<VatSummaryChangeRequestInput>> vatSummaryChanges = null, QueryBuilderParameter<IEnumerable<PositionValueChangeRequestInput>> positionValueChanges = null, QueryBuilderParameter<IEnumerable<PositionAccountChangeRequestInput>> positionAccountChanges = null, QueryBuilderParameter<IEnumerable<PositionVehicleUsageTypeChangeRequestInput>> positionVehicleUsageTypeChanges = null, QueryBuilderParameter<IEnumerable<DecreeLineValueChangeRequestInput>> decreeLineValueChanges = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Worked example: with only positionValueChanges given, the list has five entries,
           	// DecreeId, CompanyId, UserId, ShouldRememberChanges, PositionValueChanges. With all
           	// optional values set, it has twelve.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DecreeId", ArgumentValue = decreeId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UserId", ArgumentValue = userId });
        	
           	// ShouldRememberChanges is a non-nullable bool and closes the required block.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShouldRememberChanges", ArgumentValue = shouldRememberChanges });
        	
           	// DetailsChanges is a single DecreeDetailsChangeRequestInput; the other optional
           	// values are lists.
           	if (detailsChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DetailsChanges", ArgumentValue = detailsChanges });
           	}
        	
           	// Each change list has its own check, so any subset of them can be sent in the fixed
           	// order below.
           	if (positionCategoryChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionCategoryChanges", ArgumentValue = positionCategoryChanges });
           	}
        	
           	if (categoryAccountChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CategoryAccountChanges", ArgumentValue = categoryAccountChanges });
           	}
        	
           	if (vatSummaryChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"VatSummaryChanges", ArgumentValue = vatSummaryChanges });
           	}
        	
           	if (positionValueChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionValueChanges", ArgumentValue = positionValueChanges });
           	}
        	
           	if (positionAccountChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionAccountChanges", ArgumentValue = positionAccountChanges });
           	}
        	
           	if (positionVehicleUsageTypeChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionVehicleUsageTypeChanges", ArgumentValue = positionVehicleUsageTypeChanges });
           	}
        	
           	// DecreeLineValueChanges is the last optional list and closes the argument list when
           	// present.
           	if (decreeLineValueChanges != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DecreeLineValueChanges", ArgumentValue = decreeLineValueChanges });
           	}
        
        	// Object field selected through SaveChangesOnDecreeResponseQueryBuilder.
        	return WithObjectField(@"SaveChangesOnDecree", alias, saveChangesOnDecreeResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SaveChangesOnDecree by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSaveChangesOnDecree() {
            return ExceptField(@"SaveChangesOnDecree");
        }        

        /// <summary>
        /// Three required arguments; this one has no CompanyId, unlike SaveSettlements.
        /// </summary>
        public MutationQueryBuilder WithSaveDocumentTypesSettings(SaveDocumentTypeSettingsMutationResponseQueryBuilder saveDocumentTypeSettingsMutationResponseQueryBuilder, QueryBuilderParameter<Guid?> financialYearId, QueryBuilderParameter<InvoiceTypeGroupEnum> invoiceTypeGroup, QueryBuilderParameter<IEnumerable<DocumentTypesSettingsRequestInput>> documentTypesSettings, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// FinancialYearId comes first, then InvoiceTypeGroup and the settings list.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceTypeGroup", ArgumentValue = invoiceTypeGroup });
        	
           	// DocumentTypesSettings is written even when the list is empty.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DocumentTypesSettings", ArgumentValue = documentTypesSettings });
        
        	return WithObjectField(@"SaveDocumentTypesSettings", alias, saveDocumentTypeSettingsMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SaveDocumentTypesSettings by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSaveDocumentTypesSettings() {
            return ExceptField(@"SaveDocumentTypesSettings");
        }        

        /// <summary>
        /// Four required arguments; CompanyId comes before the fields that
        /// SaveDocumentTypesSettings also has.
        /// </summary>
        public MutationQueryBuilder WithSaveSettlements(SaveSettlementsResponseQueryBuilder saveSettlementsResponseQueryBuilder, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<Guid?> financialYearId, QueryBuilderParameter<InvoiceTypeGroupEnum> invoiceTypeGroup, QueryBuilderParameter<IEnumerable<AccountSettlementsChangesInput>> accountSettlementsChanges, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// CompanyId, FinancialYearId and InvoiceTypeGroup are always written, in this order.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceTypeGroup", ArgumentValue = invoiceTypeGroup });
        	
           	// AccountSettlementsChanges is the closing list argument.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"AccountSettlementsChanges", ArgumentValue = accountSettlementsChanges });
        
        	return WithObjectField(@"SaveSettlements", alias, saveSettlementsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes SaveSettlements by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptSaveSettlements() {
            return ExceptField(@"SaveSettlements");
        }        

        /// <summary>
        /// Only Description is optional. Id, CompanyId, RegistrationNumber and VehicleUsageType are
        /// always written.
        /// </summary>
        public MutationQueryBuilder WithUpdateCompanyVehicle(UpdateCompanyVehicleMutationResponseQueryBuilder updateCompanyVehicleMutationResponseQueryBuilder, QueryBuilderParameter<Guid?> id, QueryBuilderParameter<Guid?> companyId, QueryBuilderParameter<string> registrationNumber, QueryBuilderParameter<VehicleUsageTypeEnum> vehicleUsageType, QueryBuilderParameter<string> description = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null) {
        	var arguments = new List<QueryBuilderArgumentInfo>();
        	
           	// Worked example: without description the list has four entries, starting with Id and
           	// CompanyId. With it, Description becomes a fifth entry.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
        	
           	// RegistrationNumber and VehicleUsageType follow the ids here, unlike in the create
           	// method.
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"RegistrationNumber", ArgumentValue = registrationNumber });
        	
           	arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"VehicleUsageType", ArgumentValue = vehicleUsageType });
        	
           	if (description != null) {
                arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Description", ArgumentValue = description });
           	}
        
        	// Object field selected through UpdateCompanyVehicleMutationResponseQueryBuilder.
        	return WithObjectField(@"UpdateCompanyVehicle", alias, updateCompanyVehicleMutationResponseQueryBuilder, new GraphQlDirective[] { skip, include }, arguments);
        }

        /// <summary>
        /// Removes UpdateCompanyVehicle by its schema name.
        /// </summary>
        public MutationQueryBuilder ExceptUpdateCompanyVehicle() {
            return ExceptField(@"UpdateCompanyVehicle");
        }        
    }
}
