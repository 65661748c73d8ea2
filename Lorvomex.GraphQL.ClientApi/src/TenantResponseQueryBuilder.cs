using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for the TenantResponse type. Each method returns the builder typed as
	/// TenantResponseQueryBuilder, so With and Except calls can be chained without casts. Scalar
	/// fields are added by name; object fields also take a nested builder that chooses their
	/// sub-fields.
	/// </summary>
	public class TenantResponseQueryBuilder : GraphQlQueryBuilder<TenantResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		/// <summary>
		/// Type name used for this selection. It has to match the type name in the service schema
		/// exactly, including case.
		/// </summary>
		protected override string TypeName => "TenantResponse";

		/// <summary>
		/// Static table shared by every instance. Each Name here must be the same string the
		/// matching With and Except methods pass, or the two will disagree about which field is
		/// meant. Entries with IsComplex true and a QueryBuilderType name the builder used for
		/// their nested selection.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Name", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SubscriptionNumber", IsComplex = false },
			new GraphQlFieldMetadata { Name = "Status", IsComplex = false },
			new GraphQlFieldMetadata { Name = "Identifier", IsComplex = false },
			new GraphQlFieldMetadata { Name = "IdentifierType", IsComplex = false },
			new GraphQlFieldMetadata { Name = "VatNumberUE", IsComplex = false },
			new GraphQlFieldMetadata { Name = "Companys", IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
			new GraphQlFieldMetadata { Name = "Users", IsComplex = true, QueryBuilderType = typeof(UserQueryBuilder) },
			new GraphQlFieldMetadata { Name = "DecisionReason", IsComplex = false },
			new GraphQlFieldMetadata { Name = "DecisionDate", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SourceService", IsComplex = false },
			new GraphQlFieldMetadata { Name = "DesktopStatus", IsComplex = false },
			new GraphQlFieldMetadata { Name = "Address", IsComplex = true, QueryBuilderType = typeof(AddressQueryBuilder) },
			new GraphQlFieldMetadata { Name = "AccountOffice", IsComplex = false },
			new GraphQlFieldMetadata { Name = "CloudServiceAvailibilities", IsComplex = true, QueryBuilderType = typeof(CloudServiceAvailabilityTenantQueryBuilder) },
			new GraphQlFieldMetadata { Name = "RoleAssignments", IsComplex = true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder) },
			new GraphQlFieldMetadata { Name = "TenantApplications", IsComplex = true, QueryBuilderType = typeof(TenantApplicationQueryBuilder) },
			new GraphQlFieldMetadata { Name = "Id", IsComplex = false },
			new GraphQlFieldMetadata { Name = "CreatedAt", IsComplex = false },
			new GraphQlFieldMetadata { Name = "CreatedBy", IsComplex = false },
			new GraphQlFieldMetadata { Name = "ModifiedAt", IsComplex = false },
			new GraphQlFieldMetadata { Name = "ModifiedBy", IsComplex = false },
			new GraphQlFieldMetadata { Name = "AvailableServices", IsComplex = true },
		};

		/// <summary>
		/// Exposes the static table directly. Every instance returns the same array, so it must not
		/// be modified at run time.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Name" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array always has two slots, skip then include. Either slot is null
			// when that condition is not given, so the array is never empty even when no directive
			// is wanted.
			return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Name" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptName()
		{
			// Removes by field name only, so an alias given to WithName does not need to be
			// repeated here.
			return ExceptField("Name");
		}

		/// <summary>
		/// Adds the "SubscriptionNumber" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithSubscriptionNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SubscriptionNumber", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "SubscriptionNumber" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptSubscriptionNumber()
		{
			return ExceptField("SubscriptionNumber");
		}

		/// <summary>
		/// Adds the "Status" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Status" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptStatus()
		{
			return ExceptField("Status");
		}

		/// <summary>
		/// Adds the "Identifier" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Identifier" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptIdentifier()
		{
			return ExceptField("Identifier");
		}

		/// <summary>
		/// Adds the "IdentifierType" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "IdentifierType" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptIdentifierType()
		{
			return ExceptField("IdentifierType");
		}

		/// <summary>
		/// Adds the "VatNumberUE" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithVatNumberUe(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The method name uses "Ue" but the field string keeps "VatNumberUE". The string, not
			// the method name, is what must match the metadata table and the schema.
			return WithScalarField("VatNumberUE", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "VatNumberUE" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptVatNumberUe()
		{
			// Same casing rule as WithVatNumberUe: the removal string is "VatNumberUE", not the
			// method's spelling.
			return ExceptField("VatNumberUE");
		}

		/// <summary>
		/// Adds the "Companys" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithCompanys(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// "Companys" is spelled as in the metadata table. Changing the spelling here alone
			// would stop it matching the field entry.
			return WithObjectField("Companys", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Companys" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptCompanys()
		{
			return ExceptField("Companys");
		}

		/// <summary>
		/// Adds the "Users" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithUsers(UserQueryBuilder userQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The nested UserQueryBuilder decides which user sub-fields are requested. This
			// builder only places that selection under "Users".
			return WithObjectField("Users", alias, userQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Users" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptUsers()
		{
			return ExceptField("Users");
		}

		/// <summary>
		/// Adds the "DecisionReason" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithDecisionReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DecisionReason", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "DecisionReason" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptDecisionReason()
		{
			return ExceptField("DecisionReason");
		}

		/// <summary>
		/// Adds the "DecisionDate" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithDecisionDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DecisionDate", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "DecisionDate" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptDecisionDate()
		{
			return ExceptField("DecisionDate");
		}

		/// <summary>
		/// Adds the "SourceService" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithSourceService(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SourceService", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "SourceService" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptSourceService()
		{
			return ExceptField("SourceService");
		}

		/// <summary>
		/// Adds the "DesktopStatus" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithDesktopStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DesktopStatus", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "DesktopStatus" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptDesktopStatus()
		{
			return ExceptField("DesktopStatus");
		}

		/// <summary>
		/// Adds the "Address" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithAddress(AddressQueryBuilder addressQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Object field. The AddressQueryBuilder argument supplies the nested selection for
			// "Address".
			return WithObjectField("Address", alias, addressQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Address" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptAddress()
		{
			return ExceptField("Address");
		}

		/// <summary>
		/// Adds the "AccountOffice" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithAccountOffice(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("AccountOffice", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "AccountOffice" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptAccountOffice()
		{
			return ExceptField("AccountOffice");
		}

		/// <summary>
		/// Adds the "CloudServiceAvailibilities" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithCloudServiceAvailibilities(CloudServiceAvailabilityTenantQueryBuilder cloudServiceAvailabilityTenantQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field string "CloudServiceAvailibilities" keeps its spelling, which differs from
			// the builder type's "Availability". Both must stay in step with the metadata entry.
			return WithObjectField("CloudServiceAvailibilities", alias, cloudServiceAvailabilityTenantQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "CloudServiceAvailibilities" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptCloudServiceAvailibilities()
		{
			return ExceptField("CloudServiceAvailibilities");
		}

		/// <summary>
		/// Adds the "RoleAssignments" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithRoleAssignments(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The nested builder selects the sub-fields of each role assignment. Alias and
			// directives apply to the "RoleAssignments" field as a whole.
			return WithObjectField("RoleAssignments", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "RoleAssignments" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptRoleAssignments()
		{
			return ExceptField("RoleAssignments");
		}

		/// <summary>
		/// Adds the "TenantApplications" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithTenantApplications(TenantApplicationQueryBuilder tenantApplicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Object field with a TenantApplicationQueryBuilder for its sub-selection, matching
			// the QueryBuilderType in the table.
			return WithObjectField("TenantApplications", alias, tenantApplicationQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "TenantApplications" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptTenantApplications()
		{
			return ExceptField("TenantApplications");
		}

		/// <summary>
		/// Adds the "Id" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// "Id" and the audit fields that follow are plain scalars. Each takes only an optional
			// alias and optional skip and include conditions.
			return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Id" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
		/// Adds the "CreatedAt" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "CreatedAt" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

		/// <summary>
		/// Adds the "CreatedBy" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "CreatedBy" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}

		/// <summary>
		/// Adds the "ModifiedAt" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "ModifiedAt" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		/// <summary>
		/// Adds the "ModifiedBy" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "ModifiedBy" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}

		/// <summary>
		/// Adds the "AvailableServices" field to the query output.
		/// </summary>
		public TenantResponseQueryBuilder WithAvailableServices(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Added through WithScalarField, so no nested selection is passed for
			// "AvailableServices".
			return WithScalarField("AvailableServices", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "AvailableServices" field from the query output.
		/// </summary>
		public TenantResponseQueryBuilder ExceptAvailableServices()
		{
			return ExceptField("AvailableServices");
		}

		#endregion
	}
}
