/*
 * Builds the selection for the GraphQL root query operation. Each field's With method collects
 * that field's arguments into a new list of QueryBuilderArgumentInfo entries. It then passes the
 * field name, alias, sub-builder, a two-slot skip/include directive array and that list to the
 * inherited WithObjectField, or to WithScalarField for the two scalar fields. Each Except method
 * passes only the field name to ExceptField. The static AllFieldMetadata table, exposed through
 * AllFields, records the same field names with their complexity, sub-builder type and
 * RequiresParameters and IsDeprecated flags, so names must stay in step across the table, the With
 * method and the Except method. Required arguments are appended without a check and optional ones
 * only when their parameter object is non-null, so the order of the Add calls is the rendered
 * argument order.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Root builder for the GraphQL "query" operation. Each schema field has a With method that
	/// adds it and an Except method that removes it. Every method returns this same builder, so
	/// calls can be chained.
	/// </summary>
	public partial class QueryQueryBuilder : GraphQlQueryBuilder<QueryQueryBuilder>
	{
		/// <summary>
		/// This must stay "Query" to match the schema's root type name. The base builder uses it
		/// when it renders the selection.
		/// </summary>
		protected override string TypeName => "Query";

		/// <summary>
		/// This holds metadata for every root field. The Name values must match the strings passed
		/// to WithObjectField, WithScalarField and ExceptField exactly, including case.
		/// RequiresParameters marks fields whose With method always sends at least one argument.
		/// IsComplex with QueryBuilderType marks fields that need a nested selection. Fields
		/// without IsComplex, such as HasPermissionInEnvironment and SessionStatus, are scalars.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"ApiKeys", IsComplex = true, QueryBuilderType = typeof(ApiKeysViewModelResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"Applications", IsComplex = true, QueryBuilderType = typeof(ApplicationsCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CloudApplications", IsComplex = true, QueryBuilderType = typeof(CloudApplicationModelQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CloudModules", IsComplex = true, QueryBuilderType = typeof(CloudViewModelQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CompanyExists", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CompanyExistsQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"Companies", IsComplex = true, QueryBuilderType = typeof(CompaniesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CreateAppStreamLink", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateAppStreamLinkQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CreateNewOrganizationPreCheck", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CreateNewOrganizationPreCheckResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CurrentUser", IsComplex = true, QueryBuilderType = typeof(CurrentUserViewModelQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetActiveBanners", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(BannerResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetBackupInfo", IsComplex = true, QueryBuilderType = typeof(GetBackupInfoQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetBannerChangeLogs", IsComplex = true, QueryBuilderType = typeof(GetBannerChangeLogsCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetBanners", IsComplex = true, QueryBuilderType = typeof(GetBannersCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetGusData", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GusResponseDataQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetPlatformNotifications", IsComplex = true, QueryBuilderType = typeof(GetPlatformNotificationsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetTenantPdpData", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TenantPdpDataResultQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetUserPdpData", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UserPdpDataResultQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"HasPermissionInEnvironment", RequiresParameters = true },
			new GraphQlFieldMetadata { Name = @"IsAdminRequestTrialSended", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(IsAdminRequestTrialSendedQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"IsCompanyConnected", IsComplex = true, QueryBuilderType = typeof(IsCompanyConnectedQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"MyUser", IsComplex = true, QueryBuilderType = typeof(MyUserViewModelResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"RoleAssignments", IsComplex = true, QueryBuilderType = typeof(RoleAssignmentsCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"Roles", IsComplex = true, QueryBuilderType = typeof(RolesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"TenantAvailableProfiles", IsComplex = true, QueryBuilderType = typeof(TenantAvailableProfilesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"TenantDetails", IsComplex = true, QueryBuilderType = typeof(TenantDetailsViewModelQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"TenantList", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TenantListQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"TenantNipExists", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(TenantNipExistsQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"Tenants", IsComplex = true, QueryBuilderType = typeof(TenantsCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"TrialRequests", IsComplex = true, QueryBuilderType = typeof(TrialRequestsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"UserMfaProperties", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UserMfaPropertiesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"Users", IsComplex = true, QueryBuilderType = typeof(UsersCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"UserTenantApplicationsList", IsComplex = true, QueryBuilderType = typeof(UserTenantApplicationsListQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"UserTenantCompanies", IsComplex = true, QueryBuilderType = typeof(UserTenantCompaniesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"UserTenantPdpPermissionAndAccess", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UserTenantPdpPermissionAndAccessResultQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"UserTenantProfiles", IsComplex = true, QueryBuilderType = typeof(UserTenantProfilesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"UserTenantsList", IsComplex = true, QueryBuilderType = typeof(UserTenantsListQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentById", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentByIdResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentLink", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentLinkResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentSettings", IsComplex = true, QueryBuilderType = typeof(GetAttachmentSettingsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentShareDetails", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentShareDetailsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentShareHistory", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentShareHistoryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentShareLink", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentShareLinkResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentShareList", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentShareListResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentShareProtectionInfo", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentShareProtectionInfoResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentShareRecipientActionHistory", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentShareRecipientActionHistoryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachmentSharesTags", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentSharesTagsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAttachments", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAttachmentsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetBitEnumValues", IsComplex = true, QueryBuilderType = typeof(GetBitEnumValuesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCompaniesForOrganisation", IsComplex = true, QueryBuilderType = typeof(GetCompaniesForOrganisationResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CompanyStatistics", IsDeprecated = true, IsComplex = true, QueryBuilderType = typeof(GetCompanyStatisticsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetContractors", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetContractorsSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCurrentSchemaVersion", IsComplex = true, QueryBuilderType = typeof(GetCurrentSchemaVersionResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetEArchiveNotifications", IsComplex = true, QueryBuilderType = typeof(GetEArchiveNotificationsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetEArchiveSettings", IsComplex = true, QueryBuilderType = typeof(GetEArchiveSettingsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetEnumValues", IsComplex = true, QueryBuilderType = typeof(GetEnumValuesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoiceFileContentActionGroup", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoiceFileContentActionGroupTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoiceFileContentSingle", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoiceFileContentSingleTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoicesExtended", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoicesExtendedSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoicesParticipant", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoicesParticipantSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoices", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoicesSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoicesReport", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(InvoicesReportTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoiceTransactionConfirmationGroup", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoiceTransactionConfirmationGroupTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoiceTransactionConfirmationSingle", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoiceTransactionConfirmationSingleTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetIssuerInvoices", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetIssuerInvoicesSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFCertificates", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetKSeFCertificatesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFInvoiceDTO", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(FakturaQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFInvoiceDTOV2", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(FakturaV2QueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFInvoiceDTOV3", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(FakturaV3QueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFInvoicesBatchDTOV3", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetKSeFInvoicesBatchDtov3ResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFInvoiceXML", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(KSeFInvoiceXmlTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetKSeFSettings", IsComplex = true, QueryBuilderType = typeof(GetKSeFSettingsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetLatestInvoicesDate", IsComplex = true, QueryBuilderType = typeof(GetLatestInvoicesDateResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetMissedWebsocketNotificationCount", IsComplex = true, QueryBuilderType = typeof(GetMissedWebsocketNotificationCountResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetMissedWebsocketSubscriptions", IsComplex = true, QueryBuilderType = typeof(GetMissedWebsocketSubscriptionsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetPackageStatistic", IsComplex = true, QueryBuilderType = typeof(GetPackageStatisticSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetPermissionsKSeF", IsComplex = true, QueryBuilderType = typeof(GetPermissionsKSeFResponseTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetPermissionsKSeFReport", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(PermissionsKSeFReportTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetRateLimits", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetRateLimitsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetRecipientInvoices", IsDeprecated = true, RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetRecipientInvoicesSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetStatisticsForCompany", IsComplex = true, QueryBuilderType = typeof(GetStatisticsForCompanyResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetTagsForCurrentCompany", IsComplex = true, QueryBuilderType = typeof(GetTagsForCurrentCompanyResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetUPO", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(UpoTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetUserKSeFRequestForCredentials", IsComplex = true, QueryBuilderType = typeof(GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetWebsocketNotificationModelExtended", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetWebsocketNotificationModelExtendedResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetWebsocketNotificationModel", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetWebsocketNotificationModelResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetWebsocketNotificationsList", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetWebsocketNotificationResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"Invoices", IsDeprecated = true, IsComplex = true, QueryBuilderType = typeof(InvoicesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"IsDownloadInvoicesRunning", IsComplex = true, QueryBuilderType = typeof(IsDownloadInvoicesRunningResultQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"KSeFSessionInfo", IsComplex = true, QueryBuilderType = typeof(KSeFSessionStatusResponseTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"RequiresSessionTerminationForUPO", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(RequiresSessionTerminationForUpoResultQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"SessionStatus" },
			new GraphQlFieldMetadata { Name = @"SubscribeDownloadInvoicesFromKSeF", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"SubscribeGetUpo", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeGetUpoResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"SubscribeInvoicesResend", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeInvoicesResendResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"SubscribeInvoicesStatusCheck", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(SubscribeInvoicesStatusCheckResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAccountsForPosting", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAccountsForPostingResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAccounts", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAccountsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAutoPostingModuleStatus", IsComplex = true, QueryBuilderType = typeof(GetAutoPostingModuleStatusQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetAutoPostingSettings", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetAutoPostingSettingsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCategoriesViewModel", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetCategoriesViewModelCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCategoryRules", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetCategoryRulesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCategoryRulesUsersAndPositions", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetCategoryRulesUsersAndPositionsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCompanyVehicleById", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetCompanyVehicleByIdResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetCompanyVehicles", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetCompanyVehiclesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CompanyVehicles", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(CompanyVehiclesCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetContractorsViewModel", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetContractorsViewModelCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetDecreeDetails", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetDecreeDetailsQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetDocumentTypesSettings", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetDocumentTypesSettingsQueryResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetFinancialYears", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetFinancialYearsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetInvoiceDocumentTypes", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetInvoiceDocumentTypesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetPostingInvoicesReport", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetPostingInvoicesReportResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetPostingInvoicesViewModel", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetPostingInvoicesViewModelCollectionSegmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetRecalculatedDecree", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetRecalculatedDecreeResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetRequiredConfigurationStatus", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetRequiredConfigurationStatusResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetSettlements", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetSettlementsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"GetVatRegistries", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(GetVatRegistriesResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"LicensePlateExists", RequiresParameters = true, IsComplex = true, QueryBuilderType = typeof(LicensePlateExistsResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CurrentEnvironment", IsComplex = true, QueryBuilderType = typeof(CurrentEnvironmentViewModelQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"MyEnvironments", IsComplex = true, QueryBuilderType = typeof(MyEnvironmentsViewModelResponseQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"PlatformVersion", IsComplex = true, QueryBuilderType = typeof(PlatformVersionQueryResponseQueryBuilder) }
		};

		/// <summary>
		/// Exposes the static table without letting callers replace it. The array is shared by all
		/// instances, so it must not be changed at runtime.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// The operation keyword is fixed to "query". Leaving operationName null produces an
		/// anonymous operation.
		/// </summary>
		public QueryQueryBuilder(string operationName = null) : base("query", operationName)
		{
		}
		/// <summary>
		/// Registers a variable declaration for the operation. A QueryBuilderParameter that refers
		/// to a variable should be registered through this method, so the operation header declares
		/// that variable.
		/// </summary>
		public QueryQueryBuilder WithParameter<T>(GraphQlQueryParameter<T> parameter)
		{
			// The base method returns the builder typed as QueryQueryBuilder, which keeps chaining
			// fluent.
			return WithParameterInternal(parameter);
		}
		/// <summary>
		/// TenantId is optional. When it is null, the argument is left out of the query entirely
		/// and is not sent as an explicit null, so the server applies its own default.
		/// </summary>
		public QueryQueryBuilder WithApiKeys(ApiKeysViewModelResponseQueryBuilder apiKeysViewModelResponseQueryBuilder, QueryBuilderParameter<Guid? > tenantId = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// A fresh list is built per call. Argument order in this list is the order in which
			// the arguments are rendered.
			var args = new List<QueryBuilderArgumentInfo>();
			// The test looks at the QueryBuilderParameter reference the caller passed, not at the
			// Guid inside it. If tenantId is left at its default, the Add is skipped and args
			// reaches WithObjectField as an empty list. Passing any parameter object puts exactly
			// one TenantId entry in it. ApiKeys has no RequiresParameters flag in
			// AllFieldMetadata, which fits this argument being optional.
			if (tenantId != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			// The skip and include directives go in one array. Nulls in the array mean that no
			// directive is applied.
			return WithObjectField(@"ApiKeys", alias, apiKeysViewModelResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Passes ExceptField the same literal that WithApiKeys passes to WithObjectField. Only the
		/// field name is given, so the alias, arguments and directives used when the field was
		/// added play no part in this call. Renaming the field means changing this string, the one
		/// in WithApiKeys and the metadata Name together.
		/// </summary>
		public QueryQueryBuilder ExceptApiKeys()
		{
			return ExceptField(@"ApiKeys");
		}
		/// <summary>
		/// This is a collection-segment field with four optional arguments. The integer paging
		/// value is the parameter named skip, and the directive is the separate parameter
		/// skipDirective, so a caller using named arguments writes skip: for paging and
		/// skipDirective: for the directive. Example: WithApplications(b, take: t) builds a list
		/// holding only take, and a directive array whose two slots are both null.
		/// </summary>
		public QueryQueryBuilder WithApplications(ApplicationsCollectionSegmentQueryBuilder applicationsCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null,
		                                          QueryBuilderParameter<int? > take = null, QueryBuilderParameter<ApplicationFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<ApplicationSortInput>> order = null, string alias = null,
		                                          SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// The list is created even when no optional argument is supplied. In that case
			// WithObjectField receives a list with zero entries, whereas the argument-free fields
			// further down pass null instead.
			var args = new List<QueryBuilderArgumentInfo>();
			// Each paging and filter argument is added only when a value is supplied. With none
			// supplied, the field is requested with server-side defaults.
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			// take is checked independently of skip, so any combination is possible: take without
			// skip, skip without take, both or neither. Each supplied one lands in the list in the
			// order of these Add calls.
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			// order is a whole sequence of sort inputs wrapped in one QueryBuilderParameter. The
			// check looks only at that wrapper, so the sequence inside, however many elements it
			// has, goes in as one order entry.
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			// Pass skipDirective here and not skip. The integer paging value must never end up in
			// the directive slot.
			return WithObjectField(@"Applications", alias, applicationsCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		/// <summary>
		/// Passes ExceptField the literal Applications, the same string WithApplications uses.
		/// Paging or filter values supplied when the field was added are not part of this call.
		/// </summary>
		public QueryQueryBuilder ExceptApplications()
		{
			return ExceptField(@"Applications");
		}
		/// <summary>
		/// This field has no argument list, and its CloudApplications metadata entry has no
		/// RequiresParameters flag. The only per-call options are the sub-builder, which defines
		/// the nested selection, plus the alias and the two directives.
		/// </summary>
		public QueryQueryBuilder WithCloudApplications(CloudApplicationModelQueryBuilder cloudApplicationModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// This field takes no arguments, so null is passed instead of an empty list.
			return WithObjectField(@"CloudApplications", alias, cloudApplicationModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		/// <summary>
		/// Counterpart of WithCloudApplications. The string must stay identical to the one used
		/// there and to the Name in AllFieldMetadata.
		/// </summary>
		public QueryQueryBuilder ExceptCloudApplications()
		{
			return ExceptField(@"CloudApplications");
		}
		/// <summary>
		/// CompanyId is optional. Leaving it null omits the argument.
		/// </summary>
		public QueryQueryBuilder WithCloudModules(CloudViewModelQueryBuilder cloudViewModelQueryBuilder, QueryBuilderParameter<Guid? > companyId = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// A new list is made on each call, so two WithCloudModules calls with different
			// companyId values never share argument entries.
			var args = new List<QueryBuilderArgumentInfo>();
			// Same optional-argument test as WithApiKeys. With companyId left at its default,
			// nothing is added here.
			if (companyId != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			// The same field name and sub-builder are passed whether or not CompanyId was added.
			// The two cases differ only in the length of args, one entry or none.
			return WithObjectField(@"CloudModules", alias, cloudViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Removes CloudModules by name alone, whether or not a CompanyId was supplied when it was
		/// added.
		/// </summary>
		public QueryQueryBuilder ExceptCloudModules()
		{
			return ExceptField(@"CloudModules");
		}
		/// <summary>
		/// All three arguments are required by the schema. They are added unconditionally, so a
		/// null TenantId is sent as an explicit null rather than omitted.
		/// </summary>
		public QueryQueryBuilder WithCompanyExists(CompanyExistsQueryResponseQueryBuilder companyExistsQueryResponseQueryBuilder, QueryBuilderParameter<string> identifier, QueryBuilderParameter<IdentifierType> identifierType, QueryBuilderParameter<Guid? > tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// identifier, identifierType and tenantId have no default values, so every call must
			// supply all three. The list therefore always ends up with exactly three entries, in
			// the order Identifier, IdentifierType, TenantId.
			var args = new List<QueryBuilderArgumentInfo>();
			// These are added without a null check. The field is listed with RequiresParameters,
			// so it must always carry its arguments.
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IdentifierType", ArgumentValue = identifierType });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			// The directive array is built the same way as for the argument-free fields. Required
			// arguments and directives are independent, so a skip or include directive can still
			// be attached to CompanyExists.
			return WithObjectField(@"CompanyExists", alias, companyExistsQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Uses the literal CompanyExists, which matches the entry flagged RequiresParameters in
		/// AllFieldMetadata.
		/// </summary>
		public QueryQueryBuilder ExceptCompanyExists()
		{
			return ExceptField(@"CompanyExists");
		}
		/// <summary>
		/// This follows the same optional skip, take, where and order paging shape as the other
		/// collection segments.
		/// </summary>
		public QueryQueryBuilder WithCompanies(CompaniesCollectionSegmentQueryBuilder companiesCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                       QueryBuilderParameter<CompanyFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<CompanySortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                       IncludeDirective include = null)
		{
			// Trace: skip set to 0 and take set to 25, with where and order left out, gives args =
			// [skip, take]. The zero is kept, because each test is made on the parameter object
			// and never on the number it wraps.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"Companies", alias, companiesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		/// <summary>
		/// Removes Companies by the same literal that WithCompanies passes to WithObjectField.
		/// </summary>
		public QueryQueryBuilder ExceptCompanies()
		{
			return ExceptField(@"Companies");
		}
		/// <summary>
		/// ApplicationId is required and always sent.
		/// </summary>
		public QueryQueryBuilder WithCreateAppStreamLink(CreateAppStreamLinkQueryResponseQueryBuilder createAppStreamLinkQueryResponseQueryBuilder, QueryBuilderParameter<string> applicationId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The list holds one entry that is always present, because applicationId has no
			// default. This matches the RequiresParameters flag on the CreateAppStreamLink
			// metadata entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ApplicationId", ArgumentValue = applicationId });
			return WithObjectField(@"CreateAppStreamLink", alias, createAppStreamLinkQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Passes the literal CreateAppStreamLink. It must match WithCreateAppStreamLink and the
		/// table entry character for character.
		/// </summary>
		public QueryQueryBuilder ExceptCreateAppStreamLink()
		{
			return ExceptField(@"CreateAppStreamLink");
		}
		/// <summary>
		/// The whole input object goes in one argument named "Input".
		/// </summary>
		public QueryQueryBuilder WithCreateNewOrganizationPreCheck(CreateNewOrganizationPreCheckResponseQueryBuilder createNewOrganizationPreCheckResponseQueryBuilder, QueryBuilderParameter<CreateNewOrganizationPreCheckInput> input, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The list always holds exactly one entry, because input has no default value and is
			// added without a check. The input object's own fields are neither inspected nor split
			// into separate arguments here.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Input", ArgumentValue = input });
			// The field name and the sub-builder type
			// CreateNewOrganizationPreCheckResponseQueryBuilder passed here are the pair recorded
			// for this field in AllFieldMetadata as Name and QueryBuilderType.
			return WithObjectField(@"CreateNewOrganizationPreCheck", alias, createNewOrganizationPreCheckResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptCreateNewOrganizationPreCheck()
		{
			return ExceptField(@"CreateNewOrganizationPreCheck");
		}
		/// <summary>
		/// An argument-free object field. The caller-supplied CurrentUserViewModelQueryBuilder
		/// decides which nested fields are selected; this method adds only the field name, alias
		/// and directives around it.
		/// </summary>
		public QueryQueryBuilder WithCurrentUser(CurrentUserViewModelQueryBuilder currentUserViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"CurrentUser", alias, currentUserViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		/// <summary>
		/// Removes CurrentUser by name. It needs no sub-builder, because ExceptField receives only
		/// the string.
		/// </summary>
		public QueryQueryBuilder ExceptCurrentUser()
		{
			return ExceptField(@"CurrentUser");
		}
		/// <summary>
		/// DestinationSystem is required. As a non-nullable enum it is always sent with a value.
		/// </summary>
		public QueryQueryBuilder WithGetActiveBanners(BannerResponseQueryBuilder bannerResponseQueryBuilder, QueryBuilderParameter<DestinationSystem> destinationSystem, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// There is a single required entry. destinationSystem has no default, so callers
			// cannot leave it out, and the list is always one entry long.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DestinationSystem", ArgumentValue = destinationSystem });
			return WithObjectField(@"GetActiveBanners", alias, bannerResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetActiveBanners()
		{
			return ExceptField(@"GetActiveBanners");
		}
		/// <summary>
		/// No arguments. The GetBackupInfo metadata entry has no RequiresParameters flag, which
		/// fits the null passed for the argument list.
		/// </summary>
		public QueryQueryBuilder WithGetBackupInfo(GetBackupInfoQueryResponseQueryBuilder getBackupInfoQueryResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetBackupInfo", alias, getBackupInfoQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetBackupInfo()
		{
			return ExceptField(@"GetBackupInfo");
		}
		/// <summary>
		/// Same four optional paging and filter arguments as WithApplications, typed with the
		/// banner change-log filter and sort inputs. Lowercase skip, take, where and order are the
		/// names put into the list.
		/// </summary>
		public QueryQueryBuilder WithGetBannerChangeLogs(GetBannerChangeLogsCollectionSegmentQueryBuilder getBannerChangeLogsCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                                 QueryBuilderParameter<BannerChangeLogFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<BannerChangeLogSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                                 IncludeDirective include = null)
		{
			// Trace: supplying where alone gives args = [where]; where plus order gives [where,
			// order]; supplying nothing leaves the list empty.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetBannerChangeLogs", alias, getBannerChangeLogsCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetBannerChangeLogs()
		{
			return ExceptField(@"GetBannerChangeLogs");
		}
		/// <summary>
		/// Same shape again, except that the where type is BannerFilterInputType instead of a
		/// ...FilterInput name. The argument name put into the list is still where.
		/// </summary>
		public QueryQueryBuilder WithGetBanners(GetBannersCollectionSegmentQueryBuilder getBannersCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                        QueryBuilderParameter<BannerFilterInputType> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<BannerSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                        IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetBanners", alias, getBannersCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		/// <summary>
		/// Removes GetBanners by name. It is a separate field from GetBannerChangeLogs, which has
		/// its own Except method.
		/// </summary>
		public QueryQueryBuilder ExceptGetBanners()
		{
			return ExceptField(@"GetBanners");
		}
		/// <summary>
		/// The argument name is "Nip" in this exact casing, as the schema expects.
		/// </summary>
		public QueryQueryBuilder WithGetGusData(GusResponseDataQueryBuilder gusResponseDataQueryBuilder, QueryBuilderParameter<string> nip, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required Nip entry, added without a check; the nip parameter has no default
			// value.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Nip", ArgumentValue = nip });
			return WithObjectField(@"GetGusData", alias, gusResponseDataQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetGusData()
		{
			return ExceptField(@"GetGusData");
		}
		/// <summary>
		/// Argument-free. GetPlatformNotifications has no RequiresParameters flag in the table.
		/// </summary>
		public QueryQueryBuilder WithGetPlatformNotifications(GetPlatformNotificationsResponseQueryBuilder getPlatformNotificationsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetPlatformNotifications", alias, getPlatformNotificationsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetPlatformNotifications()
		{
			return ExceptField(@"GetPlatformNotifications");
		}
		/// <summary>
		/// Here tenantId has no default and is added without a check, unlike WithApiKeys and
		/// WithCloudModules, where a Guid? id is optional and added only when supplied. The same
		/// parameter type follows different rules depending on the field.
		/// </summary>
		public QueryQueryBuilder WithGetTenantPdpData(TenantPdpDataResultQueryBuilder tenantPdpDataResultQueryBuilder, QueryBuilderParameter<Guid? > tenantId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			return WithObjectField(@"GetTenantPdpData", alias, tenantPdpDataResultQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Removes GetTenantPdpData by name. The TenantId supplied with it is not needed here.
		/// </summary>
		public QueryQueryBuilder ExceptGetTenantPdpData()
		{
			return ExceptField(@"GetTenantPdpData");
		}
		/// <summary>
		/// Both arguments are always sent, in the order TenantId then Email.
		/// </summary>
		public QueryQueryBuilder WithGetUserPdpData(UserPdpDataResultQueryBuilder userPdpDataResultQueryBuilder, QueryBuilderParameter<Guid? > tenantId, QueryBuilderParameter<string> email, string alias = null,
		                                            SkipDirective skip = null, IncludeDirective include = null)
		{
			// Two required entries. Neither parameter has a default, so the list is always two
			// entries long.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Email", ArgumentValue = email });
			return WithObjectField(@"GetUserPdpData", alias, userPdpDataResultQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetUserPdpData()
		{
			return ExceptField(@"GetUserPdpData");
		}
		/// <summary>
		/// This is a scalar field, so there is no sub-builder. Permission is required.
		/// </summary>
		public QueryQueryBuilder WithHasPermissionInEnvironment(QueryBuilderParameter<string> permission, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Permission is the only argument and has no default, so this list always holds
			// exactly one entry. The field name is written as a plain string literal here, which
			// gives the same text as the verbatim form used elsewhere.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Permission", ArgumentValue = permission });
			// WithScalarField is used because the metadata entry has no IsComplex. Switching to
			// WithObjectField would need a sub-builder type that does not exist for this field.
			return WithScalarField("HasPermissionInEnvironment", alias, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Removes the scalar field by name. Removal needs no sub-builder, so it looks the same as
		/// for the object fields.
		/// </summary>
		public QueryQueryBuilder ExceptHasPermissionInEnvironment()
		{
			return ExceptField(@"HasPermissionInEnvironment");
		}
		/// <summary>
		/// CloudModule is required. CloudModuleApplication is optional and is left out when null.
		/// </summary>
		public QueryQueryBuilder WithIsAdminRequestTrialSended(IsAdminRequestTrialSendedQueryResponseQueryBuilder isAdminRequestTrialSendedQueryResponseQueryBuilder, QueryBuilderParameter<CloudModuleType> cloudModule, QueryBuilderParameter<CloudModuleApplicationType? > cloudModuleApplication = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Trace: cloudModule supplied and cloudModuleApplication left at its default gives
			// args = [CloudModule]; supplying both gives [CloudModule, CloudModuleApplication].
			// The required entry always comes first.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CloudModule", ArgumentValue = cloudModule });
			if (cloudModuleApplication != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CloudModuleApplication", ArgumentValue = cloudModuleApplication });
			return WithObjectField(@"IsAdminRequestTrialSended", alias, isAdminRequestTrialSendedQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptIsAdminRequestTrialSended()
		{
			return ExceptField(@"IsAdminRequestTrialSended");
		}
		/// <summary>
		/// An argument-free object field. The selection inside it comes entirely from the supplied
		/// IsCompanyConnectedQueryResponseQueryBuilder.
		/// </summary>
		public QueryQueryBuilder WithIsCompanyConnected(IsCompanyConnectedQueryResponseQueryBuilder isCompanyConnectedQueryResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"IsCompanyConnected", alias, isCompanyConnectedQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptIsCompanyConnected()
		{
			return ExceptField(@"IsCompanyConnected");
		}
		/// <summary>
		/// Argument-free like CurrentUser, but with its own sub-builder type,
		/// MyUserViewModelResponseQueryBuilder, as listed for MyUser in AllFieldMetadata.
		/// </summary>
		public QueryQueryBuilder WithMyUser(MyUserViewModelResponseQueryBuilder myUserViewModelResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"MyUser", alias, myUserViewModelResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptMyUser()
		{
			return ExceptField(@"MyUser");
		}
		/// <summary>
		/// Another collection segment with the optional skip, take, where and order arguments,
		/// typed with the role-assignment filter and sort inputs. Its metadata entry has no
		/// RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithRoleAssignments(RoleAssignmentsCollectionSegmentQueryBuilder roleAssignmentsCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null,
		                                             QueryBuilderParameter<int? > take = null, QueryBuilderParameter<RoleAssignmentFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<RoleAssignmentSortInput>> order = null, string alias = null,
		                                             SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: order alone gives [order], and skip plus where gives [skip, where]. Each
			// optional argument is tested on its own.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"RoleAssignments", alias, roleAssignmentsCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptRoleAssignments()
		{
			return ExceptField(@"RoleAssignments");
		}
		/// <summary>
		/// Same four optional arguments, typed with RoleFilterInput and RoleSortInput.
		/// </summary>
		public QueryQueryBuilder WithRoles(RolesCollectionSegmentQueryBuilder rolesCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                   QueryBuilderParameter<RoleFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<RoleSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                   IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"Roles", alias, rolesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		/// <summary>
		/// Removes Roles by name. RoleAssignments is a separate field with its own removal method.
		/// </summary>
		public QueryQueryBuilder ExceptRoles()
		{
			return ExceptField(@"Roles");
		}
		/// <summary>
		/// TenantId is rendered between take and where. Only the rendered order changes; GraphQL
		/// matches arguments by name.
		/// </summary>
		public QueryQueryBuilder WithTenantAvailableProfiles(TenantAvailableProfilesCollectionSegmentQueryBuilder tenantAvailableProfilesCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null,
		                                                     QueryBuilderParameter<int? > take = null, QueryBuilderParameter<Guid? > tenantId = null, QueryBuilderParameter<TenantAvailableProfileViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<TenantAvailableProfileViewModelSortInput>> order = null, string alias = null,
		                                                     SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: skip set to 0 and tenantId supplied, with everything else left out, gives
			// args = [skip, TenantId]. The paging and filter names are lowercase while TenantId is
			// capitalised, and each is written exactly as it appears in these Add calls.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (tenantId != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"TenantAvailableProfiles", alias, tenantAvailableProfilesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptTenantAvailableProfiles()
		{
			return ExceptField(@"TenantAvailableProfiles");
		}
		/// <summary>
		/// Argument-free. TenantDetails has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithTenantDetails(TenantDetailsViewModelQueryBuilder tenantDetailsViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"TenantDetails", alias, tenantDetailsViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptTenantDetails()
		{
			return ExceptField(@"TenantDetails");
		}
		/// <summary>
		/// identifier and email both lack defaults, so every call supplies them, and the list is
		/// always [Identifier, Email].
		/// </summary>
		public QueryQueryBuilder WithTenantList(TenantListQueryResponseQueryBuilder tenantListQueryResponseQueryBuilder, QueryBuilderParameter<string> identifier, QueryBuilderParameter<string> email, string alias = null,
		                                        SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Email", ArgumentValue = email });
			return WithObjectField(@"TenantList", alias, tenantListQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptTenantList()
		{
			return ExceptField(@"TenantList");
		}
		/// <summary>
		/// A single required Identifier entry. CompanyExists uses the same argument name alongside
		/// IdentifierType and TenantId, but here it stands alone.
		/// </summary>
		public QueryQueryBuilder WithTenantNipExists(TenantNipExistsQueryResponseQueryBuilder tenantNipExistsQueryResponseQueryBuilder, QueryBuilderParameter<string> identifier, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Identifier", ArgumentValue = identifier });
			return WithObjectField(@"TenantNipExists", alias, tenantNipExistsQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptTenantNipExists()
		{
			return ExceptField(@"TenantNipExists");
		}
		/// <summary>
		/// Collection segment for tenants: the four optional arguments, each checked separately
		/// against null.
		/// </summary>
		public QueryQueryBuilder WithTenants(TenantsCollectionSegmentQueryBuilder tenantsCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                     QueryBuilderParameter<TenantFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<TenantSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                     IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"Tenants", alias, tenantsCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptTenants()
		{
			return ExceptField(@"Tenants");
		}
		/// <summary>
		/// Argument-free. TrialRequests has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithTrialRequests(TrialRequestsResponseQueryBuilder trialRequestsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"TrialRequests", alias, trialRequestsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptTrialRequests()
		{
			return ExceptField(@"TrialRequests");
		}
		/// <summary>
		/// The argument name is lowercase "userEmail", unlike most arguments in this class. It must
		/// match the schema exactly.
		/// </summary>
		public QueryQueryBuilder WithUserMfaProperties(UserMfaPropertiesResponseQueryBuilder userMfaPropertiesResponseQueryBuilder, QueryBuilderParameter<string> userEmail, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required entry; userEmail has no default value.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"userEmail", ArgumentValue = userEmail });
			return WithObjectField(@"UserMfaProperties", alias, userMfaPropertiesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptUserMfaProperties()
		{
			return ExceptField(@"UserMfaProperties");
		}
		/// <summary>
		/// Collection segment for users, with the same four optional arguments and the same split
		/// between skip and skipDirective as the other segments.
		/// </summary>
		public QueryQueryBuilder WithUsers(UsersCollectionSegmentQueryBuilder usersCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                   QueryBuilderParameter<UserFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<UserSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                   IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"Users", alias, usersCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptUsers()
		{
			return ExceptField(@"Users");
		}
		/// <summary>
		/// Argument-free. The sub-builder alone decides what is selected under
		/// UserTenantApplicationsList.
		/// </summary>
		public QueryQueryBuilder WithUserTenantApplicationsList(UserTenantApplicationsListQueryResponseQueryBuilder userTenantApplicationsListQueryResponseQueryBuilder, string alias = null, SkipDirective skip = null,
		                                                        IncludeDirective include = null)
		{
			return WithObjectField(@"UserTenantApplicationsList", alias, userTenantApplicationsListQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptUserTenantApplicationsList()
		{
			return ExceptField(@"UserTenantApplicationsList");
		}
		/// <summary>
		/// Same five optional arguments, in the same order, as WithTenantAvailableProfiles: skip,
		/// take, TenantId, where, order. Trace: take and order supplied gives [take, order].
		/// </summary>
		public QueryQueryBuilder WithUserTenantCompanies(UserTenantCompaniesCollectionSegmentQueryBuilder userTenantCompaniesCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null,
		                                                 QueryBuilderParameter<int? > take = null, QueryBuilderParameter<Guid? > tenantId = null, QueryBuilderParameter<UserTenantCompanyViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<UserTenantCompanyViewModelSortInput>> order = null,
		                                                 string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (tenantId != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"UserTenantCompanies", alias, userTenantCompaniesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptUserTenantCompanies()
		{
			return ExceptField(@"UserTenantCompanies");
		}
		/// <summary>
		/// One required Application entry; the application parameter has no default.
		/// </summary>
		public QueryQueryBuilder WithUserTenantPdpPermissionAndAccess(UserTenantPdpPermissionAndAccessResultQueryBuilder userTenantPdpPermissionAndAccessResultQueryBuilder, QueryBuilderParameter<string> application, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Application", ArgumentValue = application });
			return WithObjectField(@"UserTenantPdpPermissionAndAccess", alias, userTenantPdpPermissionAndAccessResultQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptUserTenantPdpPermissionAndAccess()
		{
			return ExceptField(@"UserTenantPdpPermissionAndAccess");
		}
		/// <summary>
		/// Same five-argument shape as WithUserTenantCompanies, typed with the profile filter and
		/// sort inputs. Trace: tenantId alone gives [TenantId].
		/// </summary>
		public QueryQueryBuilder WithUserTenantProfiles(UserTenantProfilesCollectionSegmentQueryBuilder userTenantProfilesCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null,
		                                                QueryBuilderParameter<int? > take = null, QueryBuilderParameter<Guid? > tenantId = null, QueryBuilderParameter<UserTenantProfileViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<UserTenantProfileViewModelSortInput>> order = null, string alias = null,
		                                                SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (tenantId != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantId", ArgumentValue = tenantId });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"UserTenantProfiles", alias, userTenantProfilesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptUserTenantProfiles()
		{
			return ExceptField(@"UserTenantProfiles");
		}
		/// <summary>
		/// Argument-free. UserTenantsList has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithUserTenantsList(UserTenantsListQueryResponseQueryBuilder userTenantsListQueryResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"UserTenantsList", alias, userTenantsListQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptUserTenantsList()
		{
			return ExceptField(@"UserTenantsList");
		}
		/// <summary>
		/// One required Id entry. id has no default and is added without a check, so every call
		/// includes Id.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentById(GetAttachmentByIdResponseQueryBuilder getAttachmentByIdResponseQueryBuilder, QueryBuilderParameter<Guid? > id, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
			return WithObjectField(@"GetAttachmentById", alias, getAttachmentByIdResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentById()
		{
			return ExceptField(@"GetAttachmentById");
		}
		/// <summary>
		/// Same single Id argument as WithGetAttachmentById, but for a different field and
		/// sub-builder type.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentLink(GetAttachmentLinkResponseQueryBuilder getAttachmentLinkResponseQueryBuilder, QueryBuilderParameter<Guid? > id, string alias = null, SkipDirective skip = null,
		                                               IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Id", ArgumentValue = id });
			return WithObjectField(@"GetAttachmentLink", alias, getAttachmentLinkResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentLink()
		{
			return ExceptField(@"GetAttachmentLink");
		}
		/// <summary>
		/// Argument-free. GetAttachmentSettings has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentSettings(GetAttachmentSettingsResponseQueryBuilder getAttachmentSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetAttachmentSettings", alias, getAttachmentSettingsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetAttachmentSettings()
		{
			return ExceptField(@"GetAttachmentSettings");
		}
		/// <summary>
		/// One required ShareId entry.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentShareDetails(GetAttachmentShareDetailsResponseQueryBuilder getAttachmentShareDetailsResponseQueryBuilder, QueryBuilderParameter<Guid? > shareId, string alias = null,
		                                                       SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareId", ArgumentValue = shareId });
			return WithObjectField(@"GetAttachmentShareDetails", alias, getAttachmentShareDetailsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentShareDetails()
		{
			return ExceptField(@"GetAttachmentShareDetails");
		}
		/// <summary>
		/// This history endpoint uses capitalised "Skip" and "Take", not the lowercase
		/// collection-segment names. Renaming them to match the other methods would break the
		/// query.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentShareHistory(GetAttachmentShareHistoryResponseQueryBuilder getAttachmentShareHistoryResponseQueryBuilder, QueryBuilderParameter<Guid? > shareId, QueryBuilderParameter<int? > skip = null,
		                                                       QueryBuilderParameter<int? > take = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: take supplied and skip left out gives args = [ShareId, Take]; supplying
			// nothing optional gives [ShareId]. ShareId is always first and always present.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareId", ArgumentValue = shareId });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Take", ArgumentValue = take });
			return WithObjectField(@"GetAttachmentShareHistory", alias, getAttachmentShareHistoryResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentShareHistory()
		{
			return ExceptField(@"GetAttachmentShareHistory");
		}
		/// <summary>
		/// One required ShareId entry, as in WithGetAttachmentShareDetails.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentShareLink(GetAttachmentShareLinkResponseQueryBuilder getAttachmentShareLinkResponseQueryBuilder, QueryBuilderParameter<Guid? > shareId, string alias = null,
		                                                    SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareId", ArgumentValue = shareId });
			return WithObjectField(@"GetAttachmentShareLink", alias, getAttachmentShareLinkResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentShareLink()
		{
			return ExceptField(@"GetAttachmentShareLink");
		}
		/// <summary>
		/// Only CompanyId is required. Every other filter is omitted when null, so passing nothing
		/// returns the unfiltered list for the company. The filters include a name search, a name
		/// list, a creation date range, a size range, paging, active and protected flags, and tag
		/// ids.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentShareList(GetAttachmentShareListResponseQueryBuilder getAttachmentShareListResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<string> searchedName = null,
		                                                    QueryBuilderParameter<System.Collections.Generic.IEnumerable<string>> names = null, QueryBuilderParameter<DateTime? > creationDateFrom = null, QueryBuilderParameter<DateTime? > creationDateTo = null, QueryBuilderParameter<long? > minSize = null, QueryBuilderParameter<long? > maxSize = null, QueryBuilderParameter<int? > skip = null,
		                                                    QueryBuilderParameter<int? > take = null, QueryBuilderParameter<bool? > isActive = null,
		                                                    QueryBuilderParameter<bool? > isProtected = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> tagIds = null, string alias = null, SkipDirective skipDirective = null,
		                                                    IncludeDirective include = null)
		{
			// Trace: companyId, minSize and isActive supplied gives args = [CompanyId, MinSize,
			// IsActive]. The remaining nine optional filters are each skipped by their own check,
			// and entries appear in the order of the Add calls below.
			var args = new List<QueryBuilderArgumentInfo>();
			// CompanyId is always sent, even when it is null.
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			if (searchedName != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchedName", ArgumentValue = searchedName });
			// names is a sequence of strings wrapped in one QueryBuilderParameter. It goes in as a
			// single Names entry and can be supplied together with SearchedName.
			if (names != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Names", ArgumentValue = names });
			// The two date bounds are checked separately, so either can be sent without the other.
			// No comparison between them is made here.
			if (creationDateFrom != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CreationDateFrom", ArgumentValue = creationDateFrom });
			if (creationDateTo != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CreationDateTo", ArgumentValue = creationDateTo });
			// Likewise, MinSize and MaxSize are checked separately, and whatever pair of values
			// the caller gives is passed through as given.
			if (minSize != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"MinSize", ArgumentValue = minSize });
			if (maxSize != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"MaxSize", ArgumentValue = maxSize });
			// Capitalised Skip and Take, as in the share history methods, so the paging names on
			// this field differ from those on the collection-segment fields.
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Take", ArgumentValue = take });
			if (isActive != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsActive", ArgumentValue = isActive });
			if (isProtected != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsProtected", ArgumentValue = isProtected });
			// tagIds holds nullable Guids and is added as one TagIds entry.
			if (tagIds != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TagIds", ArgumentValue = tagIds });
			return WithObjectField(@"GetAttachmentShareList", alias, getAttachmentShareListResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentShareList()
		{
			return ExceptField(@"GetAttachmentShareList");
		}
		/// <summary>
		/// One required InvoiceId entry. Unlike the share methods around it, this field is keyed by
		/// an invoice id rather than by ShareId.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentShareProtectionInfo(GetAttachmentShareProtectionInfoResponseQueryBuilder getAttachmentShareProtectionInfoResponseQueryBuilder, QueryBuilderParameter<Guid? > invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			return WithObjectField(@"GetAttachmentShareProtectionInfo", alias, getAttachmentShareProtectionInfoResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentShareProtectionInfo()
		{
			return ExceptField(@"GetAttachmentShareProtectionInfo");
		}
		/// <summary>
		/// Same argument handling as WithGetAttachmentShareHistory: ShareId always, then
		/// capitalised Skip and Take when supplied. Trace: skip alone gives [ShareId, Skip].
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentShareRecipientActionHistory(GetAttachmentShareRecipientActionHistoryResponseQueryBuilder getAttachmentShareRecipientActionHistoryResponseQueryBuilder, QueryBuilderParameter<Guid? > shareId, QueryBuilderParameter<int? > skip = null,
		                                                                      QueryBuilderParameter<int? > take = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ShareId", ArgumentValue = shareId });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Take", ArgumentValue = take });
			return WithObjectField(@"GetAttachmentShareRecipientActionHistory", alias, getAttachmentShareRecipientActionHistoryResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentShareRecipientActionHistory()
		{
			return ExceptField(@"GetAttachmentShareRecipientActionHistory");
		}
		/// <summary>
		/// AttachmentShareIds is required and sent as a list. IsActive is optional.
		/// </summary>
		public QueryQueryBuilder WithGetAttachmentSharesTags(GetAttachmentSharesTagsResponseQueryBuilder getAttachmentSharesTagsResponseQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> attachmentShareIds, QueryBuilderParameter<bool? > isActive = null,
		                                                     string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Trace: attachmentShareIds and isActive both supplied gives [AttachmentShareIds,
			// IsActive]; leaving isActive out gives [AttachmentShareIds].
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"AttachmentShareIds", ArgumentValue = attachmentShareIds });
			if (isActive != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsActive", ArgumentValue = isActive });
			return WithObjectField(@"GetAttachmentSharesTags", alias, getAttachmentSharesTagsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachmentSharesTags()
		{
			return ExceptField(@"GetAttachmentSharesTags");
		}
		/// <summary>
		/// One required InvoiceId entry, the same key used by WithGetAttachmentShareProtectionInfo.
		/// </summary>
		public QueryQueryBuilder WithGetAttachments(GetAttachmentsResponseQueryBuilder getAttachmentsResponseQueryBuilder, QueryBuilderParameter<Guid? > invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			return WithObjectField(@"GetAttachments", alias, getAttachmentsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAttachments()
		{
			return ExceptField(@"GetAttachments");
		}
		/// <summary>
		/// EnumName is optional. When it is null the argument is omitted, and the server decides
		/// what to return.
		/// </summary>
		public QueryQueryBuilder WithGetBitEnumValues(GetBitEnumValuesResponseQueryBuilder getBitEnumValuesResponseQueryBuilder, QueryBuilderParameter<string> enumName = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The only argument is optional, and the GetBitEnumValues entry has no
			// RequiresParameters flag. Leaving enumName out yields an empty list.
			var args = new List<QueryBuilderArgumentInfo>();
			if (enumName != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"EnumName", ArgumentValue = enumName });
			return WithObjectField(@"GetBitEnumValues", alias, getBitEnumValuesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetBitEnumValues()
		{
			return ExceptField(@"GetBitEnumValues");
		}
		/// <summary>
		/// Paging here uses long values, not int, and "take" is rendered before "skip".
		/// </summary>
		public QueryQueryBuilder WithGetCompaniesForOrganisation(GetCompaniesForOrganisationResponseQueryBuilder getCompaniesForOrganisationResponseQueryBuilder, QueryBuilderParameter<string> searchText = null,
		                                                         QueryBuilderParameter<long? > take = null, QueryBuilderParameter<long? > skip = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null,
		                                                         IncludeDirective include = null)
		{
			// Trace: searchText and skip supplied gives [SearchText, skip]; take and skip supplied
			// gives [take, skip], take first. The order argument here is a single ItemsOrderInput,
			// not a sequence of sort inputs as in the collection segments.
			var args = new List<QueryBuilderArgumentInfo>();
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetCompaniesForOrganisation", alias, getCompaniesForOrganisationResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetCompaniesForOrganisation()
		{
			return ExceptField(@"GetCompaniesForOrganisation");
		}
		
		/// <summary>
		/// This is marked obsolete. The message names GetCompaniesForOrganisation and
		/// GetStatisticsForCompany as the replacements. The metadata also flags CompanyStatistics
		/// with IsDeprecated.
		/// </summary>
		[Obsolete(@"To zapytanie zostało zastąpione. Proszę używać zapytań GetCompaniesForOrganisation i GetStatisticsForCompany zamiast CompanyStatistics.")]
		public QueryQueryBuilder WithCompanyStatistics(GetCompanyStatisticsResponseQueryBuilder getCompanyStatisticsResponseQueryBuilder, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<long? > take = null,
		                                               QueryBuilderParameter<long? > skip = null, QueryBuilderParameter<Guid? > tenantIdFilter = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null,
		                                               IncludeDirective include = null)
		{
			// Same argument handling as WithGetCompaniesForOrganisation, with TenantIdFilter
			// placed between skip and order. Trace: take and tenantIdFilter supplied gives [take,
			// TenantIdFilter].
			var args = new List<QueryBuilderArgumentInfo>();
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			// TenantIdFilter exists only on this obsolete field. The replacement fields have no
			// such argument.
			if (tenantIdFilter != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"TenantIdFilter", ArgumentValue = tenantIdFilter });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"CompanyStatistics", alias, getCompanyStatisticsResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		/// <summary>
		/// Only the With method carries the Obsolete attribute; this removal method has none.
		/// </summary>
		public QueryQueryBuilder ExceptCompanyStatistics()
		{
			return ExceptField(@"CompanyStatistics");
		}
		/// <summary>
		/// take and skip are required long values here. They always go into the query, with 0 and 0
		/// being valid values. The optional filters come before them in the rendered order.
		/// </summary>
		public QueryQueryBuilder WithGetContractors(GetContractorsSegmentQueryBuilder getContractorsSegmentQueryBuilder, QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<ContractorFiltersFieldsInput> contractorFiltersFields = null,
		                                            QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: take 50 and skip 0, with nothing else, gives [take, skip]. Adding searchText
			// gives [SearchText, take, skip], and adding contractorFiltersFields as well gives
			// [ContractorFiltersFields, SearchText, take, skip]. take and skip have no defaults,
			// so both must always be supplied.
			var args = new List<QueryBuilderArgumentInfo>();
			if (contractorFiltersFields != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ContractorFiltersFields", ArgumentValue = contractorFiltersFields });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			// The always-present paging arguments are placed after the optional filters. This
			// ordering is cosmetic only.
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetContractors", alias, getContractorsSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetContractors()
		{
			return ExceptField(@"GetContractors");
		}
		/// <summary>
		/// Argument-free. GetCurrentSchemaVersion has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithGetCurrentSchemaVersion(GetCurrentSchemaVersionResponseQueryBuilder getCurrentSchemaVersionResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetCurrentSchemaVersion", alias, getCurrentSchemaVersionResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetCurrentSchemaVersion()
		{
			return ExceptField(@"GetCurrentSchemaVersion");
		}
		/// <summary>
		/// Argument-free. The sub-builder alone shapes the GetEArchiveNotifications selection.
		/// </summary>
		public QueryQueryBuilder WithGetEArchiveNotifications(GetEArchiveNotificationsResponseQueryBuilder getEArchiveNotificationsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetEArchiveNotifications", alias, getEArchiveNotificationsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetEArchiveNotifications()
		{
			return ExceptField(@"GetEArchiveNotifications");
		}
		/// <summary>
		/// Argument-free, like the notifications field above, but with the settings sub-builder
		/// type.
		/// </summary>
		public QueryQueryBuilder WithGetEArchiveSettings(GetEArchiveSettingsResponseQueryBuilder getEArchiveSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetEArchiveSettings", alias, getEArchiveSettingsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetEArchiveSettings()
		{
			return ExceptField(@"GetEArchiveSettings");
		}
		/// <summary>
		/// Same optional EnumName handling as WithGetBitEnumValues, for a different field and
		/// response type.
		/// </summary>
		public QueryQueryBuilder WithGetEnumValues(GetEnumValuesResponseQueryBuilder getEnumValuesResponseQueryBuilder, QueryBuilderParameter<string> enumName = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (enumName != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"EnumName", ArgumentValue = enumName });
			return WithObjectField(@"GetEnumValues", alias, getEnumValuesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetEnumValues()
		{
			return ExceptField(@"GetEnumValues");
		}
		/// <summary>
		/// InvoiceIds is required and sent as a list of nullable Guids. Format, content mode and
		/// token are optional.
		/// </summary>
		public QueryQueryBuilder WithGetInvoiceFileContentActionGroup(GetInvoiceFileContentActionGroupTypeQueryBuilder getInvoiceFileContentActionGroupTypeQueryBuilder,
		                                                              QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoiceIds, QueryBuilderParameter<InvoiceFileType? > invoiceFormat = null, QueryBuilderParameter<FileInvoiceContentMode? > fileInvoiceContentMode = null,
		                                                              QueryBuilderParameter<string> token = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Trace: invoiceIds plus token gives [InvoiceIds, Token]; adding invoiceFormat gives
			// [InvoiceIds, InvoiceFormat, Token]. InvoiceIds has no default and always comes
			// first.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
			if (invoiceFormat != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceFormat", ArgumentValue = invoiceFormat });
			if (fileInvoiceContentMode != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FileInvoiceContentMode", ArgumentValue = fileInvoiceContentMode });
			if (token != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Token", ArgumentValue = token });
			return WithObjectField(@"GetInvoiceFileContentActionGroup", alias, getInvoiceFileContentActionGroupTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoiceFileContentActionGroup()
		{
			return ExceptField(@"GetInvoiceFileContentActionGroup");
		}
		public QueryQueryBuilder WithGetInvoiceFileContentSingle(GetInvoiceFileContentSingleTypeQueryBuilder getInvoiceFileContentSingleTypeQueryBuilder, QueryBuilderParameter<Guid? > invoiceId,
		                                                         QueryBuilderParameter<string> token = null, QueryBuilderParameter<FileInvoiceContentMode? > fileInvoiceContentMode = null, string alias = null, SkipDirective skip = null,
		                                                         IncludeDirective include = null)
		{
			// The optional pair is ordered Token then FileInvoiceContentMode, the reverse of
			// WithGetInvoiceFileContentActionGroup. The single-invoice field also has no
			// InvoiceFormat argument.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			if (token != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Token", ArgumentValue = token });
			if (fileInvoiceContentMode != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FileInvoiceContentMode", ArgumentValue = fileInvoiceContentMode });
			return WithObjectField(@"GetInvoiceFileContentSingle", alias, getInvoiceFileContentSingleTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoiceFileContentSingle()
		{
			return ExceptField(@"GetInvoiceFileContentSingle");
		}
		/// <summary>
		/// FiltersFields, take and skip are all required. Only order is optional.
		/// </summary>
		public QueryQueryBuilder WithGetInvoicesExtended(GetInvoicesExtendedSegmentQueryBuilder getInvoicesExtendedSegmentQueryBuilder, QueryBuilderParameter<ExtendedFiltersFieldsInput> filtersFields,
		                                                 QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: filtersFields, take 20 and skip 40 gives [FiltersFields, take, skip];
			// supplying order adds a fourth entry. This field has no SearchText argument, unlike
			// WithGetInvoices.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetInvoicesExtended", alias, getInvoicesExtendedSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoicesExtended()
		{
			return ExceptField(@"GetInvoicesExtended");
		}
		public QueryQueryBuilder WithGetInvoicesParticipant(GetInvoicesParticipantSegmentQueryBuilder getInvoicesParticipantSegmentQueryBuilder, QueryBuilderParameter<ParticipantFiltersFieldsInput> filtersFields,
		                                                    QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null,
		                                                    IncludeDirective include = null)
		{
			// Trace: without searchText the list is [FiltersFields, take, skip]; with it,
			// SearchText sits between FiltersFields and take.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetInvoicesParticipant", alias, getInvoicesParticipantSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoicesParticipant()
		{
			return ExceptField(@"GetInvoicesParticipant");
		}
		public QueryQueryBuilder WithGetInvoices(GetInvoicesSegmentQueryBuilder getInvoicesSegmentQueryBuilder, QueryBuilderParameter<FiltersFieldsInput> filtersFields, QueryBuilderParameter<long > take,
		                                         QueryBuilderParameter<long > skip, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Same argument handling as WithGetInvoicesParticipant, but the filter type is
			// FiltersFieldsInput. Trace: searchText and order supplied gives [FiltersFields,
			// SearchText, take, skip, order].
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetInvoices", alias, getInvoicesSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoices()
		{
			return ExceptField(@"GetInvoices");
		}
		/// <summary>
		/// ReportFileType is rendered first. The rest mirrors WithGetInvoices.
		/// </summary>
		public QueryQueryBuilder WithGetInvoicesReport(InvoicesReportTypeQueryBuilder invoicesReportTypeQueryBuilder, QueryBuilderParameter<ReportFileTypeEnum> reportFileType, QueryBuilderParameter<FiltersFieldsInput> filtersFields,
		                                               QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null,
		                                               IncludeDirective include = null)
		{
			// Trace: the minimum call gives [ReportFileType, FiltersFields, take, skip]; supplying
			// both optional arguments makes six entries.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ReportFileType", ArgumentValue = reportFileType });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetInvoicesReport", alias, invoicesReportTypeQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoicesReport()
		{
			return ExceptField(@"GetInvoicesReport");
		}
		public QueryQueryBuilder WithGetInvoiceTransactionConfirmationGroup(GetInvoiceTransactionConfirmationGroupTypeQueryBuilder getInvoiceTransactionConfirmationGroupTypeQueryBuilder,
		                                                                    QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoiceIds, QueryBuilderParameter<FileInvoiceContentMode? > fileInvoiceContentMode = null, string alias = null, SkipDirective skip = null,
		                                                                    IncludeDirective include = null)
		{
			// Trace: invoiceIds alone gives [InvoiceIds]; adding fileInvoiceContentMode gives
			// [InvoiceIds, FileInvoiceContentMode].
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
			if (fileInvoiceContentMode != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FileInvoiceContentMode", ArgumentValue = fileInvoiceContentMode });
			return WithObjectField(@"GetInvoiceTransactionConfirmationGroup", alias, getInvoiceTransactionConfirmationGroupTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoiceTransactionConfirmationGroup()
		{
			return ExceptField(@"GetInvoiceTransactionConfirmationGroup");
		}
		public QueryQueryBuilder WithGetInvoiceTransactionConfirmationSingle(GetInvoiceTransactionConfirmationSingleTypeQueryBuilder getInvoiceTransactionConfirmationSingleTypeQueryBuilder, QueryBuilderParameter<Guid? > invoiceId,
		                                                                     QueryBuilderParameter<FileInvoiceContentMode? > fileInvoiceContentMode = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Single-invoice counterpart of the group method: InvoiceId always,
			// FileInvoiceContentMode only when supplied.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			if (fileInvoiceContentMode != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FileInvoiceContentMode", ArgumentValue = fileInvoiceContentMode });
			return WithObjectField(@"GetInvoiceTransactionConfirmationSingle", alias, getInvoiceTransactionConfirmationSingleTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoiceTransactionConfirmationSingle()
		{
			return ExceptField(@"GetInvoiceTransactionConfirmationSingle");
		}
		
		/// <summary>
		/// This is obsolete. The message points to GetInvoicesParticipant as the replacement, and
		/// the metadata flags the field with IsDeprecated.
		/// </summary>
		[Obsolete(@"Zastąpione przez query GetInvoicesParticipant")]
		public QueryQueryBuilder WithGetIssuerInvoices(GetIssuerInvoicesSegmentQueryBuilder getIssuerInvoicesSegmentQueryBuilder, QueryBuilderParameter<FiltersFieldsIssuerInput> filtersFields, QueryBuilderParameter<long > take,
		                                               QueryBuilderParameter<long > skip, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null,
		                                               IncludeDirective include = null)
		{
			// Same sequence as WithGetInvoices, with FiltersFieldsIssuerInput as the filter type.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetIssuerInvoices", alias, getIssuerInvoicesSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		/// <summary>
		/// Not marked obsolete itself; only the With method carries the attribute.
		/// </summary>
		public QueryQueryBuilder ExceptGetIssuerInvoices()
		{
			return ExceptField(@"GetIssuerInvoices");
		}
		/// <summary>
		/// Unlike the other invoice lists, take and skip here are int values, not long. The filter
		/// argument name is lowercase "filterFields".
		/// </summary>
		public QueryQueryBuilder WithGetKSeFCertificates(GetKSeFCertificatesResponseQueryBuilder getKSeFCertificatesResponseQueryBuilder, QueryBuilderParameter<int > take, QueryBuilderParameter<int > skip,
		                                                 QueryBuilderParameter<CertificateFilterFieldsInput> filterFields = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: take 10 and skip 0 alone give [take, skip]; adding filterFields puts it
			// first. take and skip are QueryBuilderParameter<int> with no defaults.
			var args = new List<QueryBuilderArgumentInfo>();
			if (filterFields != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"filterFields", ArgumentValue = filterFields });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetKSeFCertificates", alias, getKSeFCertificatesResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetKSeFCertificates()
		{
			return ExceptField(@"GetKSeFCertificates");
		}

		/// <summary>
		/// This is obsolete. The message says it concerns a schema version, FA(1), that is no
		/// longer in force. The method name uses "Dto", but the field string must stay
		/// "GetKSeFInvoiceDTO".
		/// </summary>
		[Obsolete(@"Dotyczy nieobowiązującej wersji schemy FA(1)")]
		public QueryQueryBuilder WithGetKSeFInvoiceDto(FakturaQueryBuilder fakturaQueryBuilder, QueryBuilderParameter<Guid? > invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required InvoiceId entry. FakturaQueryBuilder is the sub-builder recorded for
			// GetKSeFInvoiceDTO in AllFieldMetadata.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			return WithObjectField(@"GetKSeFInvoiceDTO", alias, fakturaQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// The removed field name must match the metadata entry "GetKSeFInvoiceDTO", not the
		/// method's casing.
		/// </summary>
		public QueryQueryBuilder ExceptGetKSeFInvoiceDto()
		{
			return ExceptField(@"GetKSeFInvoiceDTO");
		}
		/// <summary>
		/// Not marked obsolete, unlike the DTO and DTOV3 methods, and its metadata entry has no
		/// IsDeprecated flag. The method is cased Dtov2 while the field string is
		/// GetKSeFInvoiceDTOV2.
		/// </summary>
		public QueryQueryBuilder WithGetKSeFInvoiceDtov2(FakturaV2QueryBuilder fakturaV2QueryBuilder, QueryBuilderParameter<Guid? > invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			return WithObjectField(@"GetKSeFInvoiceDTOV2", alias, fakturaV2QueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetKSeFInvoiceDtov2()
		{
			// Uses GetKSeFInvoiceDTOV2, with uppercase DTOV2, to match the string in
			// WithGetKSeFInvoiceDtov2.
			return ExceptField(@"GetKSeFInvoiceDTOV2");
		}
		
		/// <summary>
		/// This is obsolete. The message points to GetKSeFInvoicesBatchDTOV3, which returns
		/// invoices together in a ZIP archive.
		/// </summary>
		[Obsolete(@"Należy używać metody GetKSeFInvoicesBatchDTOV3, która zwraca faktury zbiorczo w archiwum ZIP.")]
		public QueryQueryBuilder WithGetKSeFInvoiceDtov3(FakturaV3QueryBuilder fakturaV3QueryBuilder, QueryBuilderParameter<Guid? > invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Same InvoiceId handling as the other per-invoice DTO methods. FakturaV3QueryBuilder
			// shapes the nested selection.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			return WithObjectField(@"GetKSeFInvoiceDTOV3", alias, fakturaV3QueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetKSeFInvoiceDtov3()
		{
			return ExceptField(@"GetKSeFInvoiceDTOV3");
		}
		/// <summary>
		/// This is the batch replacement for the per-invoice V3 call. It takes a list of invoice
		/// ids.
		/// </summary>
		public QueryQueryBuilder WithGetKSeFInvoicesBatchDtov3(GetKSeFInvoicesBatchDtov3ResponseQueryBuilder getKSeFInvoicesBatchDtov3ResponseQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoiceIds,
		                                                       string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required InvoiceIds entry holding a sequence of nullable Guids.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
			return WithObjectField(@"GetKSeFInvoicesBatchDTOV3", alias, getKSeFInvoicesBatchDtov3ResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetKSeFInvoicesBatchDtov3()
		{
			return ExceptField(@"GetKSeFInvoicesBatchDTOV3");
		}
		/// <summary>
		/// The method is cased "Xml", but the schema field is "GetKSeFInvoiceXML".
		/// </summary>
		public QueryQueryBuilder WithGetKSeFInvoiceXml(KSeFInvoiceXmlTypeQueryBuilder kSeFInvoiceXmlTypeQueryBuilder, QueryBuilderParameter<Guid? > invoiceId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required InvoiceId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceId", ArgumentValue = invoiceId });
			return WithObjectField(@"GetKSeFInvoiceXML", alias, kSeFInvoiceXmlTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetKSeFInvoiceXml()
		{
			// Passes GetKSeFInvoiceXML with uppercase XML, matching the entry in AllFieldMetadata.
			return ExceptField(@"GetKSeFInvoiceXML");
		}
		/// <summary>
		/// Argument-free. GetKSeFSettings has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithGetKSeFSettings(GetKSeFSettingsResponseQueryBuilder getKSeFSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetKSeFSettings", alias, getKSeFSettingsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetKSeFSettings()
		{
			return ExceptField(@"GetKSeFSettings");
		}
		/// <summary>
		/// Argument-free. The sub-builder alone shapes the GetLatestInvoicesDate selection.
		/// </summary>
		public QueryQueryBuilder WithGetLatestInvoicesDate(GetLatestInvoicesDateResponseQueryBuilder getLatestInvoicesDateResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetLatestInvoicesDate", alias, getLatestInvoicesDateResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetLatestInvoicesDate()
		{
			return ExceptField(@"GetLatestInvoicesDate");
		}
		/// <summary>
		/// DefinedTypes is optional. When it is null the argument is omitted, so the server applies
		/// its own type selection.
		/// </summary>
		public QueryQueryBuilder WithGetMissedWebsocketNotificationCount(GetMissedWebsocketNotificationCountResponseQueryBuilder getMissedWebsocketNotificationCountResponseQueryBuilder,
		                                                                 QueryBuilderParameter<System.Collections.Generic.IEnumerable<WebsocketNotificationType>> definedTypes = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			if (definedTypes != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DefinedTypes", ArgumentValue = definedTypes });
			return WithObjectField(@"GetMissedWebsocketNotificationCount", alias, getMissedWebsocketNotificationCountResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetMissedWebsocketNotificationCount()
		{
			return ExceptField(@"GetMissedWebsocketNotificationCount");
		}
		public QueryQueryBuilder WithGetMissedWebsocketSubscriptions(GetMissedWebsocketSubscriptionsResponseQueryBuilder getMissedWebsocketSubscriptionsResponseQueryBuilder,
		                                                             QueryBuilderParameter<System.Collections.Generic.IEnumerable<WebsocketNotificationType>> websocketNotificationTypes = null, string alias = null, SkipDirective skip = null,
		                                                             IncludeDirective include = null)
		{
			// The argument is named WebsocketNotificationTypes here but DefinedTypes in
			// WithGetMissedWebsocketNotificationCount, although both take a sequence of
			// WebsocketNotificationType. Each name goes in exactly as written.
			var args = new List<QueryBuilderArgumentInfo>();
			if (websocketNotificationTypes != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"WebsocketNotificationTypes", ArgumentValue = websocketNotificationTypes });
			return WithObjectField(@"GetMissedWebsocketSubscriptions", alias, getMissedWebsocketSubscriptionsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetMissedWebsocketSubscriptions()
		{
			return ExceptField(@"GetMissedWebsocketSubscriptions");
		}
		/// <summary>
		/// Argument-free. GetPackageStatistic has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithGetPackageStatistic(GetPackageStatisticSegmentQueryBuilder getPackageStatisticSegmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetPackageStatistic", alias, getPackageStatisticSegmentQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetPackageStatistic()
		{
			return ExceptField(@"GetPackageStatistic");
		}
		/// <summary>
		/// All arguments are optional here. The flag is spelt "fromKSeF" with a lowercase f, as the
		/// schema expects.
		/// </summary>
		public QueryQueryBuilder WithGetPermissionsKSeF(GetPermissionsKSeFResponseTypeQueryBuilder getPermissionsKSeFResponseTypeQueryBuilder, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<long? > take = null,
		                                                QueryBuilderParameter<long? > skip = null, QueryBuilderParameter<ItemsOrderInput> order = null, QueryBuilderParameter<CredentialFiltersFieldsInput> credentialFiltersFields = null, QueryBuilderParameter<bool? > fromKSeF = null,
		                                                string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: take and fromKSeF supplied gives [take, fromKSeF]; supplying all six gives
			// SearchText, take, skip, order, CredentialFiltersFields, fromKSeF in that order. With
			// none supplied the list is empty, which matches the missing RequiresParameters flag
			// on this field.
			var args = new List<QueryBuilderArgumentInfo>();
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			if (credentialFiltersFields != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialFiltersFields", ArgumentValue = credentialFiltersFields });
			if (fromKSeF != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"fromKSeF", ArgumentValue = fromKSeF });
			return WithObjectField(@"GetPermissionsKSeF", alias, getPermissionsKSeFResponseTypeQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetPermissionsKSeF()
		{
			return ExceptField(@"GetPermissionsKSeF");
		}
		public QueryQueryBuilder WithGetPermissionsKSeFReport(PermissionsKSeFReportTypeQueryBuilder permissionsKSeFReportTypeQueryBuilder, QueryBuilderParameter<ReportFileTypeEnum> reportFileType,
		                                                      QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<long? > take = null, QueryBuilderParameter<long? > skip = null, QueryBuilderParameter<ItemsOrderInput> order = null,
		                                                      QueryBuilderParameter<CredentialFiltersFieldsInput> credentialFiltersFields = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Same optional arguments as WithGetPermissionsKSeF minus fromKSeF, preceded by a
			// required ReportFileType. Trace: the minimum call gives [ReportFileType].
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"ReportFileType", ArgumentValue = reportFileType });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			if (credentialFiltersFields != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialFiltersFields", ArgumentValue = credentialFiltersFields });
			return WithObjectField(@"GetPermissionsKSeFReport", alias, permissionsKSeFReportTypeQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetPermissionsKSeFReport()
		{
			return ExceptField(@"GetPermissionsKSeFReport");
		}
		/// <summary>
		/// The list of operations is required. The argument name is lowercase "operations".
		/// </summary>
		public QueryQueryBuilder WithGetRateLimits(GetRateLimitsResponseQueryBuilder getRateLimitsResponseQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<ApiLimiterOperationGraphQlEnum>> operations, string alias = null,
		                                           SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required entry holding a sequence of ApiLimiterOperationGraphQlEnum values.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"operations", ArgumentValue = operations });
			return WithObjectField(@"GetRateLimits", alias, getRateLimitsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetRateLimits()
		{
			return ExceptField(@"GetRateLimits");
		}
		
		/// <summary>
		/// This is obsolete and points to GetInvoicesParticipant, in the same way as
		/// GetIssuerInvoices.
		/// </summary>
		[Obsolete(@"Zastąpione przez query GetInvoicesParticipant")]
		public QueryQueryBuilder WithGetRecipientInvoices(GetRecipientInvoicesSegmentQueryBuilder getRecipientInvoicesSegmentQueryBuilder, QueryBuilderParameter<FiltersFieldsRecipientsInput> filtersFields, QueryBuilderParameter<long > take,
		                                                  QueryBuilderParameter<long > skip, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null,
		                                                  IncludeDirective include = null)
		{
			// Same sequence as WithGetInvoices, with FiltersFieldsRecipientsInput as the filter
			// type.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetRecipientInvoices", alias, getRecipientInvoicesSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetRecipientInvoices()
		{
			return ExceptField(@"GetRecipientInvoices");
		}
		/// <summary>
		/// Argument-free. GetStatisticsForCompany has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithGetStatisticsForCompany(GetStatisticsForCompanyResponseQueryBuilder getStatisticsForCompanyResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"GetStatisticsForCompany", alias, getStatisticsForCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetStatisticsForCompany()
		{
			return ExceptField(@"GetStatisticsForCompany");
		}
		public QueryQueryBuilder WithGetTagsForCurrentCompany(GetTagsForCurrentCompanyResponseQueryBuilder getTagsForCurrentCompanyResponseQueryBuilder, QueryBuilderParameter<bool? > isActive = null, string alias = null,
		                                                      SkipDirective skip = null, IncludeDirective include = null)
		{
			// IsActive is the only argument. If it is left out, the list is empty, which fits
			// GetTagsForCurrentCompany having no RequiresParameters flag.
			var args = new List<QueryBuilderArgumentInfo>();
			if (isActive != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsActive", ArgumentValue = isActive });
			return WithObjectField(@"GetTagsForCurrentCompany", alias, getTagsForCurrentCompanyResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetTagsForCurrentCompany()
		{
			return ExceptField(@"GetTagsForCurrentCompany");
		}
		/// <summary>
		/// Both the id list and UpoFileType are required. The schema field is cased "GetUPO".
		/// </summary>
		public QueryQueryBuilder WithGetUpo(UpoTypeQueryBuilder upoTypeQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoiceIds, QueryBuilderParameter<UpoFileType> upoFileType,
		                                    string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Two required entries, InvoiceIds then UpoFileType, so the list always has length
			// two.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UpoFileType", ArgumentValue = upoFileType });
			return WithObjectField(@"GetUPO", alias, upoTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetUpo()
		{
			// Passes GetUPO with uppercase UPO, matching WithGetUpo and the metadata entry.
			return ExceptField(@"GetUPO");
		}
		public QueryQueryBuilder WithGetUserKSeFRequestForCredentials(GetUserKSeFRequestForCredentialsResponseTypeQueryBuilder getUserKSeFRequestForCredentialsResponseTypeQueryBuilder, QueryBuilderParameter<string> searchText = null,
		                                                              QueryBuilderParameter<long? > take = null, QueryBuilderParameter<long? > skip = null, QueryBuilderParameter<ItemsOrderInput> order = null,
		                                                              QueryBuilderParameter<RequestedCredentialFiltersFieldsInput> credentialFiltersFields = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Same optional sequence as WithGetPermissionsKSeFReport without the report type.
			// CredentialFiltersFields takes RequestedCredentialFiltersFieldsInput here instead of
			// CredentialFiltersFieldsInput.
			var args = new List<QueryBuilderArgumentInfo>();
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			if (credentialFiltersFields != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CredentialFiltersFields", ArgumentValue = credentialFiltersFields });
			return WithObjectField(@"GetUserKSeFRequestForCredentials", alias, getUserKSeFRequestForCredentialsResponseTypeQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetUserKSeFRequestForCredentials()
		{
			return ExceptField(@"GetUserKSeFRequestForCredentials");
		}
		/// <summary>
		/// The argument name is lowercase "notificationId". The same applies to the non-extended
		/// variant below.
		/// </summary>
		public QueryQueryBuilder WithGetWebsocketNotificationModelExtended(GetWebsocketNotificationModelExtendedResponseQueryBuilder getWebsocketNotificationModelExtendedResponseQueryBuilder, QueryBuilderParameter<Guid? > notificationId,
		                                                                   string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required notificationId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"notificationId", ArgumentValue = notificationId });
			return WithObjectField(@"GetWebsocketNotificationModelExtended", alias, getWebsocketNotificationModelExtendedResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetWebsocketNotificationModelExtended()
		{
			return ExceptField(@"GetWebsocketNotificationModelExtended");
		}
		public QueryQueryBuilder WithGetWebsocketNotificationModel(GetWebsocketNotificationModelResponseQueryBuilder getWebsocketNotificationModelResponseQueryBuilder, QueryBuilderParameter<Guid? > notificationId,
		                                                           string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Same single argument as the extended variant; only the field name and sub-builder
			// differ.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"notificationId", ArgumentValue = notificationId });
			return WithObjectField(@"GetWebsocketNotificationModel", alias, getWebsocketNotificationModelResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetWebsocketNotificationModel()
		{
			return ExceptField(@"GetWebsocketNotificationModel");
		}
		/// <summary>
		/// notificationStateType, take and skip are required. The optional filters are rendered in
		/// between them.
		/// </summary>
		public QueryQueryBuilder WithGetWebsocketNotificationsList(GetWebsocketNotificationResponseQueryBuilder getWebsocketNotificationResponseQueryBuilder, QueryBuilderParameter<WebsocketNotificationStateType> notificationStateType,
		                                                           QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<WebsocketFiltersFieldsInput> filtersFields = null,
		                                                           QueryBuilderParameter<WebsocketNotificationTypeGroup? > notificationTypeGroup = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: notificationStateType, take 20 and skip 0 give [notificationStateType, take,
			// skip]. Supplying filtersFields and notificationTypeGroup inserts FiltersFields and
			// NotificationTypeGroup after notificationStateType and before take.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"notificationStateType", ArgumentValue = notificationStateType });
			if (filtersFields != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FiltersFields", ArgumentValue = filtersFields });
			if (notificationTypeGroup != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"NotificationTypeGroup", ArgumentValue = notificationTypeGroup });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetWebsocketNotificationsList", alias, getWebsocketNotificationResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetWebsocketNotificationsList()
		{
			return ExceptField(@"GetWebsocketNotificationsList");
		}
		
		/// <summary>
		/// This is obsolete. Its message says the query is scheduled to be switched off at the end
		/// of 2026. The metadata flags Invoices with IsDeprecated.
		/// </summary>
		[Obsolete(@"Query zaplanowane do wyłączenia z końcem roku 2026")]
		public QueryQueryBuilder WithInvoices(InvoicesCollectionSegmentQueryBuilder invoicesCollectionSegmentQueryBuilder, QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null,
		                                      QueryBuilderParameter<InvoiceFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<InvoiceSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                      IncludeDirective include = null)
		{
			// Same four optional arguments as the other collection segments. Only this With method
			// is marked obsolete.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"Invoices", alias, invoicesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptInvoices()
		{
			return ExceptField(@"Invoices");
		}
		/// <summary>
		/// Argument-free. IsDownloadInvoicesRunning has no RequiresParameters flag.
		/// </summary>
		public QueryQueryBuilder WithIsDownloadInvoicesRunning(IsDownloadInvoicesRunningResultQueryBuilder isDownloadInvoicesRunningResultQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"IsDownloadInvoicesRunning", alias, isDownloadInvoicesRunningResultQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptIsDownloadInvoicesRunning()
		{
			return ExceptField(@"IsDownloadInvoicesRunning");
		}
		/// <summary>
		/// Argument-free. The method name and field string are both KSeFSessionInfo, while the
		/// sub-builder type is KSeFSessionStatusResponseTypeQueryBuilder.
		/// </summary>
		public QueryQueryBuilder WithKSeFSessionInfo(KSeFSessionStatusResponseTypeQueryBuilder kSeFSessionStatusResponseTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"KSeFSessionInfo", alias, kSeFSessionStatusResponseTypeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptKSeFSessionInfo()
		{
			return ExceptField(@"KSeFSessionInfo");
		}
		/// <summary>
		/// This method uses lowercase "invoiceIds", while GetUpo uses "InvoiceIds". Keep each name
		/// as the schema defines it.
		/// </summary>
		public QueryQueryBuilder WithRequiresSessionTerminationForUpo(RequiresSessionTerminationForUpoResultQueryBuilder requiresSessionTerminationForUpoResultQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoiceIds,
		                                                              string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required entry. The field string keeps the uppercase UPO of
			// RequiresSessionTerminationForUPO even though the method is cased Upo.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"invoiceIds", ArgumentValue = invoiceIds });
			return WithObjectField(@"RequiresSessionTerminationForUPO", alias, requiresSessionTerminationForUpoResultQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptRequiresSessionTerminationForUpo()
		{
			// Passes the uppercase UPO form, matching the metadata entry rather than the method
			// name.
			return ExceptField(@"RequiresSessionTerminationForUPO");
		}
		/// <summary>
		/// This is a scalar field with no arguments, so null is passed for the argument list.
		/// </summary>
		public QueryQueryBuilder WithSessionStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// There is no sub-builder, so alias and directives are the only per-call options.
			return WithScalarField("SessionStatus", alias, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptSessionStatus()
		{
			return ExceptField(@"SessionStatus");
		}
		public QueryQueryBuilder WithSubscribeDownloadInvoicesFromKSeF(SubscribeDownloadInvoicesFromKSeFResponseQueryBuilder subscribeDownloadInvoicesFromKSeFResponseQueryBuilder, QueryBuilderParameter<bool > internalEnabled, QueryBuilderParameter<bool > externalEnabled, QueryBuilderParameter<DateTimeRangeInput> @internal = null,
		                                                               QueryBuilderParameter<DateTimeRangeInput> external = null, QueryBuilderParameter<bool? > thirdSubjectEnabled = null, QueryBuilderParameter<DateTimeRangeInput> thirdSubject = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Trace: internalEnabled and externalEnabled with nothing else gives [internalEnabled,
			// externalEnabled]; adding an internal range gives [internalEnabled, internal,
			// externalEnabled]. Both Enabled flags are QueryBuilderParameter<bool> without
			// defaults, so they are always present.
			var args = new List<QueryBuilderArgumentInfo>();
			// Each enabled flag is rendered directly before its range. The third-subject pair is
			// fully optional.
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"internalEnabled", ArgumentValue = internalEnabled });
			// The parameter is written @internal because internal is a C# keyword; the argument
			// name stays the plain string internal.
			if (@internal != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"internal", ArgumentValue = @internal });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"externalEnabled", ArgumentValue = externalEnabled });
			if (external != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"external", ArgumentValue = external });
			// thirdSubjectEnabled and thirdSubject are checked separately, so either can be sent
			// without the other.
			if (thirdSubjectEnabled != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"thirdSubjectEnabled", ArgumentValue = thirdSubjectEnabled });
			if (thirdSubject != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"thirdSubject", ArgumentValue = thirdSubject });
			return WithObjectField(@"SubscribeDownloadInvoicesFromKSeF", alias, subscribeDownloadInvoicesFromKSeFResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptSubscribeDownloadInvoicesFromKSeF()
		{
			return ExceptField(@"SubscribeDownloadInvoicesFromKSeF");
		}
		public QueryQueryBuilder WithSubscribeGetUpo(SubscribeGetUpoResponseQueryBuilder subscribeGetUpoResponseQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoiceIds, QueryBuilderParameter<UpoFileType> upoFileType,
		                                             string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Same two required entries as WithGetUpo, under the SubscribeGetUpo field name.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceIds", ArgumentValue = invoiceIds });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"UpoFileType", ArgumentValue = upoFileType });
			return WithObjectField(@"SubscribeGetUpo", alias, subscribeGetUpoResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptSubscribeGetUpo()
		{
			return ExceptField(@"SubscribeGetUpo");
		}
		/// <summary>
		/// The argument name is "invoicesIds", with the extra s. It must stay as the schema spells
		/// it.
		/// </summary>
		public QueryQueryBuilder WithSubscribeInvoicesResend(SubscribeInvoicesResendResponseQueryBuilder subscribeInvoicesResendResponseQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoicesIds, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required entry, so the list always has length one.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"invoicesIds", ArgumentValue = invoicesIds });
			return WithObjectField(@"SubscribeInvoicesResend", alias, subscribeInvoicesResendResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptSubscribeInvoicesResend()
		{
			return ExceptField(@"SubscribeInvoicesResend");
		}
		public QueryQueryBuilder WithSubscribeInvoicesStatusCheck(SubscribeInvoicesStatusCheckResponseQueryBuilder subscribeInvoicesStatusCheckResponseQueryBuilder, QueryBuilderParameter<System.Collections.Generic.IEnumerable<Guid? >> invoicesIds,
		                                                          string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Same invoicesIds spelling and single required entry as WithSubscribeInvoicesResend.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"invoicesIds", ArgumentValue = invoicesIds });
			return WithObjectField(@"SubscribeInvoicesStatusCheck", alias, subscribeInvoicesStatusCheckResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptSubscribeInvoicesStatusCheck()
		{
			return ExceptField(@"SubscribeInvoicesStatusCheck");
		}
		/// <summary>
		/// CompanyId and DecreeId are required. AccountType is added only when supplied.
		/// </summary>
		public QueryQueryBuilder WithGetAccountsForPosting(GetAccountsForPostingResponseQueryBuilder getAccountsForPostingResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<Guid? > decreeId,
		                                                   QueryBuilderParameter<AccountTypeEnum ? > accountType = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Trace: companyId and decreeId alone give [CompanyId, DecreeId]; accountType adds a
			// third entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DecreeId", ArgumentValue = decreeId });
			if (accountType != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"AccountType", ArgumentValue = accountType });
			return WithObjectField(@"GetAccountsForPosting", alias, getAccountsForPostingResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAccountsForPosting()
		{
			return ExceptField(@"GetAccountsForPosting");
		}
		public QueryQueryBuilder WithGetAccounts(GetAccountsResponseQueryBuilder getAccountsResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<Guid? > financialYearId,
		                                         QueryBuilderParameter<InvoiceTypeGroupEnum> invoiceTypeGroup, QueryBuilderParameter<AccountTypeEnum ? > accountType = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Three required entries, CompanyId, FinancialYearId and InvoiceTypeGroup, then the
			// optional AccountType, so the list has three or four entries.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceTypeGroup", ArgumentValue = invoiceTypeGroup });
			if (accountType != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"AccountType", ArgumentValue = accountType });
			return WithObjectField(@"GetAccounts", alias, getAccountsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAccounts()
		{
			return ExceptField(@"GetAccounts");
		}
		public QueryQueryBuilder WithGetAutoPostingModuleStatus(GetAutoPostingModuleStatusQueryResponseQueryBuilder getAutoPostingModuleStatusQueryResponseQueryBuilder, string alias = null, SkipDirective skip = null,
		                                                        IncludeDirective include = null)
		{
			// Argument-free. GetAutoPostingModuleStatus has no RequiresParameters flag.
			return WithObjectField(@"GetAutoPostingModuleStatus", alias, getAutoPostingModuleStatusQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptGetAutoPostingModuleStatus()
		{
			return ExceptField(@"GetAutoPostingModuleStatus");
		}
		public QueryQueryBuilder WithGetAutoPostingSettings(GetAutoPostingSettingsResponseQueryBuilder getAutoPostingSettingsResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, string alias = null,
		                                                    SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required CompanyId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			return WithObjectField(@"GetAutoPostingSettings", alias, getAutoPostingSettingsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetAutoPostingSettings()
		{
			return ExceptField(@"GetAutoPostingSettings");
		}
		/// <summary>
		/// CompanyId and FinancialYearId are required and are rendered after the optional paging
		/// arguments.
		/// </summary>
		public QueryQueryBuilder WithGetCategoriesViewModel(GetCategoriesViewModelCollectionSegmentQueryBuilder getCategoriesViewModelCollectionSegmentQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<Guid? > financialYearId,
		                                                    QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<CategoryViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<CategoryViewModelSortInput>> order = null, string alias = null,
		                                                    SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: skip 0 and take 20 give [skip, take, CompanyId, FinancialYearId]; with paging
			// left out the list starts with CompanyId. searchText, where and order, when supplied,
			// follow in that order.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetCategoriesViewModel", alias, getCategoriesViewModelCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetCategoriesViewModel()
		{
			return ExceptField(@"GetCategoriesViewModel");
		}
		/// <summary>
		/// take and skip are required long values here, while the related view-model list uses
		/// optional int paging.
		/// </summary>
		public QueryQueryBuilder WithGetCategoryRules(GetCategoryRulesResponseQueryBuilder getCategoryRulesResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<Guid? > financialYearId,
		                                              QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<CategoryRulesFiltersInput> filters = null, QueryBuilderParameter<string> searchText = null,
		                                              QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: the minimum call gives [CompanyId, FinancialYearId, take, skip]. filters and
			// searchText, when supplied, go between FinancialYearId and take, and order goes last.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			if (filters != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Filters", ArgumentValue = filters });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetCategoryRules", alias, getCategoryRulesResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetCategoryRules()
		{
			return ExceptField(@"GetCategoryRules");
		}
		/// <summary>
		/// IsActive is a required bool. It is always sent, so false is sent explicitly rather than
		/// omitted.
		/// </summary>
		public QueryQueryBuilder WithGetCategoryRulesUsersAndPositions(GetCategoryRulesUsersAndPositionsResponseQueryBuilder getCategoryRulesUsersAndPositionsResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId,
		                                                               QueryBuilderParameter<Guid? > financialYearId, QueryBuilderParameter<bool > isActive, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Three entries on every call; companyId, financialYearId and isActive all lack
			// defaults.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"IsActive", ArgumentValue = isActive });
			return WithObjectField(@"GetCategoryRulesUsersAndPositions", alias, getCategoryRulesUsersAndPositionsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetCategoryRulesUsersAndPositions()
		{
			return ExceptField(@"GetCategoryRulesUsersAndPositions");
		}
		public QueryQueryBuilder WithGetCompanyVehicleById(GetCompanyVehicleByIdResponseQueryBuilder getCompanyVehicleByIdResponseQueryBuilder, QueryBuilderParameter<Guid? > vehicleId, string alias = null, SkipDirective skip = null,
		                                                   IncludeDirective include = null)
		{
			// One required VehicleId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"VehicleId", ArgumentValue = vehicleId });
			return WithObjectField(@"GetCompanyVehicleById", alias, getCompanyVehicleByIdResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetCompanyVehicleById()
		{
			return ExceptField(@"GetCompanyVehicleById");
		}
		/// <summary>
		/// Filters is required here and always sent, unlike the optional "where" in
		/// CompanyVehicles.
		/// </summary>
		public QueryQueryBuilder WithGetCompanyVehicles(GetCompanyVehiclesResponseQueryBuilder getCompanyVehiclesResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<CompanyVehiclesFiltersInput> filters,
		                                                QueryBuilderParameter<long > take, QueryBuilderParameter<long > skip, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<ItemsOrderInput> order = null, string alias = null,
		                                                SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// When supplied, SearchText is the first entry here, ahead of the required CompanyId.
			// Trace: the minimum call gives [CompanyId, Filters, take, skip]; with searchText it
			// becomes [SearchText, CompanyId, Filters, take, skip].
			var args = new List<QueryBuilderArgumentInfo>();
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"Filters", ArgumentValue = filters });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetCompanyVehicles", alias, getCompanyVehiclesResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetCompanyVehicles()
		{
			return ExceptField(@"GetCompanyVehicles");
		}
		/// <summary>
		/// CompanyVehicles is a separate collection-segment field from GetCompanyVehicles. It takes
		/// optional int paging and a "where" filter.
		/// </summary>
		public QueryQueryBuilder WithCompanyVehicles(CompanyVehiclesCollectionSegmentQueryBuilder companyVehiclesCollectionSegmentQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<int? > skip = null,
		                                             QueryBuilderParameter<int? > take = null, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<CompanyVehicleViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<CompanyVehicleViewModelSortInput>> order = null, string alias = null,
		                                             SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Trace: companyId alone gives [CompanyId]; supplying skip and take puts them ahead of
			// it. companyId has no default even though the paging arguments all do.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"CompanyVehicles", alias, companyVehiclesCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptCompanyVehicles()
		{
			return ExceptField(@"CompanyVehicles");
		}
		/// <summary>
		/// FromDecrees is optional and is omitted when null.
		/// </summary>
		public QueryQueryBuilder WithGetContractorsViewModel(GetContractorsViewModelCollectionSegmentQueryBuilder getContractorsViewModelCollectionSegmentQueryBuilder, QueryBuilderParameter<Guid? > companyId,
		                                                     QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null, QueryBuilderParameter<bool? > fromDecrees = null, QueryBuilderParameter<ContractorViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<ContractorViewModelSortInput>> order = null, string alias = null,
		                                                     SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Same layout as WithCompanyVehicles, with FromDecrees in place of SearchText. Trace:
			// companyId and fromDecrees give [CompanyId, FromDecrees].
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			if (fromDecrees != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FromDecrees", ArgumentValue = fromDecrees });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetContractorsViewModel", alias, getContractorsViewModelCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetContractorsViewModel()
		{
			return ExceptField(@"GetContractorsViewModel");
		}
		public QueryQueryBuilder WithGetDecreeDetails(GetDecreeDetailsQueryResponseQueryBuilder getDecreeDetailsQueryResponseQueryBuilder, QueryBuilderParameter<Guid? > decreeId, string alias = null, SkipDirective skip = null,
		                                              IncludeDirective include = null)
		{
			// One required DecreeId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DecreeId", ArgumentValue = decreeId });
			return WithObjectField(@"GetDecreeDetails", alias, getDecreeDetailsQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetDecreeDetails()
		{
			return ExceptField(@"GetDecreeDetails");
		}
		/// <summary>
		/// Both arguments are required. The invoice type group is rendered first.
		/// </summary>
		public QueryQueryBuilder WithGetDocumentTypesSettings(GetDocumentTypesSettingsQueryResponseQueryBuilder getDocumentTypesSettingsQueryResponseQueryBuilder, QueryBuilderParameter<InvoiceTypeGroupEnum> invoiceTypeGroup,
		                                                      QueryBuilderParameter<Guid? > financialYearId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceTypeGroup", ArgumentValue = invoiceTypeGroup });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			return WithObjectField(@"GetDocumentTypesSettings", alias, getDocumentTypesSettingsQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetDocumentTypesSettings()
		{
			return ExceptField(@"GetDocumentTypesSettings");
		}
		public QueryQueryBuilder WithGetFinancialYears(GetFinancialYearsResponseQueryBuilder getFinancialYearsResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, string alias = null, SkipDirective skip = null,
		                                               IncludeDirective include = null)
		{
			// One required CompanyId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			return WithObjectField(@"GetFinancialYears", alias, getFinancialYearsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetFinancialYears()
		{
			return ExceptField(@"GetFinancialYears");
		}
		public QueryQueryBuilder WithGetInvoiceDocumentTypes(GetInvoiceDocumentTypesResponseQueryBuilder getInvoiceDocumentTypesResponseQueryBuilder, QueryBuilderParameter<Guid? > financialYearId, string alias = null,
		                                                     SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required FinancialYearId entry; no CompanyId is sent for this field.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			return WithObjectField(@"GetInvoiceDocumentTypes", alias, getInvoiceDocumentTypesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetInvoiceDocumentTypes()
		{
			return ExceptField(@"GetInvoiceDocumentTypes");
		}
		/// <summary>
		/// This method uses lowercase "reportFileType", while the invoice and permission reports
		/// use "ReportFileType".
		/// </summary>
		public QueryQueryBuilder WithGetPostingInvoicesReport(GetPostingInvoicesReportResponseQueryBuilder getPostingInvoicesReportResponseQueryBuilder, QueryBuilderParameter<ReportFileTypeEnum> reportFileType, QueryBuilderParameter<int? > skip = null,
		                                                      QueryBuilderParameter<int? > take = null, QueryBuilderParameter<GetPostingInvoicesReportFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<GetPostingInvoicesReportSortInput>> order = null, string alias = null, SkipDirective skipDirective = null,
		                                                      IncludeDirective include = null)
		{
			// Trace: reportFileType alone gives [reportFileType]. skip and take follow when
			// supplied, then where and order, so the optional part is the collection-segment set
			// with int paging.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"reportFileType", ArgumentValue = reportFileType });
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetPostingInvoicesReport", alias, getPostingInvoicesReportResponseQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetPostingInvoicesReport()
		{
			return ExceptField(@"GetPostingInvoicesReport");
		}
		public QueryQueryBuilder WithGetPostingInvoicesViewModel(GetPostingInvoicesViewModelCollectionSegmentQueryBuilder getPostingInvoicesViewModelCollectionSegmentQueryBuilder, QueryBuilderParameter<Guid? > companyId,
		                                                         QueryBuilderParameter<int? > skip = null, QueryBuilderParameter<int? > take = null, QueryBuilderParameter<string> searchText = null, QueryBuilderParameter<DecreeViewModelFilterInput> where = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<DecreeViewModelSortInput>> order = null,
		                                                         string alias = null, SkipDirective skipDirective = null, IncludeDirective include = null)
		{
			// Same layout as WithCompanyVehicles: optional paging first, then the required
			// CompanyId, then SearchText, where and order when supplied.
			var args = new List<QueryBuilderArgumentInfo>();
			if (skip != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"skip", ArgumentValue = skip });
			if (take != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"take", ArgumentValue = take });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			if (searchText != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"SearchText", ArgumentValue = searchText });
			if (where != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"where", ArgumentValue = where });
			if (order != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"order", ArgumentValue = order });
			return WithObjectField(@"GetPostingInvoicesViewModel", alias, getPostingInvoicesViewModelCollectionSegmentQueryBuilder, new GraphQlDirective[] { skipDirective, include }, args);
		}
		public QueryQueryBuilder ExceptGetPostingInvoicesViewModel()
		{
			return ExceptField(@"GetPostingInvoicesViewModel");
		}
		/// <summary>
		/// DecreeId and CompanyId are required. Each change list is sent only when supplied, so an
		/// unsupplied list is omitted rather than sent empty.
		/// </summary>
		public QueryQueryBuilder WithGetRecalculatedDecree(GetRecalculatedDecreeResponseQueryBuilder getRecalculatedDecreeResponseQueryBuilder, QueryBuilderParameter<Guid? > decreeId, QueryBuilderParameter<Guid? > companyId,
		                                                   QueryBuilderParameter<System.Collections.Generic.IEnumerable<PositionCategoryChangeRequestInput>> positionCategoryChanges = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<CategoryAccountChangeRequestInput>> categoryAccountChanges = null, QueryBuilderParameter<System.Collections.Generic.IEnumerable<PositionAccountChangeRequestInput>> positionAccountChanges = null,
		                                                   QueryBuilderParameter<System.Collections.Generic.IEnumerable<PositionVehicleUsageTypeChangeRequestInput>> positionVehicleUsageTypeChanges = null, string alias = null, SkipDirective skip = null,
		                                                   IncludeDirective include = null)
		{
			// Trace: decreeId, companyId and categoryAccountChanges give [DecreeId, CompanyId,
			// CategoryAccountChanges]. Each change sequence goes in as one entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"DecreeId", ArgumentValue = decreeId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			if (positionCategoryChanges != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionCategoryChanges", ArgumentValue = positionCategoryChanges });
			if (categoryAccountChanges != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CategoryAccountChanges", ArgumentValue = categoryAccountChanges });
			if (positionAccountChanges != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionAccountChanges", ArgumentValue = positionAccountChanges });
			if (positionVehicleUsageTypeChanges != null)
				args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"PositionVehicleUsageTypeChanges", ArgumentValue = positionVehicleUsageTypeChanges });
			return WithObjectField(@"GetRecalculatedDecree", alias, getRecalculatedDecreeResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetRecalculatedDecree()
		{
			return ExceptField(@"GetRecalculatedDecree");
		}
		public QueryQueryBuilder WithGetRequiredConfigurationStatus(GetRequiredConfigurationStatusResponseQueryBuilder getRequiredConfigurationStatusResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, string alias = null,
		                                                            SkipDirective skip = null, IncludeDirective include = null)
		{
			// One required CompanyId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			return WithObjectField(@"GetRequiredConfigurationStatus", alias, getRequiredConfigurationStatusResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetRequiredConfigurationStatus()
		{
			return ExceptField(@"GetRequiredConfigurationStatus");
		}
		public QueryQueryBuilder WithGetSettlements(GetSettlementsResponseQueryBuilder getSettlementsResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<Guid? > financialYearId,
		                                            QueryBuilderParameter<InvoiceTypeGroupEnum> invoiceTypeGroup, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Three required entries, in the same order as the first three of WithGetAccounts,
			// with no optional AccountType.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"FinancialYearId", ArgumentValue = financialYearId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"InvoiceTypeGroup", ArgumentValue = invoiceTypeGroup });
			return WithObjectField(@"GetSettlements", alias, getSettlementsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetSettlements()
		{
			return ExceptField(@"GetSettlements");
		}
		public QueryQueryBuilder WithGetVatRegistries(GetVatRegistriesResponseQueryBuilder getVatRegistriesResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, string alias = null, SkipDirective skip = null,
		                                              IncludeDirective include = null)
		{
			// One required CompanyId entry.
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			return WithObjectField(@"GetVatRegistries", alias, getVatRegistriesResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptGetVatRegistries()
		{
			return ExceptField(@"GetVatRegistries");
		}
		/// <summary>
		/// Both the company and the registration number are required.
		/// </summary>
		public QueryQueryBuilder WithLicensePlateExists(LicensePlateExistsResponseQueryBuilder licensePlateExistsResponseQueryBuilder, QueryBuilderParameter<Guid? > companyId, QueryBuilderParameter<string> registrationNumber, string alias = null,
		                                                SkipDirective skip = null, IncludeDirective include = null)
		{
			// The list is always [CompanyId, RegistrationNumber].
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"CompanyId", ArgumentValue = companyId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"RegistrationNumber", ArgumentValue = registrationNumber });
			return WithObjectField(@"LicensePlateExists", alias, licensePlateExistsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptLicensePlateExists()
		{
			return ExceptField(@"LicensePlateExists");
		}
		public QueryQueryBuilder WithCurrentEnvironment(CurrentEnvironmentViewModelQueryBuilder currentEnvironmentViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Argument-free. CurrentEnvironment has no RequiresParameters flag.
			return WithObjectField(@"CurrentEnvironment", alias, currentEnvironmentViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptCurrentEnvironment()
		{
			return ExceptField(@"CurrentEnvironment");
		}
		public QueryQueryBuilder WithMyEnvironments(MyEnvironmentsViewModelResponseQueryBuilder myEnvironmentsViewModelResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Argument-free. The sub-builder alone shapes the MyEnvironments selection.
			return WithObjectField(@"MyEnvironments", alias, myEnvironmentsViewModelResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptMyEnvironments()
		{
			return ExceptField(@"MyEnvironments");
		}
		public QueryQueryBuilder WithPlatformVersion(PlatformVersionQueryResponseQueryBuilder platformVersionQueryResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Argument-free. PlatformVersion is the last entry in AllFieldMetadata.
			return WithObjectField(@"PlatformVersion", alias, platformVersionQueryResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public QueryQueryBuilder ExceptPlatformVersion()
		{
			// Passes the literal PlatformVersion, the same string used by WithPlatformVersion and
			// the table.
			return ExceptField(@"PlatformVersion");
		}
	}
}
