/*
 * Selects fields of the UpdateTenantResponse GraphQL type, which lists twenty-three fields.
 * Sixteen plain scalars, plus AvailableServices, go through WithScalarField. The six object
 * fields, Companys, Users, Address, CloudServiceAvailibilities, RoleAssignments and
 * TenantApplications, go through WithObjectField with a caller-supplied nested builder whose type
 * matches the QueryBuilderType in AllFieldMetadata. Every field also has an Except method that
 * passes only its name to ExceptField. The class passes itself as the base type argument, so all
 * methods return UpdateTenantResponseQueryBuilder and a selection can be written as one chain.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UpdateTenantResponseQueryBuilder : GraphQlQueryBuilder<UpdateTenantResponseQueryBuilder>
    {
        /// <summary>
        /// This is the fixed GraphQL type name; every field literal in this class belongs to this
        /// type.
        /// </summary>
        protected override string TypeName => "UpdateTenantResponse";

        /// <summary>
        /// Static initializers complete before any instance initializer runs, so this property
        /// always receives the populated array even though the array is declared later. Every
        /// instance shares that one array.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Names are the field names exactly as written, including the spellings "Companys" and
        /// "CloudServiceAvailibilities" and the casing "VatNumberUE". A method name such as
        /// WithVatNumberUe does not set the wire name; the literal does. AvailableServices is the
        /// only entry marked IsComplex without a QueryBuilderType.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Name"},
            new GraphQlFieldMetadata{Name = "SubscriptionNumber"},
            new GraphQlFieldMetadata{Name = "Status"},
            new GraphQlFieldMetadata{Name = "Identifier"},
            new GraphQlFieldMetadata{Name = "IdentifierType"},
            new GraphQlFieldMetadata{Name = "VatNumberUE"},
            new GraphQlFieldMetadata{Name = "Companys", IsComplex=true, QueryBuilderType = typeof(CompanyQueryBuilder)},
            new GraphQlFieldMetadata{Name = "Users", IsComplex=true, QueryBuilderType = typeof(UserQueryBuilder)},
            new GraphQlFieldMetadata{Name = "DecisionReason"},
            new GraphQlFieldMetadata{Name = "DecisionDate"},
            new GraphQlFieldMetadata{Name = "SourceService"},
            new GraphQlFieldMetadata{Name = "DesktopStatus"},
            new GraphQlFieldMetadata{Name = "Address", IsComplex=true, QueryBuilderType = typeof(AddressQueryBuilder)},
            new GraphQlFieldMetadata{Name = "AccountOffice"},
            new GraphQlFieldMetadata{Name = "CloudServiceAvailibilities", IsComplex=true, QueryBuilderType = typeof(CloudServiceAvailabilityTenantQueryBuilder)},
            new GraphQlFieldMetadata{Name = "RoleAssignments", IsComplex=true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder)},
            new GraphQlFieldMetadata{Name = "TenantApplications", IsComplex=true, QueryBuilderType = typeof(TenantApplicationQueryBuilder)},
            new GraphQlFieldMetadata{Name = "Id"},
            new GraphQlFieldMetadata{Name = "CreatedAt"},
            new GraphQlFieldMetadata{Name = "CreatedBy"},
            new GraphQlFieldMetadata{Name = "ModifiedAt"},
            new GraphQlFieldMetadata{Name = "ModifiedBy"},
            new GraphQlFieldMetadata{Name = "AvailableServices", IsComplex=true},
        };

        /// <summary>
        /// Name of the company.
        /// </summary>
        public UpdateTenantResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // With an alias such as "tenantName", the response carries the value under
            // "tenantName" instead of "Name", following GraphQL aliasing.
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removal takes no alias or directives, only the field name.
        /// </summary>
        public UpdateTenantResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Subscription number.
        /// </summary>
        public UpdateTenantResponseQueryBuilder WithSubscriptionNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Leaving out skip and include yields the directive array { null, null }; passing only
            // skip yields { skip, null }.
            return WithScalarField("SubscriptionNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptSubscriptionNumber()
        {
            return ExceptField("SubscriptionNumber");
        }

        public UpdateTenantResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Status is requested as a single scalar value; this builder cannot select anything
            // beneath it.
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        public UpdateTenantResponseQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Identifier and IdentifierType are separate fields, so a caller who wants both must
            // call both methods.
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        public UpdateTenantResponseQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }

        public UpdateTenantResponseQueryBuilder WithVatNumberUe(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The method name uses "Ue", but the literal passed is "VatNumberUE". Editing the
            // literal, not the method name, changes which field is requested.
            return WithScalarField("VatNumberUE", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptVatNumberUe()
        {
            return ExceptField("VatNumberUE");
        }

        public UpdateTenantResponseQueryBuilder WithCompanys(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The caller's CompanyQueryBuilder supplies the sub-selection for Companys. Its type
            // matches the QueryBuilderType in AllFieldMetadata, so the compiler rejects any other
            // builder.
            return WithObjectField("Companys", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptCompanys()
        {
            // This takes only the name, so the nested builder passed to WithCompanys is not needed
            // to remove the field.
            return ExceptField("Companys");
        }

        public UpdateTenantResponseQueryBuilder WithUsers(UserQueryBuilder userQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This follows the same pattern as WithCompanys, with a UserQueryBuilder describing
            // the Users sub-selection.
            return WithObjectField("Users", alias, userQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptUsers()
        {
            return ExceptField("Users");
        }

        public UpdateTenantResponseQueryBuilder WithDecisionReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // DecisionReason and DecisionDate are plain scalars, added independently of each
            // other.
            return WithScalarField("DecisionReason", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptDecisionReason()
        {
            return ExceptField("DecisionReason");
        }

        public UpdateTenantResponseQueryBuilder WithDecisionDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DecisionDate", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptDecisionDate()
        {
            return ExceptField("DecisionDate");
        }

        public UpdateTenantResponseQueryBuilder WithSourceService(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // SourceService and DesktopStatus are scalars, so each is added without a nested
            // builder.
            return WithScalarField("SourceService", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptSourceService()
        {
            return ExceptField("SourceService");
        }

        public UpdateTenantResponseQueryBuilder WithDesktopStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DesktopStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptDesktopStatus()
        {
            return ExceptField("DesktopStatus");
        }

        public UpdateTenantResponseQueryBuilder WithAddress(AddressQueryBuilder addressQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Address is an object field; the AddressQueryBuilder passed here supplies its
            // sub-selection.
            return WithObjectField("Address", alias, addressQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptAddress()
        {
            return ExceptField("Address");
        }

        public UpdateTenantResponseQueryBuilder WithAccountOffice(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountOffice", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptAccountOffice()
        {
            return ExceptField("AccountOffice");
        }

        public UpdateTenantResponseQueryBuilder WithCloudServiceAvailibilities(CloudServiceAvailabilityTenantQueryBuilder cloudServiceAvailabilityTenantQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal keeps the spelling "CloudServiceAvailibilities" while the builder type
            // is CloudServiceAvailabilityTenantQueryBuilder; the literal alone names the field.
            return WithObjectField("CloudServiceAvailibilities", alias, cloudServiceAvailabilityTenantQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptCloudServiceAvailibilities()
        {
            return ExceptField("CloudServiceAvailibilities");
        }

        public UpdateTenantResponseQueryBuilder WithRoleAssignments(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RoleAssignments takes a RoleAssignmentQueryBuilder, which matches its
            // AllFieldMetadata entry.
            return WithObjectField("RoleAssignments", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptRoleAssignments()
        {
            return ExceptField("RoleAssignments");
        }

        public UpdateTenantResponseQueryBuilder WithTenantApplications(TenantApplicationQueryBuilder tenantApplicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // TenantApplications is the last of the six object fields; its nested selection comes
            // from TenantApplicationQueryBuilder.
            return WithObjectField("TenantApplications", alias, tenantApplicationQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptTenantApplications()
        {
            return ExceptField("TenantApplications");
        }

        public UpdateTenantResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Id and the four audit fields after it are plain scalars, each selected with its own
            // call.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public UpdateTenantResponseQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public UpdateTenantResponseQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public UpdateTenantResponseQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ModifiedAt and ModifiedBy, like the Created pair, must be selected separately.
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public UpdateTenantResponseQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        public UpdateTenantResponseQueryBuilder WithAvailableServices(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // AvailableServices is flagged IsComplex in AllFieldMetadata but has no
            // QueryBuilderType, so it is added through WithScalarField and callers pass no nested
            // builder.
            return WithScalarField("AvailableServices", alias, new GraphQlDirective[] { skip, include });
        }

        public UpdateTenantResponseQueryBuilder ExceptAvailableServices()
        {
            // Like every Except method here, this passes only the name, the same literal that
            // WithAvailableServices uses.
            return ExceptField("AvailableServices");
        }
    }

}
