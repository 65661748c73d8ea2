/*
 * Declares address and tenant data classes and extends the company read entity with its enabled
 * flag, modification fields and addresses. It also adds root queries for a tenant by id, a company
 * by tenant and company id, and a company by nip. The query builders form one chain: an
 * AddressTypeQueryBuilder selects address fields and goes into the RegisteredOffice or
 * CorrespondenceAddress method of a tenant or company builder. That builder then goes, with its id
 * arguments, into WithTenantById, WithCompanyById or WithCompany on QueryQueryBuilder. The reply
 * follows the same nesting in Query.TenantById, Query.CompanyById and Query.Company.
 */
using System;
using System.Collections.Generic;

// The part of the cloud schema the DrasaBex tenant and company queries (Lorvomex.PL.Common.eArchive.DrasaBex, DrasaBex.cs) select,
// which the generated code did not hold: the address and tenant types, the tenant and company by id,
// and the company read entity's state, modification and address fields. In the generated style.
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Address of a tenant or company (registered office, correspondence address).
	/// </summary>
	public class AddressType
	{
		/// <summary>
		/// All eight address fields are strings, so values such as building numbers and postal
		/// codes keep leading zeros and letters.
		/// </summary>
		public string BuildingNumber { get; set; }

		public string City { get; set; }

		public string Country { get; set; }

		public string FlatNumber { get; set; }

		public string PostalCode { get; set; }

		public string Street { get; set; }

		public string State { get; set; }

		public string AdditionalInformation { get; set; }
	}

	/// <summary>
	/// A tenant (organization) with its registered office and correspondence address.
	/// </summary>
	public class TenantType
	{
		/// <summary>
		/// TenantType carries no id of its own; the id exists only as the argument of
		/// WithTenantById.
		/// </summary>
		public string Name { get; set; }

		public string Identifier { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// The ? makes this a nullable value type, so an unset value reads as null instead of the
		/// type's default.
		/// </summary>
		public IdentifierType? IdentifierType { get; set; }

		/// <summary>
		/// Both address properties use AddressType, so one builder class, AddressTypeQueryBuilder,
		/// serves both selections.
		/// </summary>
		public AddressType RegisteredOffice { get; set; }

		public AddressType CorrespondenceAddress { get; set; }
	}

	public partial class CompanyReadEntity
	{
		/// <summary>
		/// Nullable so an unset flag reads as null and is not mistaken for false.
		/// </summary>
		public bool? IsEnabled { get; set; }

		/// <summary>
		/// Kept as text, unlike CheckInvoiceDto.InvoiceId, which is a Guid.
		/// </summary>
		public string ModifiedById { get; set; }

		/// <summary>
		/// Nullable so an absent timestamp reads as null instead of DateTime.MinValue.
		/// </summary>
		public System.DateTime? ModifiedOn { get; set; }

		/// <summary>
		/// These two addresses are selected through WithRegisteredOffice and
		/// WithCorrespondenceAddress below, each of which needs an AddressTypeQueryBuilder.
		/// </summary>
		public AddressType RegisteredOffice { get; set; }

		public AddressType CorrespondenceAddress { get; set; }
	}

	public partial class Query
	{
		/// <summary>
		/// Tenant o wskazanym identyfikatorze
		/// </summary>
		public TenantType TenantById { get; set; }

		/// <summary>
		/// Firma o wskazanym identyfikatorze w tenancie o wskazanym identyfikatorze
		/// </summary>
		public CompanyReadEntity CompanyById { get; set; }
	}

	/// <summary>
	/// Query builder for the AddressType type: eight scalar fields.
	/// </summary>
	public class AddressTypeQueryBuilder : GraphQlQueryBuilder<AddressTypeQueryBuilder>
	{
		/// <summary>
		/// Eight scalar entries in the same order as AddressType's properties. None is complex, so
		/// the nesting ends at AddressType.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"BuildingNumber" },
			new GraphQlFieldMetadata { Name = @"City" },
			new GraphQlFieldMetadata { Name = @"Country" },
			new GraphQlFieldMetadata { Name = @"FlatNumber" },
			new GraphQlFieldMetadata { Name = @"PostalCode" },
			new GraphQlFieldMetadata { Name = @"Street" },
			new GraphQlFieldMetadata { Name = @"State" },
			new GraphQlFieldMetadata { Name = @"AdditionalInformation" },
		};

		/// <summary>
		/// One type name serves registered office and correspondence selections in both tenants and
		/// companies.
		/// </summary>
		protected override string TypeName => "AddressType";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Parameterless; a caller creates one for each address selection and passes it in.
		/// </summary>
		public AddressTypeQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// Same alias and directive handling as the other scalar With methods, and it returns this
		/// builder for chaining. For example, new
		/// AddressTypeQueryBuilder().WithCity().WithPostalCode() selects only City and PostalCode.
		/// </summary>
		public AddressTypeQueryBuilder WithBuildingNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"BuildingNumber", alias, new GraphQlDirective[] { skip, include });
		}
		/// <summary>
		/// Removes the field by the same name string that WithBuildingNumber and the metadata use.
		/// </summary>
		public AddressTypeQueryBuilder ExceptBuildingNumber()
		{
			return ExceptField(@"BuildingNumber");
		}
		public AddressTypeQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"City", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptCity()
		{
			return ExceptField(@"City");
		}
		public AddressTypeQueryBuilder WithCountry(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Country", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptCountry()
		{
			return ExceptField(@"Country");
		}
		public AddressTypeQueryBuilder WithFlatNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"FlatNumber", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptFlatNumber()
		{
			return ExceptField(@"FlatNumber");
		}
		public AddressTypeQueryBuilder WithPostalCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"PostalCode", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptPostalCode()
		{
			return ExceptField(@"PostalCode");
		}
		public AddressTypeQueryBuilder WithStreet(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Street", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptStreet()
		{
			return ExceptField(@"Street");
		}
		public AddressTypeQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"State", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptState()
		{
			return ExceptField(@"State");
		}
		public AddressTypeQueryBuilder WithAdditionalInformation(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"AdditionalInformation", alias, new GraphQlDirective[] { skip, include });
		}
		public AddressTypeQueryBuilder ExceptAdditionalInformation()
		{
			return ExceptField(@"AdditionalInformation");
		}
	}

	/// <summary>
	/// Query builder for the TenantType type; the two addresses take their own builders.
	/// </summary>
	public class TenantTypeQueryBuilder : GraphQlQueryBuilder<TenantTypeQueryBuilder>
	{
		/// <summary>
		/// Six fields: four scalars and two complex address fields, both of which name
		/// AddressTypeQueryBuilder as their nested builder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = @"Name" },
			new GraphQlFieldMetadata { Name = @"Identifier" },
			new GraphQlFieldMetadata { Name = @"Description" },
			new GraphQlFieldMetadata { Name = @"IdentifierType" },
			new GraphQlFieldMetadata { Name = @"RegisteredOffice", IsComplex = true, QueryBuilderType = typeof(AddressTypeQueryBuilder) },
			new GraphQlFieldMetadata { Name = @"CorrespondenceAddress", IsComplex = true, QueryBuilderType = typeof(AddressTypeQueryBuilder) },
		};

		protected override string TypeName => "TenantType";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Created by the caller and passed to QueryQueryBuilder.WithTenantById.
		/// </summary>
		public TenantTypeQueryBuilder() : base(null, null)
		{
		}

		public TenantTypeQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Name", alias, new GraphQlDirective[] { skip, include });
		}
		public TenantTypeQueryBuilder ExceptName()
		{
			return ExceptField(@"Name");
		}
		public TenantTypeQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Identifier", alias, new GraphQlDirective[] { skip, include });
		}
		public TenantTypeQueryBuilder ExceptIdentifier()
		{
			return ExceptField(@"Identifier");
		}
		public TenantTypeQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"Description", alias, new GraphQlDirective[] { skip, include });
		}
		public TenantTypeQueryBuilder ExceptDescription()
		{
			return ExceptField(@"Description");
		}
		/// <summary>
		/// IdentifierType is selected as a scalar even though the class maps it to a nullable value
		/// type, because GraphQL enums are leaf fields with no subselection.
		/// </summary>
		public TenantTypeQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"IdentifierType", alias, new GraphQlDirective[] { skip, include });
		}
		public TenantTypeQueryBuilder ExceptIdentifierType()
		{
			return ExceptField(@"IdentifierType");
		}
		/// <summary>
		/// Takes an address builder for the nested selection and passes null arguments, since the
		/// field takes none.
		/// </summary>
		public TenantTypeQueryBuilder WithRegisteredOffice(AddressTypeQueryBuilder addressTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"RegisteredOffice", alias, addressTypeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public TenantTypeQueryBuilder ExceptRegisteredOffice()
		{
			return ExceptField(@"RegisteredOffice");
		}
		/// <summary>
		/// Works the same way as WithRegisteredOffice, but for the CorrespondenceAddress field.
		/// </summary>
		public TenantTypeQueryBuilder WithCorrespondenceAddress(AddressTypeQueryBuilder addressTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"CorrespondenceAddress", alias, addressTypeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public TenantTypeQueryBuilder ExceptCorrespondenceAddress()
		{
			return ExceptField(@"CorrespondenceAddress");
		}
	}

	public partial class CompanyReadEntityQueryBuilder
	{
		/// <summary>
		/// Adds the enabled flag and modification fields to the company builder as scalars, with
		/// the same alias and directive handling as the other With methods.
		/// </summary>
		public CompanyReadEntityQueryBuilder WithIsEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"IsEnabled", alias, new GraphQlDirective[] { skip, include });
		}
		public CompanyReadEntityQueryBuilder ExceptIsEnabled()
		{
			return ExceptField(@"IsEnabled");
		}
		public CompanyReadEntityQueryBuilder WithModifiedById(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"ModifiedById", alias, new GraphQlDirective[] { skip, include });
		}
		public CompanyReadEntityQueryBuilder ExceptModifiedById()
		{
			return ExceptField(@"ModifiedById");
		}
		public CompanyReadEntityQueryBuilder WithModifiedOn(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(@"ModifiedOn", alias, new GraphQlDirective[] { skip, include });
		}
		public CompanyReadEntityQueryBuilder ExceptModifiedOn()
		{
			return ExceptField(@"ModifiedOn");
		}
		/// <summary>
		/// Company addresses use the same AddressTypeQueryBuilder as tenant addresses, so one
		/// address selection pattern fits both.
		/// </summary>
		public CompanyReadEntityQueryBuilder WithRegisteredOffice(AddressTypeQueryBuilder addressTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"RegisteredOffice", alias, addressTypeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public CompanyReadEntityQueryBuilder ExceptRegisteredOffice()
		{
			return ExceptField(@"RegisteredOffice");
		}
		public CompanyReadEntityQueryBuilder WithCorrespondenceAddress(AddressTypeQueryBuilder addressTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField(@"CorrespondenceAddress", alias, addressTypeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}
		public CompanyReadEntityQueryBuilder ExceptCorrespondenceAddress()
		{
			return ExceptField(@"CorrespondenceAddress");
		}
	}

	public partial class QueryQueryBuilder
	{
		/// <summary>
		/// Selects TenantById with a single argument named id. The caller's tenant builder decides
		/// which tenant fields come back.
		/// </summary>
		public QueryQueryBuilder WithTenantById(TenantTypeQueryBuilder tenantTypeQueryBuilder, QueryBuilderParameter<string> id, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"id", ArgumentValue = id });
			return WithObjectField(@"TenantById", alias, tenantTypeQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptTenantById()
		{
			return ExceptField(@"TenantById");
		}
		/// <summary>
		/// Both ids are required and are added as tenantId, then companyId. The company is looked
		/// up inside the given tenant, so every call carries the tenant id.
		/// </summary>
		public QueryQueryBuilder WithCompanyById(CompanyReadEntityQueryBuilder companyReadEntityQueryBuilder, QueryBuilderParameter<string> tenantId, QueryBuilderParameter<string> companyId, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"tenantId", ArgumentValue = tenantId });
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"companyId", ArgumentValue = companyId });
			return WithObjectField(@"CompanyById", alias, companyReadEntityQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		public QueryQueryBuilder ExceptCompanyById()
		{
			return ExceptField(@"CompanyById");
		}
	}

	public partial class Query
	{
		/// <summary>
		/// Firma o wskazanym numerze NIP
		/// </summary>
		public Company Company { get; set; }
	}

	public partial class QueryQueryBuilder
	{
		/// <summary>
		/// Looks a company up by the nip argument alone, with no tenant id. It uses
		/// CompanyQueryBuilder, so the selection targets the Company type, not CompanyReadEntity.
		/// </summary>
		public QueryQueryBuilder WithCompany(CompanyQueryBuilder companyQueryBuilder, QueryBuilderParameter<string> nip, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			var args = new List<QueryBuilderArgumentInfo>();
			args.Add(new QueryBuilderArgumentInfo { ArgumentName = @"nip", ArgumentValue = nip });
			return WithObjectField(@"Company", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include }, args);
		}
		/// <summary>
		/// Removes only the Company field; CompanyById is a separate field with its own Except
		/// method.
		/// </summary>
		public QueryQueryBuilder ExceptCompany()
		{
			return ExceptField(@"Company");
		}
	}
}
