/*
 * Defines typed GraphQL selection builders for six object types: company, role, API key view
 * model, cloud application service model, cloud service view model and Salesforce account info.
 * Each class names its GraphQL type and keeps one static table of field metadata. For every field
 * in that table it offers a With method, which adds the field through a base helper, and an Except
 * method, which hands the same field name to ExceptField. Scalar fields go through
 * WithScalarField. Fields whose metadata names a child builder type go through WithObjectField,
 * which takes that child builder as an argument. Every With method packs its optional skip and
 * include directives into a two-element array and passes null as the last argument.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Builds selections for the "Company" type. The generic argument is the class itself, so the
	/// base helpers return CompanyQueryBuilder and calls can be chained, for example new
	/// CompanyQueryBuilder().WithId().WithName().ExceptIsDemo().
	/// </summary>
	public class CompanyQueryBuilder : GraphQlQueryBuilder<CompanyQueryBuilder>
	{
		/// <summary>
		/// The GraphQL type name is a literal and is not derived from the class name, so it must
		/// follow the schema's spelling exactly.
		/// </summary>
		protected override string TypeName => "Company";

		/// <summary>
		/// Returns the shared static table rather than a per-instance list, so every
		/// CompanyQueryBuilder reports the same twenty entries. Exposing it as IReadOnlyList keeps
		/// callers from changing entries through this property.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Field names here use schema spelling and match the literals in the With and Except
		/// methods below. An entry with IsComplex and a QueryBuilderType names the child builder
		/// its With method takes; for example, Tenant pairs with TenantResponseQueryBuilder.
		/// AvailableServices is flagged IsComplex but names no builder type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Name", },
			new GraphQlFieldMetadata { Name = "Identifier", },
			new GraphQlFieldMetadata { Name = "IdentifierType", },
			new GraphQlFieldMetadata { Name = "VatNumberUE", },
			new GraphQlFieldMetadata { Name = "Tenant", IsComplex = true, QueryBuilderType = typeof(TenantResponseQueryBuilder), },
			new GraphQlFieldMetadata { Name = "TenantId", },
			new GraphQlFieldMetadata { Name = "RoleAssignments", IsComplex = true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder), },
			new GraphQlFieldMetadata { Name = "IsDemo", },
			new GraphQlFieldMetadata { Name = "Address", IsComplex = true, QueryBuilderType = typeof(AddressQueryBuilder), },
			new GraphQlFieldMetadata { Name = "IsMainCompany", },
			new GraphQlFieldMetadata { Name = "NIP", },
			new GraphQlFieldMetadata { Name = "CloudServiceAvailibilities", IsComplex = true, QueryBuilderType = typeof(CloudServiceAvailabilityCompanyQueryBuilder), },
			new GraphQlFieldMetadata { Name = "AppStream", IsComplex = true, QueryBuilderType = typeof(AppStreamQueryBuilder), },
			new GraphQlFieldMetadata { Name = "Users", IsComplex = true, QueryBuilderType = typeof(UserQueryBuilder), },
			new GraphQlFieldMetadata { Name = "Id", },
			new GraphQlFieldMetadata { Name = "CreatedAt", },
			new GraphQlFieldMetadata { Name = "CreatedBy", },
			new GraphQlFieldMetadata { Name = "ModifiedAt", },
			new GraphQlFieldMetadata { Name = "ModifiedBy", },
			new GraphQlFieldMetadata { Name = "AvailableServices", IsComplex = true, },
		};

		/// <summary>
		/// Adds the scalar field Name. The alias, skip and include arguments are forwarded
		/// unchanged, so a bare WithName() passes a null alias and a directive array holding two
		/// nulls.
		/// </summary>
		public CompanyQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array always has exactly two slots, in skip-then-include order, even
			// when both are null. The trailing null fills the base helper's last parameter, and no
			// With method in this file sets it.
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Takes no arguments and passes only the schema field name. The literal must stay
		/// identical to the one used by WithName, or the two methods would refer to different
		/// fields.
		/// </summary>
		public CompanyQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		/// <summary>
		/// Same scalar pattern as WithName. Only the field-name literal differs.
		/// </summary>
		public CompanyQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptIdentifier()
		{
			return ExceptField("Identifier");
		}

		public CompanyQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptIdentifierType()
		{
			return ExceptField("IdentifierType");
		}

		/// <summary>
		/// The method name ends in "Ue", but the literal sent is "VatNumberUE". Only the literal,
		/// which matches the metadata table, reaches the base builder, so renaming the method
		/// leaves the query unchanged.
		/// </summary>
		public CompanyQueryBuilder WithVatNumberUe(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("VatNumberUE", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Uses the same "VatNumberUE" literal as WithVatNumberUe, not the method's spelling.
		/// </summary>
		public CompanyQueryBuilder ExceptVatNumberUe()
		{
			return ExceptField("VatNumberUE");
		}

		/// <summary>
		/// An object field: the caller supplies a TenantResponseQueryBuilder, whose own With calls
		/// describe what to select inside Tenant. The parameter type matches the QueryBuilderType
		/// recorded for Tenant in the table.
		/// </summary>
		public CompanyQueryBuilder WithTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The argument order differs from WithScalarField: the child builder sits between the
			// alias and the directive array.
			return WithObjectField("Tenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptTenant()
		{
			return ExceptField("Tenant");
		}

		/// <summary>
		/// TenantId is a plain scalar, separate from the Tenant object field. These methods do not
		/// check one another, so a query may select both.
		/// </summary>
		public CompanyQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptTenantId()
		{
			return ExceptField("TenantId");
		}

		/// <summary>
		/// Nests a RoleAssignmentQueryBuilder under RoleAssignments, matching the QueryBuilderType
		/// in the table entry.
		/// </summary>
		public CompanyQueryBuilder WithRoleAssignments(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("RoleAssignments", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Removes RoleAssignments by name alone. The child builder passed to WithRoleAssignments
		/// is not needed here.
		/// </summary>
		public CompanyQueryBuilder ExceptRoleAssignments()
		{
			return ExceptField("RoleAssignments");
		}

		public CompanyQueryBuilder WithIsDemo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptIsDemo()
		{
			return ExceptField("IsDemo");
		}

		/// <summary>
		/// Nests an AddressQueryBuilder's selection under Address, following the same object-field
		/// pattern as WithTenant.
		/// </summary>
		public CompanyQueryBuilder WithAddress(AddressQueryBuilder addressQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Address", alias, addressQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptAddress()
		{
			return ExceptField("Address");
		}

		public CompanyQueryBuilder WithIsMainCompany(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsMainCompany", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptIsMainCompany()
		{
			return ExceptField("IsMainCompany");
		}

		/// <summary>
		/// Sends the all-caps literal "NIP". SalesforceAccountInfoQueryBuilder sends "Nip" for its
		/// own type, so each builder keeps its own type's spelling.
		/// </summary>
		public CompanyQueryBuilder WithNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("NIP", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptNip()
		{
			return ExceptField("NIP");
		}

		/// <summary>
		/// The method name, the literal and the table entry all share the spelling
		/// "CloudServiceAvailibilities". The child builder type is
		/// CloudServiceAvailabilityCompanyQueryBuilder.
		/// </summary>
		public CompanyQueryBuilder WithCloudServiceAvailibilities(CloudServiceAvailabilityCompanyQueryBuilder cloudServiceAvailabilityCompanyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("CloudServiceAvailibilities", alias, cloudServiceAvailabilityCompanyQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptCloudServiceAvailibilities()
		{
			return ExceptField("CloudServiceAvailibilities");
		}

		/// <summary>
		/// Nests an AppStreamQueryBuilder under AppStream.
		/// </summary>
		public CompanyQueryBuilder WithAppStream(AppStreamQueryBuilder appStreamQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("AppStream", alias, appStreamQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptAppStream()
		{
			return ExceptField("AppStream");
		}

		/// <summary>
		/// Nests a UserQueryBuilder under Users. Its argument order matches the other object-field
		/// methods: child builder, alias, then directives.
		/// </summary>
		public CompanyQueryBuilder WithUsers(UserQueryBuilder userQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Users", alias, userQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptUsers()
		{
			return ExceptField("Users");
		}

		/// <summary>
		/// Id and the four audit fields that follow use the same scalar pattern. RoleQueryBuilder
		/// repeats them with identical literals.
		/// </summary>
		public CompanyQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		public CompanyQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

		public CompanyQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}

		public CompanyQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		public CompanyQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CompanyQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}

		/// <summary>
		/// Requested through WithScalarField with no child builder. The table marks
		/// AvailableServices IsComplex without a QueryBuilderType, so no builder type is available
		/// for this method to accept.
		/// </summary>
		public CompanyQueryBuilder WithAvailableServices(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("AvailableServices", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Excluded by name, the same way as the scalar fields.
		/// </summary>
		public CompanyQueryBuilder ExceptAvailableServices()
		{
			return ExceptField("AvailableServices");
		}
	}

	/// <summary>
	/// Builds selections for the "Role" type. All eight table entries are scalar, so every With
	/// method goes through WithScalarField and none takes a child builder.
	/// </summary>
	public class RoleQueryBuilder : GraphQlQueryBuilder<RoleQueryBuilder>
	{
		/// <summary>
		/// The literal must match the schema's type name, which is "Role" here.
		/// </summary>
		protected override string TypeName => "Role";

		/// <summary>
		/// Shares one static table across all RoleQueryBuilder instances, the same way
		/// CompanyQueryBuilder does.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Eight scalar entries. The last five use the same names as the matching Company entries.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Name", },
			new GraphQlFieldMetadata { Name = "SystemType", },
			new GraphQlFieldMetadata { Name = "BusinessName", },
			new GraphQlFieldMetadata { Name = "Id", },
			new GraphQlFieldMetadata { Name = "CreatedAt", },
			new GraphQlFieldMetadata { Name = "CreatedBy", },
			new GraphQlFieldMetadata { Name = "ModifiedAt", },
			new GraphQlFieldMetadata { Name = "ModifiedBy", },
		};

		/// <summary>
		/// With no arguments, this forwards alias null and a two-null directive array.
		/// </summary>
		public RoleQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		/// <summary>
		/// Sends the literal "SystemType" unchanged, in the same spelling as the table entry.
		/// </summary>
		public RoleQueryBuilder WithSystemType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SystemType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptSystemType()
		{
			return ExceptField("SystemType");
		}

		/// <summary>
		/// Sends "BusinessName". This field is separate from Name, and selecting one does not
		/// select the other.
		/// </summary>
		public RoleQueryBuilder WithBusinessName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("BusinessName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptBusinessName()
		{
			return ExceptField("BusinessName");
		}

		/// <summary>
		/// Id, CreatedAt, CreatedBy, ModifiedAt and ModifiedBy follow the same scalar pattern as
		/// their Company counterparts.
		/// </summary>
		public RoleQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		public RoleQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

		public RoleQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}

		public RoleQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		public RoleQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RoleQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}
	}

	/// <summary>
	/// Builds selections for the "ApiKeyViewModel" type. Like RoleQueryBuilder, it has only scalar
	/// fields, seven in all, and no nested builders.
	/// </summary>
	public class ApiKeyViewModelQueryBuilder : GraphQlQueryBuilder<ApiKeyViewModelQueryBuilder>
	{
		protected override string TypeName => "ApiKeyViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Seven scalar entries. None is flagged IsComplex or IsDeprecated.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Id", },
			new GraphQlFieldMetadata { Name = "Key", },
			new GraphQlFieldMetadata { Name = "Name", },
			new GraphQlFieldMetadata { Name = "CreatedAt", },
			new GraphQlFieldMetadata { Name = "CompanyName", },
			new GraphQlFieldMetadata { Name = "IsActive", },
			new GraphQlFieldMetadata { Name = "CreatedBy", },
		};

		public ApiKeyViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
		/// Sends "Key" as a scalar. CloudApplicationServiceModelQueryBuilder also has a Key field,
		/// but each builder's table is separate.
		/// </summary>
		public ApiKeyViewModelQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptKey()
		{
			return ExceptField("Key");
		}

		public ApiKeyViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		public ApiKeyViewModelQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

		/// <summary>
		/// CompanyName is a plain scalar here, not a nested Company selection.
		/// </summary>
		public ApiKeyViewModelQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CompanyName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptCompanyName()
		{
			return ExceptField("CompanyName");
		}

		/// <summary>
		/// IsActive carries no Obsolete attribute in this builder. It is deprecated only in
		/// CloudServiceViewModelQueryBuilder's table.
		/// </summary>
		public ApiKeyViewModelQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptIsActive()
		{
			return ExceptField("IsActive");
		}

		public ApiKeyViewModelQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ApiKeyViewModelQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}
	}

	/// <summary>
	/// Builds selections for the "CloudApplicationServiceModel" type. It has one nested field,
	/// Metadata; the other five fields are scalars.
	/// </summary>
	public class CloudApplicationServiceModelQueryBuilder : GraphQlQueryBuilder<CloudApplicationServiceModelQueryBuilder>
	{
		protected override string TypeName => "CloudApplicationServiceModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Metadata is the only entry with IsComplex, and it names
		/// CloudApplicationMetadataQueryBuilder as its child builder type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Key", },
			new GraphQlFieldMetadata { Name = "ApplicationState", },
			new GraphQlFieldMetadata { Name = "Metadata", IsComplex = true, QueryBuilderType = typeof(CloudApplicationMetadataQueryBuilder), },
			new GraphQlFieldMetadata { Name = "Package", },
			new GraphQlFieldMetadata { Name = "ExpiredDate", },
			new GraphQlFieldMetadata { Name = "DaysLeft", },
		};

		public CloudApplicationServiceModelQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudApplicationServiceModelQueryBuilder ExceptKey()
		{
			return ExceptField("Key");
		}

		public CloudApplicationServiceModelQueryBuilder WithApplicationState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ApplicationState", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudApplicationServiceModelQueryBuilder ExceptApplicationState()
		{
			return ExceptField("ApplicationState");
		}

		/// <summary>
		/// Takes a CloudApplicationMetadataQueryBuilder whose selection is placed under Metadata.
		/// The child builder comes before the alias in the argument list.
		/// </summary>
		public CloudApplicationServiceModelQueryBuilder WithMetadata(CloudApplicationMetadataQueryBuilder cloudApplicationMetadataQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Metadata", alias, cloudApplicationMetadataQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Removes Metadata by name. No child builder is involved.
		/// </summary>
		public CloudApplicationServiceModelQueryBuilder ExceptMetadata()
		{
			return ExceptField("Metadata");
		}

		public CloudApplicationServiceModelQueryBuilder WithPackage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Package", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudApplicationServiceModelQueryBuilder ExceptPackage()
		{
			return ExceptField("Package");
		}

		public CloudApplicationServiceModelQueryBuilder WithExpiredDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ExpiredDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudApplicationServiceModelQueryBuilder ExceptExpiredDate()
		{
			return ExceptField("ExpiredDate");
		}

		/// <summary>
		/// DaysLeft and ExpiredDate are independent scalars. These methods do not tie one to the
		/// other.
		/// </summary>
		public CloudApplicationServiceModelQueryBuilder WithDaysLeft(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DaysLeft", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudApplicationServiceModelQueryBuilder ExceptDaysLeft()
		{
			return ExceptField("DaysLeft");
		}
	}

	/// <summary>
	/// Builds selections for the "CloudServiceViewModel" type. Two fields are deprecated in its
	/// table, and their With methods carry Obsolete attributes that point to replacement fields.
	/// </summary>
	public class CloudServiceViewModelQueryBuilder : GraphQlQueryBuilder<CloudServiceViewModelQueryBuilder>
	{
		protected override string TypeName => "CloudServiceViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// IsEnabled and IsActive are marked IsDeprecated. CloudServiceDeleteRequest is the only
		/// nested entry, using CloudServiceDeleteRequestsQueryBuilder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Code", },
			new GraphQlFieldMetadata { Name = "Name", },
			new GraphQlFieldMetadata { Name = "IsEnabled", IsDeprecated = true, },
			new GraphQlFieldMetadata { Name = "ModuleIsActive", },
			new GraphQlFieldMetadata { Name = "IsActive", IsDeprecated = true, },
			new GraphQlFieldMetadata { Name = "UserHasAccess", },
			new GraphQlFieldMetadata { Name = "Url", },
			new GraphQlFieldMetadata { Name = "CloudServiceDeleteRequest", IsComplex = true, QueryBuilderType = typeof(CloudServiceDeleteRequestsQueryBuilder), },
			new GraphQlFieldMetadata { Name = "IsTrial", },
			new GraphQlFieldMetadata { Name = "TrialActivatedAt", },
			new GraphQlFieldMetadata { Name = "TrialActivatedBy", },
			new GraphQlFieldMetadata { Name = "CloudServiceActivatedAt", },
			new GraphQlFieldMetadata { Name = "ExpiredDate", },
			new GraphQlFieldMetadata { Name = "ShopUrl", },
		};

		public CloudServiceViewModelQueryBuilder WithCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Code", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptCode()
		{
			return ExceptField("Code");
		}

		public CloudServiceViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		/// <summary>
		/// An ObsoleteAttribute with only a message produces a compiler warning, not an error, so
		/// existing callers still build. The message names ModuleIsActive as the field to use
		/// instead.
		/// </summary>
		[Obsolete("This property is obsolete. Use ModuleIsActive property instead.")]
		public CloudServiceViewModelQueryBuilder WithIsEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsEnabled", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Has no Obsolete attribute, so leaving out the deprecated IsEnabled field raises no
		/// warning.
		/// </summary>
		public CloudServiceViewModelQueryBuilder ExceptIsEnabled()
		{
			return ExceptField("IsEnabled");
		}

		/// <summary>
		/// The replacement named by WithIsEnabled's Obsolete message. It is an ordinary scalar with
		/// no deprecation flag.
		/// </summary>
		public CloudServiceViewModelQueryBuilder WithModuleIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModuleIsActive", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptModuleIsActive()
		{
			return ExceptField("ModuleIsActive");
		}

		/// <summary>
		/// Also warn-only. Its message points to UserHasAccess, not ModuleIsActive.
		/// </summary>
		[Obsolete("This property is obsolete. Use UserHasAccess property instead.")]
		public CloudServiceViewModelQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Like ExceptIsEnabled, it carries no Obsolete attribute.
		/// </summary>
		public CloudServiceViewModelQueryBuilder ExceptIsActive()
		{
			return ExceptField("IsActive");
		}

		public CloudServiceViewModelQueryBuilder WithUserHasAccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("UserHasAccess", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptUserHasAccess()
		{
			return ExceptField("UserHasAccess");
		}

		public CloudServiceViewModelQueryBuilder WithUrl(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Url", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptUrl()
		{
			return ExceptField("Url");
		}

		/// <summary>
		/// The field name is singular but the builder type is plural,
		/// CloudServiceDeleteRequestsQueryBuilder. The parameter type matches the table's
		/// QueryBuilderType.
		/// </summary>
		public CloudServiceViewModelQueryBuilder WithCloudServiceDeleteRequest(CloudServiceDeleteRequestsQueryBuilder cloudServiceDeleteRequestsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("CloudServiceDeleteRequest", alias, cloudServiceDeleteRequestsQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptCloudServiceDeleteRequest()
		{
			return ExceptField("CloudServiceDeleteRequest");
		}

		/// <summary>
		/// IsTrial, TrialActivatedAt and TrialActivatedBy are separate scalars. Selecting one does
		/// not pull in the others.
		/// </summary>
		public CloudServiceViewModelQueryBuilder WithIsTrial(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsTrial", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptIsTrial()
		{
			return ExceptField("IsTrial");
		}

		public CloudServiceViewModelQueryBuilder WithTrialActivatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TrialActivatedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptTrialActivatedAt()
		{
			return ExceptField("TrialActivatedAt");
		}

		public CloudServiceViewModelQueryBuilder WithTrialActivatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TrialActivatedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptTrialActivatedBy()
		{
			return ExceptField("TrialActivatedBy");
		}

		public CloudServiceViewModelQueryBuilder WithCloudServiceActivatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CloudServiceActivatedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptCloudServiceActivatedAt()
		{
			return ExceptField("CloudServiceActivatedAt");
		}

		/// <summary>
		/// Uses the same "ExpiredDate" literal as CloudApplicationServiceModelQueryBuilder, but for
		/// the CloudServiceViewModel type.
		/// </summary>
		public CloudServiceViewModelQueryBuilder WithExpiredDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ExpiredDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptExpiredDate()
		{
			return ExceptField("ExpiredDate");
		}

		public CloudServiceViewModelQueryBuilder WithShopUrl(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ShopUrl", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public CloudServiceViewModelQueryBuilder ExceptShopUrl()
		{
			return ExceptField("ShopUrl");
		}
	}

	/// <summary>
	/// Builds selections for the "SalesforceAccountInfo" type. It has seven scalar fields and no
	/// nested builders.
	/// </summary>
	public class SalesforceAccountInfoQueryBuilder : GraphQlQueryBuilder<SalesforceAccountInfoQueryBuilder>
	{
		protected override string TypeName => "SalesforceAccountInfo";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Nip is spelled in mixed case here, unlike Company's "NIP". IsBR keeps two capitals at
		/// the end.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Nip", },
			new GraphQlFieldMetadata { Name = "Name", },
			new GraphQlFieldMetadata { Name = "Street", },
			new GraphQlFieldMetadata { Name = "City", },
			new GraphQlFieldMetadata { Name = "PostalCode", },
			new GraphQlFieldMetadata { Name = "Country", },
			new GraphQlFieldMetadata { Name = "IsBR", },
		};

		/// <summary>
		/// Sends "Nip" exactly as in this type's table. Copying the Company method would send "NIP"
		/// instead.
		/// </summary>
		public SalesforceAccountInfoQueryBuilder WithNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Nip", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SalesforceAccountInfoQueryBuilder ExceptNip()
		{
			return ExceptField("Nip");
		}

		public SalesforceAccountInfoQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SalesforceAccountInfoQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		/// <summary>
		/// Street, City, PostalCode and Country are separate scalars. These methods do not group
		/// them into an object.
		/// </summary>
		public SalesforceAccountInfoQueryBuilder WithStreet(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Street", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SalesforceAccountInfoQueryBuilder ExceptStreet()
		{
			return ExceptField("Street");
		}

		public SalesforceAccountInfoQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("City", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SalesforceAccountInfoQueryBuilder ExceptCity()
		{
			return ExceptField("City");
		}

		public SalesforceAccountInfoQueryBuilder WithPostalCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PostalCode", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SalesforceAccountInfoQueryBuilder ExceptPostalCode()
		{
			return ExceptField("PostalCode");
		}

		public SalesforceAccountInfoQueryBuilder WithCountry(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Country", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SalesforceAccountInfoQueryBuilder ExceptCountry()
		{
			return ExceptField("Country");
		}

		/// <summary>
		/// The method ends in "Br", but the literal sent is "IsBR", matching the table entry.
		/// </summary>
		public SalesforceAccountInfoQueryBuilder WithIsBr(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsBR", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Must use the same "IsBR" literal as WithIsBr, not the method's spelling.
		/// </summary>
		public SalesforceAccountInfoQueryBuilder ExceptIsBr()
		{
			return ExceptField("IsBR");
		}
	}
}
