/*
 * Defines fluent GraphQL selection-set builders for nine object types, each a subclass of
 * GraphQlQueryBuilder<T> closed over itself, so every With and Except call returns the concrete
 * builder and calls can be chained. Each With method passes the base class a literal field name,
 * an optional alias, and a two-slot directive array holding skip and include. Each Except method
 * passes only the name to ExceptField. Object-valued fields take a child builder for the nested
 * type, and each class's static AllFieldMetadata table repeats the same names, marking nested ones
 * with IsComplex and QueryBuilderType. Nothing here checks that the field strings, child builder
 * types and metadata entries match, so they must be kept in step by hand.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Builds selections over five scalar fields; every member follows the same With/Except pairing
	/// used by the other builders in this namespace, so any change made here is usually needed in
	/// all of them.
	/// </summary>
	public class AttachmentShareTagQueryBuilder : GraphQlQueryBuilder<AttachmentShareTagQueryBuilder>
	{
		/// <summary>
		/// Supplies the schema type name to the base class through the override; it must equal the
		/// server's type name exactly, character for character, because it is a plain literal with
		/// no lookup behind it.
		/// </summary>
		protected override string TypeName => "AttachmentShareTag";

		/// <summary>
		/// Exposes the shared static table rather than a per-instance copy, so every builder of
		/// this class, and every read of the property, sees the same array object.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Passes the literal "Id" with the caller's alias and an array that always has two slots,
		/// skip first and include second; a call with no arguments yields alias null and the array
		/// { null, null }, and WithId("tagKey") yields alias "tagKey" with the same two nulls.
		/// </summary>
		public AttachmentShareTagQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The trailing null is passed positionally for every scalar field in this file, so
			// scalar selections here never supply anything in that last slot.
			return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Removes by the same literal used in WithId, so the two strings must stay identical or
		/// the exclusion will name a field that was never selected.
		/// </summary>
		public AttachmentShareTagQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}
	
		/// <summary>
		/// Same shape as WithId; the alias lets one query request TagId under a different key in
		/// the response, which matters when a parent selects this type more than once.
		/// </summary>
		public AttachmentShareTagQueryBuilder WithTagId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TagId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Mirrors WithTagId by name only; no alias or directive is needed because exclusion is
		/// keyed on the field name alone.
		/// </summary>
		public AttachmentShareTagQueryBuilder ExceptTagId()
		{
			return ExceptField("TagId");
		}
	
		public AttachmentShareTagQueryBuilder WithTagName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TagName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AttachmentShareTagQueryBuilder ExceptTagName()
		{
			return ExceptField("TagName");
		}
	
		/// <summary>
		/// Selects the scalar AttachmentShareId; the string here must match the corresponding
		/// metadata entry below.
		/// </summary>
		public AttachmentShareTagQueryBuilder WithAttachmentShareId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("AttachmentShareId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AttachmentShareTagQueryBuilder ExceptAttachmentShareId()
		{
			return ExceptField("AttachmentShareId");
		}
	
		/// <summary>
		/// Last scalar selector of this type; its position matches the last entry in
		/// AllFieldMetadata, keeping the table in the same order as the methods.
		/// </summary>
		public AttachmentShareTagQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AttachmentShareTagQueryBuilder ExceptIsActive()
		{
			return ExceptField("IsActive");
		}
				
		/// <summary>
		/// Static readonly fixes the array reference for the life of the type, while its entries
		/// are ordinary objects; each of the five entries only sets Name because this type has no
		/// nested objects.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Entries here carry neither IsComplex nor QueryBuilderType, so they describe
				// plain scalar leaves.
				Name = "Id",
			},
			new GraphQlFieldMetadata
			{
				Name = "TagId",
			},
			new GraphQlFieldMetadata
			{
				Name = "TagName",
			},
			new GraphQlFieldMetadata
			{
				Name = "AttachmentShareId",
			},
			new GraphQlFieldMetadata
			{
				Name = "IsActive",
			},
			};
	}

	/// <summary>
	/// Builds a selection over a two-field key/value type, Key and Value, both scalar; it has the
	/// smallest field table in the file.
	/// </summary>
	public class KeyValuePairOfStringAndStringQueryBuilder : GraphQlQueryBuilder<KeyValuePairOfStringAndStringQueryBuilder>
	{
		/// <summary>
		/// Type name literal read by the base class; it must match the server's name for this pair
		/// type.
		/// </summary>
		protected override string TypeName => "KeyValuePairOfStringAndString";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Selects Key with the same alias-plus-two-directive pattern; because both fields are
		/// scalar, no child builder is ever needed for this type.
		/// </summary>
		public KeyValuePairOfStringAndStringQueryBuilder WithKey(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public KeyValuePairOfStringAndStringQueryBuilder ExceptKey()
		{
			return ExceptField("Key");
		}
	
		/// <summary>
		/// Selects Value; pairing WithKey and WithValue selects the entire type, equivalent to
		/// listing every entry in AllFieldMetadata.
		/// </summary>
		public KeyValuePairOfStringAndStringQueryBuilder WithValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Value", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public KeyValuePairOfStringAndStringQueryBuilder ExceptValue()
		{
			return ExceptField("Value");
		}
				
		/// <summary>
		/// Two entries, Key then Value, in the same order as the selector methods above.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				Name = "Key",
			},
			new GraphQlFieldMetadata
			{
				Name = "Value",
			},
			};
	}

	/// <summary>
	/// Builds selections over a tenant assignment whose CompanyAssignments field nests
	/// CompanyInfoViewModel objects; apart from that child builder type it has the same fields as
	/// TenantAssignmentViewModelQueryBuilder below.
	/// </summary>
	public class TenantAssignmentWithCompanyInfoViewModelQueryBuilder : GraphQlQueryBuilder<TenantAssignmentWithCompanyInfoViewModelQueryBuilder>
	{
		protected override string TypeName => "TenantAssignmentWithCompanyInfoViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for TenantId, following the shared pattern of literal name, alias and a
		/// skip/include array.
		/// </summary>
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder ExceptTenantId()
		{
			return ExceptField("TenantId");
		}
	
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder WithTenantName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TenantName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder ExceptTenantName()
		{
			return ExceptField("TenantName");
		}
	
		/// <summary>
		/// The Obsolete attribute makes every call to WithRoleName produce a compiler warning;
		/// ExceptRoleName below carries no attribute, so excluding the field compiles without one.
		/// </summary>
		[Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder WithRoleName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("RoleName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Lets a caller drop RoleName from a selection without touching the obsolete selector.
		/// </summary>
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder ExceptRoleName()
		{
			return ExceptField("RoleName");
		}
	
		/// <summary>
		/// Scalar selector for Status, which also appears, as a separate literal, in several other
		/// builders in this file.
		/// </summary>
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}
	
		/// <summary>
		/// An object field cannot be selected without saying which of its subfields to fetch, so
		/// the caller must pass a configured CompanyInfoViewModelQueryBuilder; the base receives it
		/// through WithObjectField along with the same alias and directives.
		/// </summary>
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder WithCompanyAssignments(global::Lorvomex.GraphQL.ClientApi.CompanyInfoViewModelQueryBuilder companyInfoViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The child builder type accepted here must agree with QueryBuilderType in the
			// CompanyAssignments metadata entry, or the table and the selector will describe
			// different nested types.
			return WithObjectField("CompanyAssignments", alias, companyInfoViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Removing CompanyAssignments drops the whole nested selection, since exclusion works on
		/// the field name only.
		/// </summary>
		public TenantAssignmentWithCompanyInfoViewModelQueryBuilder ExceptCompanyAssignments()
		{
			return ExceptField("CompanyAssignments");
		}
				
		/// <summary>
		/// Five entries: RoleName is flagged IsDeprecated to match the Obsolete selector, and
		/// CompanyAssignments is flagged IsComplex with its child builder type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Scalar entries set only Name; deprecation and complexity flags stay at their
				// defaults.
				Name = "TenantId",
			},
			new GraphQlFieldMetadata
			{
				Name = "TenantName",
			},
			new GraphQlFieldMetadata
			{
				Name = "RoleName",
				IsDeprecated = true,
			},
			new GraphQlFieldMetadata
			{
				Name = "Status",
			},
			new GraphQlFieldMetadata
			{
				Name = "CompanyAssignments",
				IsComplex = true,
				QueryBuilderType = typeof(CompanyInfoViewModelQueryBuilder),
			},
			};
	}

	/// <summary>
	/// Same five fields as the builder above, except that CompanyAssignments nests
	/// CompanyAssignmentViewModel objects instead of CompanyInfoViewModel objects.
	/// </summary>
	public class TenantAssignmentViewModelQueryBuilder : GraphQlQueryBuilder<TenantAssignmentViewModelQueryBuilder>
	{
		/// <summary>
		/// Distinct type name literal; it is the only thing, besides the child builder type, that
		/// separates this class from the one above.
		/// </summary>
		protected override string TypeName => "TenantAssignmentViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for TenantId, identical in shape to the one above.
		/// </summary>
		public TenantAssignmentViewModelQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentViewModelQueryBuilder ExceptTenantId()
		{
			return ExceptField("TenantId");
		}
	
		public TenantAssignmentViewModelQueryBuilder WithTenantName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TenantName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentViewModelQueryBuilder ExceptTenantName()
		{
			return ExceptField("TenantName");
		}
	
		/// <summary>
		/// Carries the same Obsolete message as the matching method above, so callers of either
		/// tenant builder get the same warning.
		/// </summary>
		[Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
		public TenantAssignmentViewModelQueryBuilder WithRoleName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("RoleName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Not marked obsolete, so excluding RoleName stays warning-free.
		/// </summary>
		public TenantAssignmentViewModelQueryBuilder ExceptRoleName()
		{
			return ExceptField("RoleName");
		}
	
		/// <summary>
		/// Scalar selector for Status.
		/// </summary>
		public TenantAssignmentViewModelQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentViewModelQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}
	
		/// <summary>
		/// Takes a CompanyAssignmentViewModelQueryBuilder; passing a builder of the other tenant
		/// type's child will not compile because the parameter is typed.
		/// </summary>
		public TenantAssignmentViewModelQueryBuilder WithCompanyAssignments(global::Lorvomex.GraphQL.ClientApi.CompanyAssignmentViewModelQueryBuilder companyAssignmentViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Forwards the child builder to WithObjectField with the field name, alias and
			// directive array.
			return WithObjectField("CompanyAssignments", alias, companyAssignmentViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public TenantAssignmentViewModelQueryBuilder ExceptCompanyAssignments()
		{
			return ExceptField("CompanyAssignments");
		}
				
		/// <summary>
		/// Mirrors the table above, with CompanyAssignments pointing at
		/// CompanyAssignmentViewModelQueryBuilder to match the selector's parameter type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Scalar entry; only Name is set.
				Name = "TenantId",
			},
			new GraphQlFieldMetadata
			{
				Name = "TenantName",
			},
			new GraphQlFieldMetadata
			{
				Name = "RoleName",
				IsDeprecated = true,
			},
			new GraphQlFieldMetadata
			{
				Name = "Status",
			},
			new GraphQlFieldMetadata
			{
				Name = "CompanyAssignments",
				IsComplex = true,
				QueryBuilderType = typeof(CompanyAssignmentViewModelQueryBuilder),
			},
			};
	}

	/// <summary>
	/// Builds selections over a contractor record with twelve fields: eight plain scalars, three
	/// nested objects (WhiteListStatus, Emails, Phones), and an Id plus audit-style timestamp and
	/// user fields.
	/// </summary>
	public class ContractorsDtoQueryBuilder : GraphQlQueryBuilder<ContractorsDtoQueryBuilder>
	{
		/// <summary>
		/// Type name literal for the contractor type.
		/// </summary>
		protected override string TypeName => "ContractorsDto";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for CompanyId.
		/// </summary>
		public ContractorsDtoQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptCompanyId()
		{
			return ExceptField("CompanyId");
		}
	
		/// <summary>
		/// Scalar selector for Identifier, separate from the Id field selected further down.
		/// </summary>
		public ContractorsDtoQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptIdentifier()
		{
			return ExceptField("Identifier");
		}
	
		/// <summary>
		/// Scalar selector for Name; the string "Name" here is a GraphQL field name and unrelated
		/// to GraphQlFieldMetadata.Name except that the metadata entry stores it.
		/// </summary>
		public ContractorsDtoQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}
	
		/// <summary>
		/// Scalar selector for SupplierType.
		/// </summary>
		public ContractorsDtoQueryBuilder WithSupplierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SupplierType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptSupplierType()
		{
			return ExceptField("SupplierType");
		}
	
		/// <summary>
		/// Nested selection: the caller supplies a WhiteListStatusDtoModelQueryBuilder describing
		/// which status subfields to return.
		/// </summary>
		public ContractorsDtoQueryBuilder WithWhiteListStatus(global::Lorvomex.GraphQL.ClientApi.WhiteListStatusDtoModelQueryBuilder whiteListStatusDtoModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("WhiteListStatus", alias, whiteListStatusDtoModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptWhiteListStatus()
		{
			return ExceptField("WhiteListStatus");
		}
	
		/// <summary>
		/// Nested selection over ContractorSettingsEmail objects; the child builder decides which
		/// email subfields come back.
		/// </summary>
		public ContractorsDtoQueryBuilder WithEmails(global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailQueryBuilder contractorSettingsEmailQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Emails", alias, contractorSettingsEmailQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptEmails()
		{
			return ExceptField("Emails");
		}
	
		/// <summary>
		/// Nested selection over ContractorSettingsPhone objects, following the same object-field
		/// pattern as Emails.
		/// </summary>
		public ContractorsDtoQueryBuilder WithPhones(global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneQueryBuilder contractorSettingsPhoneQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Phones", alias, contractorSettingsPhoneQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptPhones()
		{
			return ExceptField("Phones");
		}
	
		/// <summary>
		/// Scalar selector for Id, placed after the nested fields to keep the same order as the
		/// metadata table.
		/// </summary>
		public ContractorsDtoQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}
	
		/// <summary>
		/// Scalar selector for CreatedAt; it and the three audit selectors after it follow the
		/// identical scalar pattern.
		/// </summary>
		public ContractorsDtoQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}
	
		public ContractorsDtoQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}
	
		public ContractorsDtoQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}
	
		public ContractorsDtoQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public ContractorsDtoQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}
				
		/// <summary>
		/// Twelve entries in method order; exactly three set IsComplex, and each of those names the
		/// same builder type its With method accepts.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// First scalar entry; scalar entries set only Name.
				Name = "CompanyId",
			},
			new GraphQlFieldMetadata
			{
				Name = "Identifier",
			},
			new GraphQlFieldMetadata
			{
				Name = "Name",
			},
			new GraphQlFieldMetadata
			{
				Name = "SupplierType",
			},
			new GraphQlFieldMetadata
			{
				Name = "WhiteListStatus",
				IsComplex = true,
				QueryBuilderType = typeof(WhiteListStatusDtoModelQueryBuilder),
			},
			new GraphQlFieldMetadata
			{
				Name = "Emails",
				IsComplex = true,
				QueryBuilderType = typeof(ContractorSettingsEmailQueryBuilder),
			},
			new GraphQlFieldMetadata
			{
				Name = "Phones",
				IsComplex = true,
				QueryBuilderType = typeof(ContractorSettingsPhoneQueryBuilder),
			},
			new GraphQlFieldMetadata
			{
				Name = "Id",
			},
			new GraphQlFieldMetadata
			{
				Name = "CreatedAt",
			},
			new GraphQlFieldMetadata
			{
				Name = "CreatedBy",
			},
			new GraphQlFieldMetadata
			{
				Name = "ModifiedAt",
			},
			new GraphQlFieldMetadata
			{
				Name = "ModifiedBy",
			},
			};
	}

	/// <summary>
	/// Builds selections over a ten-field automatic invoice-fetching settings type; every field is
	/// scalar, so no method takes a child builder.
	/// </summary>
	public class AutoFetchingInvoicesQueryBuilder : GraphQlQueryBuilder<AutoFetchingInvoicesQueryBuilder>
	{
		/// <summary>
		/// Type name literal for the fetching settings type.
		/// </summary>
		protected override string TypeName => "AutoFetchingInvoices";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for Status; the three boolean-sounding Enabled fields that follow use
		/// the same pattern, and their value types are not fixed here.
		/// </summary>
		public AutoFetchingInvoicesQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}
	
		public AutoFetchingInvoicesQueryBuilder WithInternalEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("InternalEnabled", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptInternalEnabled()
		{
			return ExceptField("InternalEnabled");
		}
	
		public AutoFetchingInvoicesQueryBuilder WithExternalEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ExternalEnabled", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptExternalEnabled()
		{
			return ExceptField("ExternalEnabled");
		}
	
		public AutoFetchingInvoicesQueryBuilder WithThirdSubjectEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ThirdSubjectEnabled", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptThirdSubjectEnabled()
		{
			return ExceptField("ThirdSubjectEnabled");
		}
	
		/// <summary>
		/// Scalar selector for Type; the name is a schema field and has no relation to System.Type.
		/// </summary>
		public AutoFetchingInvoicesQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptType()
		{
			return ExceptField("Type");
		}
	
		/// <summary>
		/// Scalar selector for Minutes.
		/// </summary>
		public AutoFetchingInvoicesQueryBuilder WithMinutes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Minutes", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptMinutes()
		{
			return ExceptField("Minutes");
		}
	
		public AutoFetchingInvoicesQueryBuilder WithLastModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptLastModifiedBy()
		{
			return ExceptField("LastModifiedBy");
		}
	
		public AutoFetchingInvoicesQueryBuilder WithLastModifiedDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptLastModifiedDate()
		{
			return ExceptField("LastModifiedDate");
		}
	
		/// <summary>
		/// Scalar selector for DownloadLimitDate, a field this type has that the sending settings
		/// type below lacks.
		/// </summary>
		public AutoFetchingInvoicesQueryBuilder WithDownloadLimitDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DownloadLimitDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptDownloadLimitDate()
		{
			return ExceptField("DownloadLimitDate");
		}
	
		public AutoFetchingInvoicesQueryBuilder WithDay(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Day", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoFetchingInvoicesQueryBuilder ExceptDay()
		{
			return ExceptField("Day");
		}
				
		/// <summary>
		/// Ten scalar entries in the same order as the selectors above.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Scalar entry; only Name is set.
				Name = "Status",
			},
			new GraphQlFieldMetadata
			{
				Name = "InternalEnabled",
			},
			new GraphQlFieldMetadata
			{
				Name = "ExternalEnabled",
			},
			new GraphQlFieldMetadata
			{
				Name = "ThirdSubjectEnabled",
			},
			new GraphQlFieldMetadata
			{
				Name = "Type",
			},
			new GraphQlFieldMetadata
			{
				Name = "Minutes",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedBy",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedDate",
			},
			new GraphQlFieldMetadata
			{
				Name = "DownloadLimitDate",
			},
			new GraphQlFieldMetadata
			{
				Name = "Day",
			},
			};
	}

	/// <summary>
	/// Builds selections over a six-field automatic invoice-sending settings type; its fields are a
	/// subset of the fetching type's names, but the two classes share no code.
	/// </summary>
	public class AutoSendingInvoicesQueryBuilder : GraphQlQueryBuilder<AutoSendingInvoicesQueryBuilder>
	{
		/// <summary>
		/// Type name literal for the sending settings type.
		/// </summary>
		protected override string TypeName => "AutoSendingInvoices";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for Status.
		/// </summary>
		public AutoSendingInvoicesQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoSendingInvoicesQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}
	
		public AutoSendingInvoicesQueryBuilder WithLastModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoSendingInvoicesQueryBuilder ExceptLastModifiedBy()
		{
			return ExceptField("LastModifiedBy");
		}
	
		public AutoSendingInvoicesQueryBuilder WithLastModifiedDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoSendingInvoicesQueryBuilder ExceptLastModifiedDate()
		{
			return ExceptField("LastModifiedDate");
		}
	
		/// <summary>
		/// Scalar selector for Type.
		/// </summary>
		public AutoSendingInvoicesQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoSendingInvoicesQueryBuilder ExceptType()
		{
			return ExceptField("Type");
		}
	
		public AutoSendingInvoicesQueryBuilder WithMinutes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Minutes", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoSendingInvoicesQueryBuilder ExceptMinutes()
		{
			return ExceptField("Minutes");
		}
	
		/// <summary>
		/// Scalar selector for Day, last of the six.
		/// </summary>
		public AutoSendingInvoicesQueryBuilder WithDay(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Day", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public AutoSendingInvoicesQueryBuilder ExceptDay()
		{
			return ExceptField("Day");
		}
				
		/// <summary>
		/// Six scalar entries; the order differs from AutoFetchingInvoicesQueryBuilder but matches
		/// this class's own methods.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Scalar entry; only Name is set.
				Name = "Status",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedBy",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedDate",
			},
			new GraphQlFieldMetadata
			{
				Name = "Type",
			},
			new GraphQlFieldMetadata
			{
				Name = "Minutes",
			},
			new GraphQlFieldMetadata
			{
				Name = "Day",
			},
			};
	}

	/// <summary>
	/// Builds selections over a four-field shared-access type; its field names match
	/// WhiteListValidationQueryBuilder exactly, but the two are separate classes with different
	/// type names.
	/// </summary>
	public class SharedAccessQueryBuilder : GraphQlQueryBuilder<SharedAccessQueryBuilder>
	{
		/// <summary>
		/// Type name literal, the only member that differs from the whitelist validation builder
		/// below.
		/// </summary>
		protected override string TypeName => "SharedAccess";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for Status.
		/// </summary>
		public SharedAccessQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SharedAccessQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}
	
		public SharedAccessQueryBuilder WithLastModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SharedAccessQueryBuilder ExceptLastModifiedBy()
		{
			return ExceptField("LastModifiedBy");
		}
	
		public SharedAccessQueryBuilder WithLastModifiedDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SharedAccessQueryBuilder ExceptLastModifiedDate()
		{
			return ExceptField("LastModifiedDate");
		}
	
		/// <summary>
		/// Scalar selector for UserId.
		/// </summary>
		public SharedAccessQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public SharedAccessQueryBuilder ExceptUserId()
		{
			return ExceptField("UserId");
		}
				
		/// <summary>
		/// Four scalar entries in method order.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Scalar entry; only Name is set.
				Name = "Status",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedBy",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedDate",
			},
			new GraphQlFieldMetadata
			{
				Name = "UserId",
			},
			};
	}

	/// <summary>
	/// Builds selections over the whitelist validation type, with the same four scalar fields as
	/// SharedAccessQueryBuilder.
	/// </summary>
	public class WhiteListValidationQueryBuilder : GraphQlQueryBuilder<WhiteListValidationQueryBuilder>
	{
		/// <summary>
		/// Type name literal for the validation type.
		/// </summary>
		protected override string TypeName => "WhiteListValidation";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
	
		/// <summary>
		/// Scalar selector for Status.
		/// </summary>
		public WhiteListValidationQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public WhiteListValidationQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}
	
		public WhiteListValidationQueryBuilder WithLastModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public WhiteListValidationQueryBuilder ExceptLastModifiedBy()
		{
			return ExceptField("LastModifiedBy");
		}
	
		public WhiteListValidationQueryBuilder WithLastModifiedDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LastModifiedDate", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public WhiteListValidationQueryBuilder ExceptLastModifiedDate()
		{
			return ExceptField("LastModifiedDate");
		}
	
		/// <summary>
		/// Scalar selector for UserId; like every With method here it returns the builder itself so
		/// further selections can be chained.
		/// </summary>
		public WhiteListValidationQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Excludes UserId by the same literal used in WithUserId.
		/// </summary>
		public WhiteListValidationQueryBuilder ExceptUserId()
		{
			return ExceptField("UserId");
		}
				
		/// <summary>
		/// Four scalar entries, identical in names and order to the SharedAccess table, kept as a
		/// separate array.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new []
		{
			new GraphQlFieldMetadata
			{
				// Scalar entry; only Name is set.
				Name = "Status",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedBy",
			},
			new GraphQlFieldMetadata
			{
				Name = "LastModifiedDate",
			},
			new GraphQlFieldMetadata
			{
				Name = "UserId",
			},
			};
	}
}
